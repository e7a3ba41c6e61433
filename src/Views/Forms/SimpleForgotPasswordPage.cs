/*
 * Builds the forgot-password page in code: a title and the shared email field, which inherits a
 * fresh LoginViewModel made for this page.
 */
using GarleRo.ViewModels.Forms;
using Xamarin.Forms;

namespace GarleRo.Views.Forms
{
    public class SimpleForgotPasswordPage : ContentPage
    {
        public SimpleForgotPasswordPage()
        {
            Title = "Forgot Password";
            BindingContext = new LoginViewModel();
            Content = new StackLayout
            {
                Padding = 24,
                Children = { new Label { Text = "Forgot Password", FontSize = 20 }, new SimpleEmailEntry() }
            };
        }
    }
}

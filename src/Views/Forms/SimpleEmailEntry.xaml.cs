using System.Text.RegularExpressions;
using GarleRo.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Forms
{
    /// <summary>The email field of the forms: binds the page's Email and tells it whether the address is valid.</summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleEmailEntry : ContentView
    {
        public SimpleEmailEntry()
        {
            InitializeComponent();
        }

        void EmailEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (BindingContext is LoginViewModel viewModel)
                viewModel.IsInvalidEmail = !string.IsNullOrEmpty(e.NewTextValue) && !Regex.IsMatch(e.NewTextValue, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}

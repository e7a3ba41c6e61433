using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>Shown once a member's photo or record has been saved; OK closes it.</summary>
    public class ProgressBarPopup : PopupPage
    {
        public ProgressBarPopup()
        {
            var okButton = new Button { Text = "OK" };
            okButton.Clicked += async (sender, e) => await Navigation.PopPopupAsync();
            Content = new StackLayout
            {
                Padding = 24,
                VerticalOptions = LayoutOptions.Center,
                Children = { new Label { Text = "Member saved" }, new ProgressBar { Progress = 1 }, okButton }
            };
        }
    }
}

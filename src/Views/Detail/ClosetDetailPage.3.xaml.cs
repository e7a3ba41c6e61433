using GarleRo.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Detail
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosetDetailPage : ContentPage
    {
        #region constructor

        public ClosetDetailPage()
        {
            InitializeComponent();
        }

        #endregion

        #region private methods

        private object LoadDataTemplate()
        {
            // Back button
            var backButton = new Syncfusion.XForms.Buttons.SfButton()
            {
                StyleId = "backButton",
                CornerRadius = 4,
                Style = (Style)Application.Current.Resources["IconButtonStyle"],
                Text = (string)Application.Current.Resources["Back"]
            };
            // The binding source is the page itself, so the command is looked up on whatever
            // BindingContext the page holds and follows it if that context is replaced later.
            backButton.SetBinding(Syncfusion.XForms.Buttons.SfButton.CommandProperty, new Binding(path: "BindingContext.BackButtonCommand", source: this));
            // The button passes itself as the command parameter, so the command receives the
            // tapped view.
            backButton.CommandParameter = backButton;

            var titleView = new TitleView()
            {
                Title = "My Membership",
                LeadingView = backButton
            };

            // Zero spacing keeps the page content flush under the title bar, and the
            // ContentPresenter marks where that content is placed.
            return new StackLayout()
            {
                Children = {
                         titleView,
                        new ContentPresenter()
                    },
                Spacing = 0
            };
        }

        #endregion
    }
}

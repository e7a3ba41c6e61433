/*
 * Sets up a settings page: after building the XAML-defined UI, it takes a user data service from
 * either the mock or the real type locator, depending on App.MockDataService, and binds a
 * SettingsPageViewModel built on it.
 */
using GarleRo.Controls;
using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.ViewModels.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Forms
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleSettingsPage : ContentPage
    {
        public SimpleSettingsPage()
        {
            InitializeComponent();

            var userservice = App.MockDataService ? MockDataService.TypeLocator.Resolve<IUserDataService>() : DataService.TypeLocator.Resolve<IUserDataService>();
            // Set after InitializeComponent, so the page's XAML bindings resolve against this view
            // model.
            BindingContext = new SettingsPageViewModel(userservice);
        }
    }
}

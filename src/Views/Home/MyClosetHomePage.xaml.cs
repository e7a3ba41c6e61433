/*
 * Shows the signed-in member's name and email, and binds the page to a view model whose two data
 * services come from the mock or the real locator, chosen by App.MockDataService.
 */
using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.ViewModels.Home;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyClosetHomePage : ContentPage
    {
        private string outputTagsProperty;
        public string OutputTagsProperty
        {
            get { return outputTagsProperty; }
            set
            {
                outputTagsProperty = value;
                OnPropertyChanged("OutputTagsProperty");
            }
        }

        public MyClosetHomePage()
        {
            // Must run first, because it creates HeaderView, memberName and memberEmail, which the
            // next lines use.
            InitializeComponent();
            this.HeaderView.Title = "My Membership";
            memberName.Text = App.UserName;
            memberEmail.Text = App.UserEmailId;
            // Both services follow the same flag, so mock and real data never mix.
            IProductHomeDataService productHomeDataService = App.MockDataService ? global::GarleRo.MockDataService.TypeLocator.Resolve<IProductHomeDataService>() : global::GarleRo.DataService.TypeLocator.Resolve<IProductHomeDataService>();
            IClosetCatalogDataService closetCatalogDataService = App.MockDataService ? global::GarleRo.MockDataService.TypeLocator.Resolve<IClosetCatalogDataService>() : global::GarleRo.DataService.TypeLocator.Resolve<IClosetCatalogDataService>();
            BindingContext = new MyClosetHomePageViewModel(productHomeDataService, closetCatalogDataService);

        }
      
        async private void Home_Clicked(object sender, EventArgs e)
        {
            // Pushes a new MainHomePage onto the stack, so back navigation returns here.
            await Navigation.PushAsync(new MainHomePage());
        }

    }
}

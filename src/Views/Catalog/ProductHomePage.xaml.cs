using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.ViewModels.Catalog;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.Catalog
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[Preserve(AllMembers = true)]
	public partial class ProductHomePage : ContentPage
	{
		public ProductHomePage()
		{
			InitializeComponent();
			IProductHomeDataService productHomeDataService;
			ICatalogDataService catalogDataService;
			// Every branch builds the same view model; the mode only matters to Home_Clicked. A
			// value not listed falls to default and gets the same result.
			switch (App._viewMode)
			{
				case "Default":
					// App.MockDataService picks which TypeLocator resolves the services: sample
					// data when true, live services when false. Both services must come from the
					// same locator so the catalogue and home content match.
					productHomeDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IProductHomeDataService>() : GarleRo.DataService.TypeLocator.Resolve<IProductHomeDataService>();
					catalogDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<ICatalogDataService>() : GarleRo.DataService.TypeLocator.Resolve<ICatalogDataService>();
					this.BindingContext = new ProductHomePageViewModel(productHomeDataService, catalogDataService);
					break;
				case "MyCloset":
					productHomeDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IProductHomeDataService>() : GarleRo.DataService.TypeLocator.Resolve<IProductHomeDataService>();
					catalogDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<ICatalogDataService>() : GarleRo.DataService.TypeLocator.Resolve<ICatalogDataService>();
					this.BindingContext = new ProductHomePageViewModel(productHomeDataService, catalogDataService);
					break;
				case "SeeSnap":
					productHomeDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IProductHomeDataService>() : GarleRo.DataService.TypeLocator.Resolve<IProductHomeDataService>();
					catalogDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<ICatalogDataService>() : GarleRo.DataService.TypeLocator.Resolve<ICatalogDataService>();
					this.BindingContext = new ProductHomePageViewModel(productHomeDataService, catalogDataService);
					break;
				case "OrderGPS":
					productHomeDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IProductHomeDataService>() : GarleRo.DataService.TypeLocator.Resolve<IProductHomeDataService>();
					catalogDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<ICatalogDataService>() : GarleRo.DataService.TypeLocator.Resolve<ICatalogDataService>();
					this.BindingContext = new ProductHomePageViewModel(productHomeDataService, catalogDataService);
					break;
				default:
					productHomeDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<IProductHomeDataService>() : GarleRo.DataService.TypeLocator.Resolve<IProductHomeDataService>();
					catalogDataService = App.MockDataService ? GarleRo.MockDataService.TypeLocator.Resolve<ICatalogDataService>() : GarleRo.DataService.TypeLocator.Resolve<ICatalogDataService>();
					this.BindingContext = new ProductHomePageViewModel(productHomeDataService, catalogDataService);
					break;
			}
		}

		/// <summary>
		/// async void because it is an event handler; an exception thrown after the await is not
		/// returned to the caller.
		/// </summary>
		private async void Home_Clicked(object sender, EventArgs e)
		{
			// Only "MyCloset" opens GPSHomePage; every other mode, including unknown ones, opens
			// ProductHomePage.
			switch (App._viewMode)
			{
				case "Default":
					// Pushes a new page rather than popping back, so each tap adds another page to
					// the navigation stack.
					await this.Navigation.PushAsync(new ProductHomePage());
					break;
				case "MyCloset":
					await this.Navigation.PushAsync(new GPSHomePage());
					break;
				case "SeeSnap":
					await this.Navigation.PushAsync(new ProductHomePage());
					break;
				case "OrderGPS":
					await this.Navigation.PushAsync(new ProductHomePage());
					break;
				default:
					await this.Navigation.PushAsync(new ProductHomePage());
					break;
			}
		}
	}
}

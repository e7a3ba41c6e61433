/*
 * Sets up the product home page and picks its data source: the constructor gets the product-home
 * and catalog data services from either the mock or the real type locator, depending on
 * App.MockDataService, and binds them into a ProductHomePageViewModel. The home button reads
 * App._viewMode to choose which page to push next. The nested ProductItemTemplate builds a product
 * card in code whose labels and image bind by name to properties of each item's binding context,
 * and it reads fonts and styles from the running application's resources.
 */
using GarleRo.DataService;
using GarleRo.MockDataService;
using GarleRo.Controls;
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
		/// <summary>
		/// Both App._viewMode and App.MockDataService are read once, here, so changing them later
		/// has no effect on a page that already exists.
		/// </summary>
		public ProductHomePage()
		{
			// InitializeComponent loads the XAML tree before BindingContext is set, so the XAML
			// bindings pick up the view model as soon as it is assigned.
			InitializeComponent();
			IProductHomeDataService productHomeDataService;
			ICatalogDataService catalogDataService;
			// Every case, default included, does the same resolution. A null or unknown mode goes
			// to default because a switch on a null string matches no case label.
			switch (App._viewMode)
			{
				case "Default":
					// Both services in a branch come from the same locator, so the mock and real
					// sources are never mixed. For example, with MockDataService true, both come
					// from GarleRo.MockDataService.TypeLocator.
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
		/// Each tap pushes a new page instance onto the navigation stack, so repeated taps make the
		/// stack deeper instead of returning to an earlier page.
		/// </summary>
		private async void Home_Clicked(object sender, EventArgs e)
		{
			switch (App._viewMode)
			{
				case "Default":
					await this.Navigation.PushAsync(new ProductHomePage());
					break;
				// Only "MyCloset" leads to GPSHomePage. Every other mode, including null, pushes a
				// new ProductHomePage.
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

        /// <summary>
        /// Builds the visual tree in code: a shadowed frame holds a vertical stack of image, name,
        /// description and a horizontal price row.
        /// </summary>
        private sealed class ProductItemTemplate
        {
            /// <summary>
            /// The bindings are property-name strings that are resolved against each item at
            /// runtime, so renaming a model property without updating the string leaves that field
            /// empty and gives no compile error.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var productCard = new CustomShadowFrame
                {
                    Margin = new Thickness(8),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    BorderColor = Color.White,
                    CornerRadius = 4,
                    HasShadow = true,
                    HeightRequest = 120,
                    WidthRequest = 160
                };

                var cardLayout = new StackLayout
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var previewImage = new Image
                {
                    Margin = new Thickness(0, 0, 0, 16),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 120,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 160
                };
                // A dynamic resource follows later changes to the "Gray-200" entry in the resource
                // dictionary, whereas a GetResource value is copied only once, when the template
                // is built.
                previewImage.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-200");
                previewImage.SetBinding(Image.SourceProperty, "PreviewImage");
                cardLayout.Children.Add(previewImage);

                var nameLabel = new Label
                {
                    Margin = new Thickness(16, 0),
                    FontFamily = GetResource("Montserrat-SemiBold") as string,
                    FontSize = 14,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    LineHeight = Device.RuntimePlatform == Device.Android ? 1.25 : -1
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                nameLabel.SetDynamicResource(Label.TextColorProperty, "Gray-900");
                cardLayout.Children.Add(nameLabel);

                var descriptionLabel = new Label
                {
                    Margin = new Thickness(16, 4),
                    FontFamily = GetResource("Montserrat-Medium") as string,
                    FontSize = 12,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    LineHeight = 1.25,
                    MaxLines = 1
                };
                descriptionLabel.SetBinding(Label.TextProperty, "Description");
                descriptionLabel.SetDynamicResource(Label.TextColorProperty, "Gray-700");
                cardLayout.Children.Add(descriptionLabel);

                var priceLayout = new StackLayout
                {
                    Margin = new Thickness(16, 4, 16, 16),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 2
                };

                var discountPriceLabel = new Label
                {
                    FontFamily = GetResource("Montserrat-SemiBold") as string,
                    FontSize = Device.Idiom == TargetIdiom.Desktop ? 24 : 20,
                    Style = GetResource("LabelStyle") as Style
                };
                // The custom format "0 " rounds to a whole number and adds a trailing space. For
                // example, a DiscountPrice of 12.6 shows as "$13 ".
                discountPriceLabel.SetBinding(Label.TextProperty, "DiscountPrice", stringFormat: "${0:0 }");
                discountPriceLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
                priceLayout.Children.Add(discountPriceLabel);

                var actualPriceLabel = new Label();
                // Unlike discountPriceLabel, this label's font is a dynamic resource, so it
                // follows updates to the "Montserrat-Medium" entry.
                actualPriceLabel.SetDynamicResource(Label.FontFamilyProperty, "Montserrat-Medium");
                actualPriceLabel.FontSize = 12;
                actualPriceLabel.Style = GetResource("LabelStyle") as Style;
                // The original price always shows two decimals. For example, 20 shows as "$20.00",
                // and the strikethrough marks it as the price before the discount.
                actualPriceLabel.SetBinding(Label.TextProperty, "ActualPrice", stringFormat: "${0:0.00}");
                actualPriceLabel.TextDecorations = TextDecorations.Strikethrough;
                actualPriceLabel.VerticalTextAlignment = TextAlignment.Center;
                priceLayout.Children.Add(actualPriceLabel);

                var discountPercentLabel = new Label();
                discountPercentLabel.SetDynamicResource(Label.FontFamilyProperty, "Montserrat-Medium");
                discountPercentLabel.FontSize = 12;
                discountPercentLabel.Style = GetResource("LabelStyle") as Style;
                // {0} is filled in as-is, so a DiscountPercent of 35 shows as " (35% OFF)". The
                // leading space separates it from the struck-through price.
                discountPercentLabel.SetBinding(Label.TextProperty, "DiscountPercent", stringFormat: " ({0}% OFF)");
                discountPercentLabel.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
                priceLayout.Children.Add(discountPercentLabel);

                cardLayout.Children.Add(priceLayout);
                productCard.Content = cardLayout;
                return productCard;
            }

            /// <summary>
            /// Returns null when there is no current Application or the key is missing, so callers
            /// have to handle null.
            /// </summary>
            private static object GetResource(string key)
            {
                object value = null;
                // The null-conditional operator skips the lookup when Application.Current is null,
                // which leaves value at its initial null.
                Application.Current?.Resources.TryGetValue(key, out value);
                return value;
            }
        }
	}
}

/*
 * Builds the product catalog page in code: a title bar with a cart button inside a badge bound to
 * the binding context's cart item count, a product list filled from Products whose taps run
 * ItemSelectedCommand, and a busy indicator bound to IsBusy, added last to the root grid so it
 * draws over the list.
 */
using System;
using Plugin.Media;
using GarleRo.Entities;
using Plugin.Media.Abstractions;
using System.Collections.Generic;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using GarleRo.Behaviors;
using GarleRo.Behaviors.Catalog;
using GarleRo.Controls;
using GarleRo.Converters;
using Syncfusion.ListView.XForms;
using Syncfusion.SfBusyIndicator.XForms;
using Syncfusion.XForms.BadgeView;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;

namespace GarleRo.Views.Catalog
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CatalogListPage : ContentPage
	{
		private CatalogListPage catalogListPage;
		private SfListView ListViewList;
		private SfBusyIndicator busyindicator;

		public CatalogListPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Resources are assigned before any style lookup, because GetStaticResource reads the
		/// page's dictionary first.
		/// </summary>
		private void InitializeComponent()
		{
			catalogListPage = this;
			ListViewList = new SfListView();
			busyindicator = new SfBusyIndicator();

			var styles = new ResourceDictionary();
			styles.SetAndLoadSource(new Uri("Styles.xaml;assembly=Splash", UriKind.RelativeOrAbsolute), "Views/Catalog/Styles.xaml", typeof(CatalogListPage).GetTypeInfo().Assembly, null);
			var resources = new ResourceDictionary();
			resources.MergedDictionaries.Add(styles);
			resources.Add("boolToColorConverter", new BooleanToColorConverter());
			resources.Add("boolToStringConverter", new BooleanToStringConverter());
			resources.Add("intToThicknessConverter", new IntToThicknessConverter());
			Resources = resources;

			Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
			Title = "Catalog List page";
			NavigationPage.SetHasNavigationBar(this, false);
			Style = (Style)GetStaticResource("ContentPageStyle");
			Behaviors.Add(new CartBehavior());

			var rootGrid = new Grid();

			var contentGrid = new Grid();
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

			// Title bar with the cart button and its item count badge
			var titleView = new TitleView();
			titleView.SetValue(TitleView.TitleProperty, "Products");
			Grid.SetRow(titleView, 0);

			var trailingLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.End,
				Orientation = StackOrientation.Horizontal
			};

			var cartBadge = new SfBadgeView();
			cartBadge.SetBinding(View.MarginProperty, new Binding("BindingContext.CartItemCount", converter: (IValueConverter)GetStaticResource("intToThicknessConverter"), source: this));
			cartBadge.Padding = new Thickness(0);
			cartBadge.SetBinding(SfBadgeView.BadgeTextProperty, new Binding("BindingContext.CartItemCount", BindingMode.TwoWay, source: this));
			cartBadge.HeightRequest = 42;
			cartBadge.HorizontalOptions = LayoutOptions.End;
			cartBadge.VerticalOptions = LayoutOptions.Center;
			cartBadge.WidthRequest = 40;

			var cartButton = new SfButton();
			cartButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.CardItemCommand", source: ListViewList));
			cartButton.SetValue(SfBorder.CornerRadiusProperty, new Thickness(4));
			cartButton.Style = (Style)GetStaticResource("IconButtonStyle");
			cartButton.Text = (string)GetStaticResource("Cart");
			cartBadge.Content = cartButton;

			var badgeSetting = new BadgeSetting();
			((IDynamicResourceHandler)badgeSetting).SetDynamicResource(BadgeSetting.BackgroundColorProperty, "PrimaryColor");
			badgeSetting.BadgeType = BadgeType.None;
			badgeSetting.FontSize = 9;
			badgeSetting.Offset = new Point(-5, 10);
			cartBadge.BadgeSettings = badgeSetting;

			trailingLayout.Children.Add(cartBadge);
			titleView.SetValue(TitleView.TrailingViewProperty, trailingLayout);
			contentGrid.Children.Add(titleView);

			// Product list
			Grid.SetRow(ListViewList, 1);
			ListViewList.Margin = Device.Idiom == TargetIdiom.Desktop ? new Thickness(15, 15, 15, 0) : new Thickness(0, 8, 8, 0);
			ListViewList.AutoFitMode = AutoFitMode.Height;
			ListViewList.HorizontalOptions = LayoutOptions.FillAndExpand;
			ListViewList.IsStickyHeader = false;
			ListViewList.ItemSize = 170;
			ListViewList.ItemSpacing = new Thickness(8, 8, 0, 8);
			ListViewList.SetBinding(SfListView.ItemsSourceProperty, new Binding("Products"));
			ListViewList.Style = (Style)GetStaticResource("SfListViewStyle");

			var tapBehavior = new SfListViewTapBehavior();
			tapBehavior.SetBinding(SfListViewTapBehavior.CommandProperty, new Binding("BindingContext.ItemSelectedCommand", source: this));
			ListViewList.Behaviors.Add(tapBehavior);

			var itemTemplate = new DataTemplate();
			var itemTemplateLoader = new ProductCardTemplate
			{
				parentValues = new object[] { itemTemplate, ListViewList, contentGrid, rootGrid, this },
				root = this
			};
			((IDataTemplate)itemTemplate).LoadTemplate = itemTemplateLoader.LoadDataTemplate;
			ListViewList.ItemTemplate = itemTemplate;

			contentGrid.Children.Add(ListViewList);
			rootGrid.Children.Add(contentGrid);

			// Busy indicator
			busyindicator.AnimationType = AnimationTypes.Cupertino;
			busyindicator.SetBinding(SfBusyIndicator.IsBusyProperty, new Binding("IsBusy"));
			busyindicator.SetDynamicResource(SfBusyIndicator.TextColorProperty, "PrimaryColor");
			busyindicator.ViewBoxHeight = 50;
			busyindicator.ViewBoxWidth = 50;
			rootGrid.Children.Add(busyindicator);

			Content = rootGrid;
		}

		/// <summary>A product's card: its picture, name and price.</summary>
		private sealed class ProductCardTemplate
		{
			internal object[] parentValues;
			internal CatalogListPage root;

			internal object LoadDataTemplate()
			{
				var image = new Image { HeightRequest = 120, Aspect = Aspect.AspectFit };
				image.SetBinding(Image.SourceProperty, "PreviewImage");
				var name = new Label { FontSize = 14 };
				name.SetBinding(Label.TextProperty, "Name");
				var price = new Label { FontSize = 14 };
				// A DiscountPrice of 12.5 shows as $12.50.
				price.SetBinding(Label.TextProperty, new Binding("DiscountPrice", stringFormat: "${0:0.00}"));
				price.SetDynamicResource(Label.TextColorProperty, "PrimaryColor");
				return new StackLayout { Padding = 8, Children = { image, name, price } };
			}
		}

		private object GetStaticResource(string key)
		{
			// Falls back to application resources when the page has none or lacks the key.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}

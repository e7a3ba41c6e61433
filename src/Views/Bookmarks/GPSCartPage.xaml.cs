/*
 * Builds the GPS cart page in code, sizing grid rows, columns and margins by device idiom.
 * IsEmptyViewVisible shows either the empty-cart view or, through the visibility converter, the
 * cart list, total bar and price detail.
 */
using GarleRo.Behaviors.Catalog;
using GarleRo.Controls;
using GarleRo.Converters;
using GarleRo.Views.ErrorAndEmpty;
using Syncfusion.XForms.Buttons;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace GarleRo.Views.Bookmarks
{
    public partial class GPSCartPage : ContentPage
    {
        private SfButton backButton;

        private StackLayout CartLayout;

        public GPSCartPage()
        {
            // Must run first, because it creates CartLayout, which is registered below.
            InitializeComponent();
            // The item template finds the cart list by its name, as a XAML page would register it.
            var names = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(this, names);
            ((Xamarin.Forms.Internals.INameScope)names).RegisterName("CartLayout", CartLayout);
        }

        private void InitializeComponent()
        {
            bool isDesktop = Device.Idiom == TargetIdiom.Desktop;
            bool isPhone = Device.Idiom == TargetIdiom.Phone;

            var styles = new ResourceDictionary();
            styles.SetAndLoadSource(new Uri("Styles.xaml;assembly=Splash", UriKind.RelativeOrAbsolute), "Views/Bookmarks/Styles.xaml", typeof(GPSCartPage).Assembly, null);
            var pageResources = new ResourceDictionary();
            pageResources.MergedDictionaries.Add(styles);

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Title = "GPS Cart";
            SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-200");
            NavigationPage.SetHasNavigationBar(this, false);
            Behaviors.Add(new GPSCartBehavior());
            Resources.Add(pageResources);
            Resources.Add("visibilityConverter", new Converters.VisibilityConverter());

            var rootGrid = new Grid();

            var emptyView = new EmptyView(true, "CART IS EMPTY", "You don't have any items in your cart", "EmptyCartFF.svg");
            Grid.SetRow(emptyView, 0);
            emptyView.SetBinding(VisualElement.IsVisibleProperty, "IsEmptyViewVisible");
            rootGrid.Children.Add(emptyView);

            var cartContent = new StackLayout { BackgroundColor = Color.White };
            Grid.SetRow(cartContent, 0);
            cartContent.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmptyViewVisible", converter: (IValueConverter)FindStaticResource("visibilityConverter")));

            var header = new StackLayout { Spacing = 0 };
            var titleView = new TitleView();
            titleView.SetValue(TitleView.TitleProperty, "Cart");
            titleView.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");

            backButton = new SfButton { StyleId = "backButton" };
            backButton.SetBinding(SfButton.CommandProperty, "BackButtonCommand");
            backButton.CommandParameter = backButton;
            backButton.CornerRadius = new Thickness(4);
            backButton.Style = (Style)FindStaticResource("IconButtonStyle");
            backButton.Text = (string)FindStaticResource("Back");
            titleView.SetValue(TitleView.LeadingViewProperty, backButton);

            header.Children.Add(titleView);
            header.Children.Add(new ContentPresenter());
            cartContent.Children.Add(header);

            var scrollView = new ScrollView { VerticalScrollBarVisibility = ScrollBarVisibility.Never };

            var cartGrid = new Grid
            {
                Margin = isDesktop ? new Thickness(16) : new Thickness(0, 16, 0, 0),
                BackgroundColor = ConvertIdiomColor(isDesktop ? (object)new Xamarin.Forms.Internals.DynamicResource("Gray-White") : FindStaticResource("Transparent")),
                ColumnSpacing = 0,
                HorizontalOptions = isDesktop ? LayoutOptions.FillAndExpand : LayoutOptions.Fill,
                RowSpacing = 0
            };
            cartGrid.RowDefinitions.Add(new RowDefinition { Height = isPhone ? new GridLength(0) : GridLength.Auto });
            cartGrid.RowDefinitions.Add(new RowDefinition { Height = isPhone ? new GridLength(0) : GridLength.Auto });
            cartGrid.RowDefinitions.Add(new RowDefinition { Height = isDesktop ? GridLength.Star : GridLength.Auto });
            cartGrid.RowDefinitions.Add(new RowDefinition { Height = isDesktop ? new GridLength(0) : GridLength.Star });
            cartGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = isDesktop ? new GridLength(3, GridUnitType.Star) : GridLength.Star });
            cartGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = isDesktop ? GridLength.Auto : new GridLength(0) });
            cartGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = isDesktop ? GridLength.Star : new GridLength(0) });

            var totalBar = new StackLayout
            {
                Padding = new Thickness(16),
                Orientation = StackOrientation.Horizontal
            };
            totalBar.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");

            var cartTitle = new Label
            {
                FontFamily = (string)FindStaticResource("Montserrat-SemiBold"),
                Style = (Style)FindStaticResource("CommonLabelStyle"),
                Text = "My Cart"
            };
            cartTitle.SetDynamicResource(Label.TextColorProperty, "Gray-900");
            totalBar.Children.Add(cartTitle);

            var totalLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontFamily = (string)FindStaticResource("Montserrat-SemiBold"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                Style = (Style)FindStaticResource("CommonLabelStyle")
            };
            totalLabel.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");
            totalLabel.SetBinding(Label.TextProperty, new Binding("TotalPrice", stringFormat: "Total: ${0}"));
            totalLabel.SetDynamicResource(Label.TextColorProperty, "Dray-56");
            totalBar.Children.Add(totalLabel);
            cartGrid.Children.Add(totalBar);

            var separator = new BoxView
            {
                HeightRequest = 1,
                Style = (Style)FindStaticResource("BoxViewStyle")
            };
            Grid.SetRow(separator, 1);
            cartGrid.Children.Add(separator);

            CartLayout = new StackLayout
            {
                StyleId = "CartLayout",
                BackgroundColor = ConvertIdiomColor(isDesktop ? FindStaticResource("Gray-White") : FindStaticResource("Transparent")),
                Spacing = 16,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(CartLayout, 2);
            CartLayout.SetBinding(BindableLayout.ItemsSourceProperty, "GPSUserCarts");
            var cartItemTemplate = new CartItemTemplate { root = this, parentValues = new object[] { this } };
            BindableLayout.SetItemTemplate(CartLayout, new DataTemplate(cartItemTemplate.LoadDataTemplate));
            cartGrid.Children.Add(CartLayout);

            var divider = new BoxView
            {
                Style = (Style)FindStaticResource("BoxViewStyle"),
                VerticalOptions = LayoutOptions.Fill,
                WidthRequest = isDesktop ? 16 : 0
            };
            Grid.SetRow(divider, 0);
            Grid.SetRowSpan(divider, 4);
            Grid.SetColumn(divider, 1);
            divider.SetDynamicResource(BoxView.ColorProperty, "Gray-100");
            cartGrid.Children.Add(divider);

            var priceDetail = new PriceDetailView
            {
                Margin = isDesktop ? new Thickness(0) : new Thickness(0, 16, 0, 0),
                HorizontalOptions = isDesktop ? LayoutOptions.End : LayoutOptions.Fill
            };
            Grid.SetRow(priceDetail, isDesktop ? 0 : 3);
            Grid.SetRowSpan(priceDetail, isDesktop ? 4 : 1);
            Grid.SetColumn(priceDetail, isDesktop ? 2 : 0);
            Grid.SetColumnSpan(priceDetail, isDesktop ? 1 : 3);
            priceDetail.SetValue(PriceDetailView.ActionTextProperty, "PLACE ORDER");
            priceDetail.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-100");
            cartGrid.Children.Add(priceDetail);

            scrollView.Content = cartGrid;
            cartContent.Children.Add(scrollView);
            rootGrid.Children.Add(cartContent);

            Content = rootGrid;
        }

        /// <summary>
        /// Turns a resource value into a Color with the DynamicResourceToColorConverter resource.
        /// </summary>
        private Color ConvertIdiomColor(object value)
        {
            var converter = (IValueConverter)FindStaticResource("DynamicResourceToColorConverter");
            return (Color)converter.Convert(value, typeof(Color), null, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Checks page resources before application resources, and throws KeyNotFoundException when
        /// neither holds the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}

/*
 * Builds the wishlist page entirely in code. An empty view and a content grid share one cell, and
 * both are bound to IsEmptyViewVisible, with the grid's binding inverted through the visibility
 * converter. The content grid holds a title bar with a back button and cart badge, above a
 * pull-to-refresh wrapping a swipeable list bound to WishlistDetails. Item and swipe templates
 * come from nested loaders that call back into the page's CommandButton.
 */
namespace GarleRo.Views.Bookmarks {
    using System;
    using System.Globalization;
    using System.Reflection;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Behaviors;
    using Behaviors.Catalog;
    using Controls;
    using Converters;
    using ErrorAndEmpty;

    using Syncfusion.ListView.XForms;
    using Syncfusion.SfPullToRefresh.XForms;
    using Syncfusion.XForms.BadgeView;
    using Syncfusion.XForms.Border;
    using Syncfusion.XForms.Buttons;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class WishlistPage : ContentPage {
        private WishlistPage wishlistPage;
        private SfButton backButton;
        private SfPullToRefresh pullToRefresh;
        private SfListView WishlistLayout;
        private DataTemplate RightSwipeTemplate;

        public WishlistPage() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Resources must be assigned before any FindStaticResource call below, since lookups check
        /// the page dictionary first.
        /// </summary>
        private void InitializeComponent() {
            this.wishlistPage = this;
            this.backButton = new SfButton();
            this.pullToRefresh = new SfPullToRefresh();
            this.WishlistLayout = new SfListView();

            var styles = new ResourceDictionary();
            styles.SetAndLoadSource(new Uri("Styles.xaml;assembly=Splash", UriKind.RelativeOrAbsolute), "Views/Bookmarks/Styles.xaml", typeof(WishlistPage).GetTypeInfo().Assembly, null);
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(styles);
            resources.Add("intToThicknessConverter", new IntToThicknessConverter());
            resources.Add("visibilityConverter", new Converters.VisibilityConverter());
            this.Resources = resources;

            this.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            this.Title = "Wishlist";
            this.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-200");
            NavigationPage.SetHasNavigationBar(this, false);
            this.Behaviors.Add(new CartBehavior());

            var emptyView = new EmptyView(true, "WISHLIST IS EMPTY", "You don't have any items in your wish list", "EmptyCartFF.svg");
            Grid.SetRow(emptyView, 0);
            emptyView.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmptyViewVisible"));

            var contentGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(contentGrid, 0);
            contentGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsEmptyViewVisible", converter: (IValueConverter)this.FindStaticResource("visibilityConverter")));
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var titleView = new TitleView();
            titleView.SetValue(TitleView.TitleProperty, "Wishlist");
            Grid.SetRow(titleView, 0);
            titleView.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");

            this.backButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.BackButtonCommand", source: this));
            this.backButton.SetValue(SfButton.CommandParameterProperty, this.backButton);
            this.backButton.SetValue(SfBorder.CornerRadiusProperty, new Thickness(4));
            this.backButton.Style = (Style)this.FindStaticResource("IconButtonStyle");
            this.backButton.Text = (string)this.FindStaticResource("Back");
            titleView.SetValue(TitleView.LeadingViewProperty, this.backButton);

            var trailingLayout = new StackLayout {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal
            };

            var badgeView = new SfBadgeView();
            badgeView.SetBinding(View.MarginProperty, new Binding("BindingContext.CartItemCount", converter: (IValueConverter)this.FindStaticResource("intToThicknessConverter"), source: this));
            badgeView.Padding = new Thickness(0);
            badgeView.SetBinding(SfBadgeView.BadgeTextProperty, new Binding("BindingContext.CartItemCount", BindingMode.TwoWay, source: this));
            badgeView.HeightRequest = 42;
            badgeView.HorizontalOptions = LayoutOptions.End;
            badgeView.VerticalOptions = LayoutOptions.Center;
            badgeView.WidthRequest = 40;

            var cartButton = new SfButton();
            cartButton.SetBinding(SfButton.CommandProperty, new Binding("BindingContext.CardItemCommand", source: this.WishlistLayout));
            cartButton.SetValue(SfBorder.CornerRadiusProperty, new Thickness(4));
            cartButton.Style = (Style)this.FindStaticResource("IconButtonStyle");
            cartButton.Text = (string)this.FindStaticResource("Cart");
            badgeView.Content = cartButton;

            var badgeSetting = new BadgeSetting();
            badgeSetting.SetDynamicResource(BadgeSetting.BackgroundColorProperty, "PrimaryColor");
            badgeSetting.SetValue(BadgeSetting.BadgeAnimationProperty, BadgeAnimation.None);
            badgeSetting.SetValue(BadgeSetting.BadgeIconProperty, BadgeIcon.None);
            badgeSetting.SetValue(BadgeSetting.BadgeTypeProperty, BadgeType.None);
            badgeSetting.SetValue(BadgeSetting.FontSizeProperty, 10d);
            badgeSetting.SetDynamicResource(BadgeSetting.StrokeProperty, "Gray-White");
            badgeSetting.SetValue(BadgeSetting.StrokeWidthProperty, 1d);
            badgeSetting.SetValue(BadgeSetting.OffsetProperty, new Point(-10, 10));
            badgeView.SetValue(SfBadgeView.BadgeSettingsProperty, badgeSetting);

            trailingLayout.Children.Add(badgeView);
            titleView.SetValue(TitleView.TrailingViewProperty, trailingLayout);
            contentGrid.Children.Add(titleView);

            Grid.SetRow(this.pullToRefresh, 1);
            this.pullToRefresh.BackgroundColor = Color.White;
            this.pullToRefresh.SetValue(SfPullToRefresh.IsRefreshingProperty, false);
            this.pullToRefresh.SetDynamicResource(SfPullToRefresh.ProgressBackgroundColorProperty, "Gray-White");
            this.pullToRefresh.SetDynamicResource(SfPullToRefresh.ProgressStrokeColorProperty, "PrimaryColor");
            this.pullToRefresh.SetValue(SfPullToRefresh.PullingThersholdProperty, 60d);
            this.pullToRefresh.SetValue(SfPullToRefresh.RefreshContentHeightProperty, 50d);
            this.pullToRefresh.SetValue(SfPullToRefresh.RefreshContentWidthProperty, 50d);
            this.pullToRefresh.SetValue(SfPullToRefresh.TransitionModeProperty, TransitionType.SlideOnTop);
            this.pullToRefresh.Behaviors.Add(new SfPullToRefreshBehavior());

            this.WishlistLayout.SetValue(SfListView.AllowSwipingProperty, true);
            var defaultBackground = this.FindStaticResource("Transparent");
            var desktopBackground = this.FindStaticResource("Gray-White");
            var colorConverter = (IValueConverter)this.FindStaticResource("DynamicResourceToColorConverter");
            var listBackground = Device.Idiom == TargetIdiom.Desktop ? desktopBackground : defaultBackground;
            this.WishlistLayout.BackgroundColor = (Color)colorConverter.Convert(listBackground, typeof(Color), null, CultureInfo.CurrentUICulture);
            this.WishlistLayout.SetValue(SfListView.ItemSizeProperty, 120d);
            this.WishlistLayout.SetBinding(SfListView.ItemsSourceProperty, new Binding("WishlistDetails"));
            this.WishlistLayout.SetValue(SfListView.SelectionModeProperty, Syncfusion.ListView.XForms.SelectionMode.Multiple);
            this.WishlistLayout.SetValue(SfListView.SwipeOffsetProperty, 88d);
            this.WishlistLayout.VerticalOptions = LayoutOptions.Start;

            var itemTemplateLoader = new ItemTemplateLoader { root = this };
            this.WishlistLayout.SetValue(SfListView.ItemTemplateProperty, new DataTemplate(itemTemplateLoader.LoadDataTemplate));

            var rightSwipeTemplateLoader = new RightSwipeTemplateLoader { root = this };
            this.RightSwipeTemplate = new DataTemplate(rightSwipeTemplateLoader.LoadDataTemplate);
            this.WishlistLayout.SetValue(SfListView.RightSwipeTemplateProperty, this.RightSwipeTemplate);

            this.pullToRefresh.SetValue(SfPullToRefresh.PullableContentProperty, this.WishlistLayout);
            contentGrid.Children.Add(this.pullToRefresh);

            var rootGrid = new Grid();
            rootGrid.Children.Add(emptyView);
            rootGrid.Children.Add(contentGrid);
            this.Content = rootGrid;
        }

        /// <summary>A wished product: its name and price, and moving it to the cart or removing it.</summary>
        private sealed class ItemTemplateLoader {
            /// <summary>
            /// Must be set before the template is inflated, because the buttons read their commands
            /// through this page.
            /// </summary>
            internal WishlistPage root;

            internal object LoadDataTemplate() {
                var name = new Label { FontSize = 16 };
                name.SetBinding(Label.TextProperty, "Name");
                var price = new Label();
                // A DiscountPrice of 12.5 shows as "$12.50".
                price.SetBinding(Label.TextProperty, new Binding("DiscountPrice", stringFormat: "${0:0.00}"));
                return new StackLayout {
                    Padding = new Thickness(16, 8),
                    Children = { name, price, new StackLayout { Orientation = StackOrientation.Horizontal, Children = { this.root.CommandButton("Move to Cart", "AddToCartCommand"), this.root.CommandButton("Remove", "DeleteCommand") } } }
                };
            }
        }

        /// <summary>What a swipe to the left uncovers: the delete button.</summary>
        private sealed class RightSwipeTemplateLoader {
            internal WishlistPage root;

            internal object LoadDataTemplate() => this.root.CommandButton("Delete", "DeleteCommand");
        }

        private Button CommandButton(string text, string command) {
            var button = new Button { Text = text };
            // The source is the page because each row's BindingContext is its item, so the
            // commands come from the page's view model.
            button.SetBinding(Button.CommandProperty, new Binding("BindingContext." + command, source: this));
            // Passes the row's own item as the command parameter.
            button.SetBinding(Button.CommandParameterProperty, ".");
            return button;
        }

        private object FindStaticResource(string key) {
            if (this.Resources.TryGetValue(key, out object value)) {
                return value;
            }

            // Falls back to application resources, and a key missing from both throws from the
            // indexer.
            return Application.Current.Resources[key];
        }
    }
} // NAMESPACE

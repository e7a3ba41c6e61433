/*
 * Builds, in code, a horizontal pair of filter and sort buttons for catalog screens, inside a
 * XAML-compiled resource dictionary. LoadFilterSortTemplate assembles the layout and takes each
 * style, font and glyph from GetResource, which looks in this dictionary first and then in the
 * application's resources. Each button binds its Command to FilterCommand or SortCommand on
 * whatever binding context it inherits.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using Syncfusion.XForms.Buttons;

namespace GarleRo.Views.Catalog
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        /// <summary>
        /// XAML-backed resource dictionary; merge it so catalog screens share styles. Resources here
        /// are created only after InitializeComponent runs; lookups before it find nothing.
        /// </summary>
        public Styles()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new view tree on each call. Resources are read once, at call time, so a key
        /// that is missing leaves that property null rather than raising an error.
        /// </summary>
        private View LoadFilterSortTemplate()
        {
            var root = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                VerticalOptions = LayoutOptions.Center
            };
            // SetDynamicResource keeps following the "Gray-White" key, so the background changes
            // if that resource is replaced later, unlike the one-time GetResource reads.
            root.SetDynamicResource(VisualElement.BackgroundColorProperty, "Gray-White");

            var filterButton = new SfButton
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                CornerRadius = new Thickness(4),
                HeightRequest = 32,
                Style = GetResource<Style>("SfButtonStyle"),
                Content = new StackLayout
                {
                    Padding = new Thickness(8, 5, 8, 6),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 8,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new Label
                        {
                            // The icon font comes from the FontIcons resource and the glyph text
                            // from the "Filter" resource key, so both must be present for the icon
                            // to render.
                            FontFamily = GetResource<string>("FontIcons"),
                            FontSize = 18,
                            Style = GetResource<Style>("OptionButtonLabelStyle"),
                            Text = GetResource<string>("Filter"),
                            VerticalTextAlignment = TextAlignment.End
                        },
                        new Label
                        {
                            FontFamily = GetResource<string>("Montserrat-SemiBold"),
                            Style = GetResource<Style>("OptionButtonLabelStyle"),
                            Text = "Filter",
                            VerticalTextAlignment = TextAlignment.Center
                        }
                    }
                }
            };
            // No binding source is set, so the path resolves against the inherited BindingContext
            // and the button does nothing until that context exposes FilterCommand.
            filterButton.SetBinding(SfButton.CommandProperty, "FilterCommand");
            root.Children.Add(filterButton);

            // Unlike the filter button, this one sets no height, margin or padding, so those come
            // from SfButtonStyle or the control defaults.
            var sortButton = new SfButton
            {
                CornerRadius = new Thickness(4),
                Style = GetResource<Style>("SfButtonStyle"),
                Content = new StackLayout
                {
                    Padding = new Thickness(8, 5, 8, 6),
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 8,
                    Children =
                    {
                        new Label
                        {
                            FontFamily = GetResource<string>("FontIcons"),
                            FontSize = 18,
                            Style = GetResource<Style>("OptionButtonLabelStyle"),
                            Text = GetResource<string>("Sort"),
                            VerticalTextAlignment = TextAlignment.End
                        },
                        new Label
                        {
                            FontFamily = GetResource<string>("Montserrat-SemiBold"),
                            Style = GetResource<Style>("OptionButtonLabelStyle"),
                            Text = "Sorting"
                        }
                    }
                }
            };
            // Binds to SortCommand on the inherited BindingContext, the same way as the filter
            // button.
            sortButton.SetBinding(SfButton.CommandProperty, "SortCommand");
            root.Children.Add(sortButton);

            return root;
        }

        /// <summary>
        /// A key in this dictionary shadows the same key in the application resources. A value of
        /// the wrong type makes the cast throw InvalidCastException.
        /// </summary>
        private T GetResource<T>(string key)
        {
            if (TryGetValue(key, out var value))
                return (T)value;

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return (T)value;

            // Reached when neither dictionary has the key, or when Application.Current is null.
            // For example, GetResource<Style>("X") with no "X" anywhere returns null.
            return default(T);
        }
    }
}

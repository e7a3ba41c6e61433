/*
 * A title bar built as a three-column grid: a leading view, a centred title label and a trailing
 * view. Each bindable property's change callback updates the grid directly, so no XAML template is
 * involved.
 */
using Xamarin.Forms;

namespace GarleRo.Controls
{
    /// <summary>A page's title bar: a leading view, the title and a trailing view.</summary>
    public class TitleView : ContentView
    {
        /// <summary>
        /// Copies the new title straight into the label. Null clears it.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TitleView), null, propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).titleLabel.Text = (string)newValue);
        /// <summary>
        /// Column 0 is the auto-sized leading slot. TrailingView uses column 2, and the title keeps
        /// column 1.
        /// </summary>
        public static readonly BindableProperty LeadingViewProperty = BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(TitleView), null, propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).Place((View)oldValue, (View)newValue, 0));
        public static readonly BindableProperty TrailingViewProperty = BindableProperty.Create(nameof(TrailingView), typeof(View), typeof(TitleView), null, propertyChanged: (bindable, oldValue, newValue) => ((TitleView)bindable).Place((View)oldValue, (View)newValue, 2));

        /// <summary>
        /// The outer columns size to their content, and the middle column takes the remaining
        /// width. Example: with a 40-pixel leading view and a 40-pixel trailing view, the title
        /// gets everything in between.
        /// </summary>
        readonly Grid grid = new Grid { Padding = new Thickness(8, 4), ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } } };
        readonly Label titleLabel = new Label { FontSize = 16, VerticalOptions = LayoutOptions.Center };

        public TitleView()
        {
            grid.Children.Add(titleLabel, 1, 0);
            Content = grid;
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public View LeadingView { get => (View)GetValue(LeadingViewProperty); set => SetValue(LeadingViewProperty, value); }
        public View TrailingView { get => (View)GetValue(TrailingViewProperty); set => SetValue(TrailingViewProperty, value); }

        /// <summary>
        /// Removes the old view before adding the new one, so replacing a view never leaves two
        /// views in one column. A null new view just empties the column.
        /// </summary>
        void Place(View oldView, View newView, int column)
        {
            if (oldView != null)
                grid.Children.Remove(oldView);
            if (newView != null)
                grid.Children.Add(newView, column, 0);
        }
    }
}

// Stand-in for the Syncfusion.SfBadgeView.XForms assembly (not served by any registry): content with a badge.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    public enum BadgePosition { TopRight, TopLeft, BottomRight, BottomLeft }

    public enum BadgeAnimation { None, Scale }

    public enum BadgeType { None, Primary, Secondary, Success, Warning, Error, Info, Dark, Light }

    public class BadgeSetting : BindableObject
    {
        public Color BackgroundColor { get; set; }
        public BadgeAnimation BadgeAnimation { get; set; }
        public BadgeType BadgeType { get; set; }
        public double FontSize { get; set; }
        public Color Stroke { get; set; }
        public double StrokeWidth { get; set; }
        public Point Offset { get; set; }
    }

    public class SfBadgeView : ContentView
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView));

        public string BadgeText { get => (string)GetValue(BadgeTextProperty); set => SetValue(BadgeTextProperty, value); }
        public BadgePosition BadgePosition { get; set; }
        public BadgeSetting BadgeSettings { get; set; }
    }
}

// Stand-in for the Syncfusion.SfBadgeView.XForms assembly (not served by any registry): content with a badge.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    /// <summary>
    /// Only BottomRight is defined, and as the sole member it is also the value of any unset
    /// BadgePosition; Syncfusion's enum also offers the other corners.
    /// </summary>
    public enum BadgePosition { BottomRight }

    public enum BadgeAnimation { None, Scale }

    /// <summary>
    /// None is the only icon here, where Syncfusion's enum has several icons.
    /// </summary>
    public enum BadgeIcon { None }

    /// <summary>
    /// Only None and Warning exist here, while Syncfusion's BadgeType has further styles such as
    /// Error and Success.
    /// </summary>
    public enum BadgeType { None, Warning }

    public class BadgeSetting : Element
    {
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(BadgeSetting), Color.Default);
        public static readonly BindableProperty BadgeAnimationProperty = BindableProperty.Create(nameof(BadgeAnimation), typeof(BadgeAnimation), typeof(BadgeSetting), BadgeAnimation.Scale);
        public static readonly BindableProperty BadgeIconProperty = BindableProperty.Create(nameof(BadgeIcon), typeof(BadgeIcon), typeof(BadgeSetting), BadgeIcon.None);
        public static readonly BindableProperty BadgeTypeProperty = BindableProperty.Create(nameof(BadgeType), typeof(BadgeType), typeof(BadgeSetting), BadgeType.None);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BadgeSetting), 12d);
        public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Color), typeof(BadgeSetting), Color.Default);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(BadgeSetting), 0d);
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(Point), typeof(BadgeSetting), default(Point));

        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public BadgeAnimation BadgeAnimation { get => (BadgeAnimation)GetValue(BadgeAnimationProperty); set => SetValue(BadgeAnimationProperty, value); }
        public BadgeIcon BadgeIcon { get => (BadgeIcon)GetValue(BadgeIconProperty); set => SetValue(BadgeIconProperty, value); }
        public BadgeType BadgeType { get => (BadgeType)GetValue(BadgeTypeProperty); set => SetValue(BadgeTypeProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public Color Stroke { get => (Color)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
        public double StrokeWidth { get => (double)GetValue(StrokeWidthProperty); set => SetValue(StrokeWidthProperty, value); }
        public Point Offset { get => (Point)GetValue(OffsetProperty); set => SetValue(OffsetProperty, value); }
    }

    public class SfBadgeView : ContentView
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView));
        public static readonly BindableProperty BadgeSettingsProperty = BindableProperty.Create(nameof(BadgeSettings), typeof(BadgeSetting), typeof(SfBadgeView));

        public string BadgeText { get => (string)GetValue(BadgeTextProperty); set => SetValue(BadgeTextProperty, value); }
        public BadgePosition BadgePosition { get; set; }
        public BadgeSetting BadgeSettings { get => (BadgeSetting)GetValue(BadgeSettingsProperty); set => SetValue(BadgeSettingsProperty, value); }
    }
}

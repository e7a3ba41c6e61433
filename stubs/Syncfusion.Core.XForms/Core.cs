// Stand-in for the Syncfusion.Core.XForms assembly (not served by any registry): the members the app calls.
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Border
{
    /// <summary>A single-child content host with a border.</summary>
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Default);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfBorder), 1d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfBorder), default(Thickness));
        public static readonly BindableProperty HasShadowProperty = BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(SfBorder), false);

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public bool HasShadow { get => (bool)GetValue(HasShadowProperty); set => SetValue(HasShadowProperty, value); }
    }
}

namespace Syncfusion.XForms.Core
{
    /// <summary>A thickness chosen by idiom and orientation; the phone stand-in is held upright.</summary>
    public class OnPlatformOrientationThickness : IMarkupExtension<Thickness>
    {
        public Thickness PhonePortrait { get; set; }
        public Thickness PhoneLandscape { get; set; }
        public Thickness TabletPortrait { get; set; }
        public Thickness TabletLandscape { get; set; }
        public Thickness Desktop { get; set; }

        /// <summary>
        /// Orientation is never read, so PhoneLandscape and TabletLandscape have no effect and a
        /// turned tablet still gets TabletPortrait; Syncfusion's extension picks the value for the
        /// current orientation.
        /// </summary>
        public Thickness ProvideValue(IServiceProvider serviceProvider)
        {
            if (Device.Idiom == TargetIdiom.Tablet)
                return TabletPortrait;
            if (Device.Idiom == TargetIdiom.Desktop)
                return Desktop;
            return PhonePortrait;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}

namespace Syncfusion.XForms.Core
{
    /// <summary>A whole number chosen by idiom and orientation; the phone stand-in is held upright.</summary>
    public class OnPlatformOrientationIntValue : IMarkupExtension<int>
    {
        public int PhonePortrait { get; set; }
        public int PhoneLandscape { get; set; }
        public int TabletPortrait { get; set; }
        public int TabletLandscape { get; set; }
        public int Desktop { get; set; }

        /// <summary>
        /// As in the thickness extension, the landscape values are never read here, unlike
        /// Syncfusion's, which follows the current orientation.
        /// </summary>
        public int ProvideValue(IServiceProvider serviceProvider) =>
            Device.Idiom == TargetIdiom.Tablet ? TabletPortrait : Device.Idiom == TargetIdiom.Desktop ? Desktop : PhonePortrait;

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}

namespace Syncfusion.XForms.Graphics
{
    public class SfGradientStop : Element
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SfGradientStop), Color.Default);

        public double Offset { get; set; }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
    }

    public class SfLinearGradientBrush : BindableObject
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public ObservableCollection<SfGradientStop> GradientStops { get; } = new ObservableCollection<SfGradientStop>();
    }
}

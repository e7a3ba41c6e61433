// Stand-in for the Syncfusion.SfRotator.XForms assembly (not served by any registry): a slide show of items,
// each shown through the item template; the phone stand-in lists them.
using System.Collections;
using Xamarin.Forms;

namespace Syncfusion.SfRotator.XForms
{
    public enum DotPlacement { OutSide }

    public enum NavigationStripMode { Thumbnail }

    public enum NavigationDirection { Horizontal }

    public enum NavigationStripPosition { Bottom }

    public class SfRotator : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfRotator));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfRotator));

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        /// <summary>
        /// Nothing here reads EnableAutoPlay or NavigationDelay, so slides never advance by
        /// themselves, unlike Syncfusion's rotator, which auto-plays after each delay.
        /// </summary>
        public bool EnableLooping { get; set; }
        public bool EnableAutoPlay { get; set; }
        public int NavigationDelay { get; set; }
        public int SelectedIndex { get; set; }
        public NavigationDirection NavigationDirection { get; set; }
        public NavigationStripPosition NavigationStripPosition { get; set; }
        public DotPlacement DotPlacement { get; set; }
        public NavigationStripMode NavigationStripMode { get; set; }
        public Color DotsBorderColor { get; set; }
        public Color SelectedDotColor { get; set; }
        public static readonly BindableProperty UnselectedDotColorProperty = BindableProperty.Create(nameof(UnselectedDotColor), typeof(Color), typeof(SfRotator), Color.Default);

        public Color UnselectedDotColor { get => (Color)GetValue(UnselectedDotColorProperty); set => SetValue(UnselectedDotColorProperty, value); }
    }
}

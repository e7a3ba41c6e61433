using Xamarin.Forms;

namespace GarleRo.Helpers
{
    /// <summary>What a navigation hands to the page it opens.</summary>
    public class NavigationParameters : BindableObject
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(object), typeof(NavigationParameters));

        public object Source { get => GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
    }
}

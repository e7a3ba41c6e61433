/*
 * Converts a Color, or a DynamicResource whose key names a Color in the app resources, into that
 * colour. Anything else becomes Color.Default.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GarleRo.Converters
{
    /// <summary>A colour given as itself or as the key of an app resource.</summary>
    public class DynamicResourceToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DynamicResource resource && Application.Current.Resources.TryGetValue(resource.Key, out object color))
                value = color;
            // A missing resource key, a resource that is not a Color, and a null value all give
            // Color.Default.
            return value is Color ? value : Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

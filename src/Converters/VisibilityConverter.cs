using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarleRo.Converters
{
    /// <summary>Shows what an empty view hides: true becomes false and false true.</summary>
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool visible && visible);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarleRo.Converters
{
    /// <summary>Colours a border by its entry's focus: the primary colour when focused, a light gray otherwise.</summary>
    public class BooleanToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string key = value is bool focused && focused ? "PrimaryColor" : "Gray-300";
            return Application.Current.Resources.TryGetValue(key, out object color) ? color : Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

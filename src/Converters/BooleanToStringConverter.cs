using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarleRo.Converters
{
    /// <summary>A flag as text: the parameter's "yes text|no text", else True or False.</summary>
    public class BooleanToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool flag = value is bool b && b;
            string[] texts = (parameter as string)?.Split('|');
            return texts?.Length == 2 ? texts[flag ? 0 : 1] : flag.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

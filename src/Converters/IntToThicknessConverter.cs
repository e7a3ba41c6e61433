using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarleRo.Converters
{
    /// <summary>The cart badge's margin: room on the right for each digit of the count.</summary>
    public class IntToThicknessConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int count = value is int number ? number : 0;
            return new Thickness(0, 0, count > 0 ? 4 * count.ToString().Length : 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

using System;
using System.Globalization;
using Xamarin.Forms;

namespace GarleRo.Converters
{
    /// <summary>A count shows what it counts only when there is some.</summary>
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is int count && count > 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

using System;
using System.Globalization;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>The tick on a selected picture, the empty circle on another.</summary>
    public class SelectionBoolToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ImageSource.FromFile(value is bool selected && selected ? "selected.png" : "notselected.png");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Selection marks show only while the list selects several items.</summary>
    public class SelectionModeToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is Syncfusion.ListView.XForms.SelectionMode mode && mode == Syncfusion.ListView.XForms.SelectionMode.Multiple;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

// Stand-in for the Syncfusion.SfBarcode.XForms assembly (not served by any registry): the members the app calls.
// It holds the text to encode; the phone stand-in shows that text in place of drawing the symbol.
using Xamarin.Forms;

namespace Syncfusion.SfBarcode.XForms
{
    public enum BarcodeSymbolType { QRCode }

    public class QRBarcodeSettings : BindableObject
    {
        public float XDimension { get; set; }
    }

    public class SfBarcode : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SfBarcode), string.Empty);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get; set; }
        public bool ShowText { get; set; } = true;
        public BarcodeSymbolType Symbology { get; set; }
        public QRBarcodeSettings SymbologySettings { get; set; }
    }
}

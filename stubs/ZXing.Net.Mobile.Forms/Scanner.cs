// Stand-in for the ZXing.Net.Mobile.Forms assembly (not served by any registry): the camera view that scans
// codes. The device (the phone stand-in's `scan TEXT`) reports what the camera sees; ZXing.Net's Result
// carries it, as in the real scanner.
using Xamarin.Forms;
using ZXing;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public int DelayBetweenAnalyzingFrames { get; set; }
        public int DelayBetweenContinuousScans { get; set; }
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public delegate void ScanResultDelegate(Result result);

        public static readonly BindableProperty IsScanningProperty = BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public event ScanResultDelegate OnScanResult;

        public ZXing.Mobile.MobileBarcodeScanningOptions Options { get; set; } = new ZXing.Mobile.MobileBarcodeScanningOptions();

        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }

        /// <summary>Called by the device when the camera sees a code; ignored unless the view is scanning.</summary>
        public void RaiseScanResult(string text)
        {
            if (IsScanning)
                OnScanResult?.Invoke(new Result(text, null, null, BarcodeFormat.QR_CODE));
        }
    }

    public class ZXingDefaultOverlay : Grid
    {
        public string TopText { get; set; }
    }
}

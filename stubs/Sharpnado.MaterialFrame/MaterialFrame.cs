// Stand-in for the Sharpnado.MaterialFrame assembly (not served by any registry): a frame with a blurred,
// acrylic background.
using Xamarin.Forms;

namespace Sharpnado.MaterialFrame
{
    public class MaterialFrame : Frame
    {
        public enum Theme { AcrylicBlur }

        public enum BlurStyle { ExtraLight }

        public Theme MaterialTheme { get; set; }
        public BlurStyle MaterialBlurStyle { get; set; }
    }
}

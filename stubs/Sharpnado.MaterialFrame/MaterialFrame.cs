// Stand-in for the Sharpnado.MaterialFrame assembly (not served by any registry): a frame with a blurred,
// acrylic background.
using Xamarin.Forms;

namespace Sharpnado.MaterialFrame
{
    public class MaterialFrame : Frame
    {
        public enum Theme { Light, Dark, Acrylic, AcrylicBlur }

        public enum BlurStyle { Light, ExtraLight, Dark }

        public Theme MaterialTheme { get; set; }
        public BlurStyle MaterialBlurStyle { get; set; }
    }
}

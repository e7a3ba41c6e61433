// Stand-in for the ImageCircle.Forms.Plugin assembly (not served by any registry): an image drawn in a circle.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
    }
}

using Xamarin.Forms;

namespace GarleRo.Controls
{
    /// <summary>A card: a frame whose shadow the platform draws softer than Frame's.</summary>
    public class CustomShadowFrame : Frame
    {
    }
}

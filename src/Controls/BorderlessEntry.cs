using Xamarin.Forms;

namespace GarleRo.Controls
{
    /// <summary>An entry that the platform draws without its own underline; the page's SfBorder frames it.</summary>
    public class BorderlessEntry : Entry
    {
    }
}

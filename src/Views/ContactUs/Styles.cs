/*
 * Partial resource dictionary that loads its XAML-declared resources through the generated
 * InitializeComponent; Preserve keeps its members from linker removal.
 */
using GarleRo.Controls;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Buttons;

namespace GarleRo.Views.ContactUs
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class Styles : Xamarin.Forms.ResourceDictionary
    {
        public Styles()
        {
            // Without this call, none of the XAML-declared resources are added to this dictionary.
            InitializeComponent();
        }
    }
}

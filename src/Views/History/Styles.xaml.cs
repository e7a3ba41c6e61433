/*
 * A resource dictionary whose entries come from its compiled XAML markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace GarleRo.Views.History
{
    using Graphics = Syncfusion.XForms.Graphics;
    using Syncfusion.XForms.Buttons;
    using Syncfusion.XForms.ComboBox;

    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Styles : ResourceDictionary
    {
        public Styles()
        {
            // Adds the entries declared in the paired XAML markup to this dictionary.
            InitializeComponent();
        }
    }
}

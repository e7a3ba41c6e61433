// Stand-in for the Syncfusion.SfProgressBar.XForms assembly (not served by any registry): a row of steps, each
// with a status and a caption.
using Xamarin.Forms;

namespace Syncfusion.XForms.ProgressBar
{
    public enum StepStatus { NotStarted, InProgress, Completed }

    [ContentProperty(nameof(PrimaryFormattedText))]
    public class StepView : View
    {
        public StepStatus Status { get; set; }
        public FormattedString PrimaryFormattedText { get; set; }
    }

    [ContentProperty(nameof(Children))]
    public class SfStepProgressBar : StackLayout
    {
    }
}

/*
 * An attached Margin property that sets a view's real Margin. It swaps left and right when the
 * device's flow direction is right-to-left.
 */
using Xamarin.Forms;

namespace GarleRo.Helpers
{
    /// <summary>A margin given for left-to-right layout, mirrored when the device reads right to left.</summary>
    public static class RTLHelper
    {
        public static readonly BindableProperty MarginProperty = BindableProperty.CreateAttached("Margin", typeof(Thickness), typeof(RTLHelper), default(Thickness), propertyChanged: (bindable, oldValue, newValue) =>
        {
            // Example: (10, 0, 20, 0) becomes (20, 0, 10, 0) on a right-to-left device and stays
            // as it is otherwise. Top and bottom never change.
            var margin = (Thickness)newValue;
            ((View)bindable).Margin = Device.FlowDirection == FlowDirection.RightToLeft ? new Thickness(margin.Right, margin.Top, margin.Left, margin.Bottom) : margin;
        });

        public static Thickness GetMargin(BindableObject view) => (Thickness)view.GetValue(MarginProperty);

        public static void SetMargin(BindableObject view, Thickness value) => view.SetValue(MarginProperty, value);
    }
}

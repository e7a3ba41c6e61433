using Xamarin.Forms;

namespace GarleRo.Views.Transaction
{
    /// <summary>How the order is paid.</summary>
    public class PaymentView : ContentView
    {
        public PaymentView()
        {
            var options = new Picker { Title = "Payment" };
            options.SetBinding(Picker.ItemsSourceProperty, "PaymentOptions");
            options.SetBinding(Picker.SelectedItemProperty, "SelectedPayment");
            Content = new StackLayout { Padding = 16, Children = { new Label { Text = "PAYMENT" }, options } };
        }
    }
}

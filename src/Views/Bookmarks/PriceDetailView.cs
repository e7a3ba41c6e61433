/*
 * Builds a price box in code, bound to its binding context. It shows a bold total read from
 * TotalPrice and a button captioned with this view's ActionText. The button's command is the
 * binding-context property named by the constructor's path: PlaceOrderCommand, unless a subclass
 * passes another name.
 */
using Xamarin.Forms;

namespace GarleRo.Views.Bookmarks
{
    /// <summary>The order's total and the button that takes it a step on (ActionText).</summary>
    public class PriceDetailView : ContentView
    {
        public static readonly BindableProperty ActionTextProperty = BindableProperty.Create(nameof(ActionText), typeof(string), typeof(PriceDetailView));

        public PriceDetailView() : this("PlaceOrderCommand")
        {
        }

        protected PriceDetailView(string commandPath)
        {
            var total = new Label { FontSize = 16, FontAttributes = FontAttributes.Bold };
            // A TotalPrice of 12.5 shows as "Total amount: $12.50".
            total.SetBinding(Label.TextProperty, new Binding("TotalPrice", stringFormat: "Total amount: ${0:0.00}"));
            var action = new Button();
            action.SetBinding(Button.TextProperty, new Binding(nameof(ActionText), source: this));
            action.SetBinding(Button.CommandProperty, commandPath);
            Content = new StackLayout { Padding = 16, Children = { new Label { Text = "PRICE DETAILS" }, total, action } };
        }

        public string ActionText { get => (string)GetValue(ActionTextProperty); set => SetValue(ActionTextProperty, value); }
    }
}

/*
 * A behavior for SfComboBox with a bindable Command. It subscribes to SelectionChanged on attach
 * and unsubscribes on detach. On each selection change it runs the command with the newly chosen
 * value.
 */
using System.Windows.Input;
using Syncfusion.XForms.ComboBox;
using Xamarin.Forms;

namespace GarleRo.Behaviors
{
    /// <summary>Runs Command with the picked item whenever the combo box's selection changes.</summary>
    public class SfComboBoxDropDownBehavior : Behavior<SfComboBox>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfComboBoxDropDownBehavior));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(SfComboBox comboBox)
        {
            base.OnAttachedTo(comboBox);
            comboBox.SelectionChanged += ComboBox_SelectionChanged;
        }

        protected override void OnDetachingFrom(SfComboBox comboBox)
        {
            comboBox.SelectionChanged -= ComboBox_SelectionChanged;
            base.OnDetachingFrom(comboBox);
        }

        /// <summary>
        /// Nothing happens when no command is bound. CanExecute is not checked before Execute.
        /// </summary>
        void ComboBox_SelectionChanged(object sender, Syncfusion.XForms.ComboBox.SelectionChangedEventArgs e) => Command?.Execute(e.Value);
    }
}

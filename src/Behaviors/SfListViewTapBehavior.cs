/*
 * A behavior for SfListView with a bindable Command. It runs the command with the tapped item's
 * data. It copies the list's BindingContext onto itself when attached and whenever the list's
 * context changes.
 */
using System.Windows.Input;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace GarleRo.Behaviors
{
    /// <summary>Runs Command with the tapped item of the list.</summary>
    public class SfListViewTapBehavior : Behavior<SfListView>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SfListViewTapBehavior));

        /// <summary>
        /// Kept so the context-changed handler can read the current context of the list it belongs
        /// to.
        /// </summary>
        SfListView listView;

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(SfListView bindable)
        {
            base.OnAttachedTo(bindable);
            listView = bindable;
            // The command's binding reads the list's context.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += ListView_BindingContextChanged;
            bindable.ItemTapped += ListView_ItemTapped;
        }

        protected override void OnDetachingFrom(SfListView bindable)
        {
            bindable.BindingContextChanged -= ListView_BindingContextChanged;
            bindable.ItemTapped -= ListView_ItemTapped;
            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// Keeps the command binding working when the list is given a new context after the
        /// behavior is attached.
        /// </summary>
        void ListView_BindingContextChanged(object sender, System.EventArgs e) => BindingContext = listView.BindingContext;

        /// <summary>
        /// The command runs only when one is bound and CanExecute accepts the tapped item.
        /// </summary>
        void ListView_ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            if (Command != null && Command.CanExecute(e.ItemData))
                Command.Execute(e.ItemData);
        }
    }
}

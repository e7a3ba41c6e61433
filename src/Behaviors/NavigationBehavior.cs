/*
 * Attached properties that turn any View into a navigation link. Setting NavigationMode or
 * TargetPageType adds a tap recognizer. On each tap, it creates a TargetPageType page, passing the
 * parameter's Source to the constructor if it is not null. It then pushes the page onto the main
 * page's navigation stack, either normally or as a modal page.
 */
using System;
using GarleRo.Helpers;
using Xamarin.Forms;

namespace GarleRo.Behaviors
{
    public enum NavigationMode { Push, Modal }

    /// <summary>Makes a view open a page when tapped: TargetPageType, built with TargetPageParameter's Source.</summary>
    public static class NavigationBehavior
    {
        /// <summary>
        /// Both this property and TargetPageType call AddTap when they change. AddTap's guard keeps
        /// the second call from adding a second tap.
        /// </summary>
        public static readonly BindableProperty NavigationModeProperty = BindableProperty.CreateAttached("NavigationMode", typeof(NavigationMode), typeof(NavigationBehavior), NavigationMode.Push, propertyChanged: (bindable, oldValue, newValue) => AddTap((View)bindable));
        public static readonly BindableProperty TargetPageTypeProperty = BindableProperty.CreateAttached("TargetPageType", typeof(Type), typeof(NavigationBehavior), null, propertyChanged: (bindable, oldValue, newValue) => AddTap((View)bindable));
        /// <summary>
        /// Binds the parameter object's BindingContext to the view's BindingContext, so bindings on
        /// Source are resolved against the view's data.
        /// </summary>
        public static readonly BindableProperty TargetPageParameterProperty = BindableProperty.CreateAttached("TargetPageParameter", typeof(NavigationParameters), typeof(NavigationBehavior), null, propertyChanged: (bindable, oldValue, newValue) => ((BindableObject)newValue)?.SetBinding(BindableObject.BindingContextProperty, new Binding("BindingContext", source: bindable)));

        public static NavigationMode GetNavigationMode(BindableObject view) => (NavigationMode)view.GetValue(NavigationModeProperty);

        public static void SetNavigationMode(BindableObject view, NavigationMode value) => view.SetValue(NavigationModeProperty, value);

        [TypeConverter(typeof(TypeTypeConverter))]
        public static Type GetTargetPageType(BindableObject view) => (Type)view.GetValue(TargetPageTypeProperty);

        public static void SetTargetPageType(BindableObject view, Type value) => view.SetValue(TargetPageTypeProperty, value);

        public static NavigationParameters GetTargetPageParameter(BindableObject view) => (NavigationParameters)view.GetValue(TargetPageParameterProperty);

        public static void SetTargetPageParameter(BindableObject view, NavigationParameters value) => view.SetValue(TargetPageParameterProperty, value);

        /// <summary>
        /// Returns early if the view already has any gesture recognizer. That recognizer may be one
        /// added here or one added by other code; in both cases no tap is added.
        /// </summary>
        static void AddTap(View view)
        {
            if (view.GestureRecognizers.Count > 0)
                return;
            var tap = new TapGestureRecognizer();
            tap.Tapped += async (sender, e) =>
            {
                // The page type and parameter are read when the tap happens, not when the
                // recognizer is added, so later changes to them still take effect.
                var parameter = GetTargetPageParameter(view)?.Source;
                // A non-null Source needs a TargetPageType constructor that takes one argument of
                // a matching type. A null Source uses the parameterless constructor.
                var page = (Page)(parameter == null ? Activator.CreateInstance(GetTargetPageType(view)) : Activator.CreateInstance(GetTargetPageType(view), parameter));
                var navigation = Application.Current.MainPage.Navigation;
                if (GetNavigationMode(view) == NavigationMode.Modal)
                    await navigation.PushModalAsync(page);
                else
                    await navigation.PushAsync(page);
            };
            view.GestureRecognizers.Add(tap);
        }
    }
}

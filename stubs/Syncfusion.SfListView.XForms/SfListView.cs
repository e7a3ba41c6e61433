// Stand-in for the Syncfusion.SfListView.XForms assembly (not served by any registry): the members the app calls.
// Items are realized by the phone stand-in (stubs/Host), which plays the renderer and reports taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Syncfusion.DataSource;
using Xamarin.Forms;

namespace Syncfusion.DataSource
{
    public class GroupDescriptor
    {
        public string PropertyName { get; set; }
    }

    /// <summary>How the list arranges its items; GroupDescriptors group them by a property's value.</summary>
    public class DataSource
    {
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();
    }
}

namespace Syncfusion.ListView.XForms
{
    public enum TouchGesture { Tap }

    public class ItemHoldingEventArgs : EventArgs
    {
        public object ItemData { get; set; }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public IList<object> AddedItems { get; set; } = new List<object>();
        public IList<object> RemovedItems { get; set; } = new List<object>();
    }

    public abstract class LayoutBase
    {
    }

    public class GridLayout : LayoutBase
    {
        public int SpanCount { get; set; } = 2;
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData) => ItemData = itemData;

        public object ItemData { get; }
    }

    public enum SelectionMode { None, Single, SingleDeselect, Multiple }

    public enum AutoFitMode { None, Height }

    public enum Orientation { Vertical, Horizontal }

    public class SfListView : View
    {
        public static readonly BindableProperty RightSwipeTemplateProperty = BindableProperty.Create(nameof(RightSwipeTemplate), typeof(DataTemplate), typeof(SfListView));
        public static readonly BindableProperty AllowSwipingProperty = BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(SfListView), false);
        public static readonly BindableProperty SwipeOffsetProperty = BindableProperty.Create(nameof(SwipeOffset), typeof(double), typeof(SfListView), 0d);
        public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), 48d);
        public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);

        public DataTemplate RightSwipeTemplate { get => (DataTemplate)GetValue(RightSwipeTemplateProperty); set => SetValue(RightSwipeTemplateProperty, value); }
        public bool AllowSwiping { get => (bool)GetValue(AllowSwipingProperty); set => SetValue(AllowSwipingProperty, value); }
        public double SwipeOffset { get => (double)GetValue(SwipeOffsetProperty); set => SetValue(SwipeOffsetProperty, value); }
        public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }
        public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }

        public static readonly BindableProperty SelectionBackgroundColorProperty = BindableProperty.Create(nameof(SelectionBackgroundColor), typeof(Color), typeof(SfListView), Color.Default);
        public static readonly BindableProperty FocusBorderThicknessProperty = BindableProperty.Create(nameof(FocusBorderThickness), typeof(Thickness), typeof(SfListView), default(Thickness));
        public static readonly BindableProperty IsScrollBarVisibleProperty = BindableProperty.Create(nameof(IsScrollBarVisible), typeof(bool), typeof(SfListView), true);

        public Color SelectionBackgroundColor { get => (Color)GetValue(SelectionBackgroundColorProperty); set => SetValue(SelectionBackgroundColorProperty, value); }
        public Thickness FocusBorderThickness { get => (Thickness)GetValue(FocusBorderThicknessProperty); set => SetValue(FocusBorderThicknessProperty, value); }
        public bool IsScrollBarVisible { get => (bool)GetValue(IsScrollBarVisibleProperty); set => SetValue(IsScrollBarVisibleProperty, value); }
        public AutoFitMode AutoFitMode { get; set; }
        public Color FocusBorderColor { get; set; }
        public bool IsStickyHeader { get; set; }
        public Orientation Orientation { get; set; }
        public Thickness Padding { get; set; }

        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

        public static readonly BindableProperty SelectedItemsProperty = BindableProperty.Create(nameof(SelectedItems), typeof(ObservableCollection<object>), typeof(SfListView), null, BindingMode.TwoWay, defaultValueCreator: b => new ObservableCollection<object>());
        public static readonly BindableProperty GroupHeaderTemplateProperty = BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView));

        public ObservableCollection<object> SelectedItems { get => (ObservableCollection<object>)GetValue(SelectedItemsProperty); set => SetValue(SelectedItemsProperty, value); }
        public DataTemplate GroupHeaderTemplate { get => (DataTemplate)GetValue(GroupHeaderTemplateProperty); set => SetValue(GroupHeaderTemplateProperty, value); }
        public TouchGesture SelectionGesture { get; set; }
        public Thickness ItemSpacing { get; set; }
        public LayoutBase LayoutManager { get; set; }
        public Syncfusion.DataSource.DataSource DataSource { get; } = new Syncfusion.DataSource.DataSource();

        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<ItemHoldingEventArgs> ItemHolding;
        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        /// <summary>Called by the platform when the user taps an item: it becomes the selection, then ItemTapped is raised.</summary>
        public void RaiseItemTapped(object itemData)
        {
            // RaiseItemTapped is this stub's own entry point for the host; Syncfusion's SfListView
            // has no such public method and raises these events from its own renderer.
            var changed = new ItemSelectionChangedEventArgs();
            if (SelectionMode == SelectionMode.Multiple || SelectionMode == SelectionMode.SingleDeselect)
            {
                // A tap on a selected item deselects it; in single-deselect mode it replaces the selection.
                if (SelectedItems.Remove(itemData))
                    changed.RemovedItems.Add(itemData);
                else
                {
                    if (SelectionMode == SelectionMode.SingleDeselect)
                        foreach (var item in new List<object>(SelectedItems))
                        {
                            SelectedItems.Remove(item);
                            changed.RemovedItems.Add(item);
                        }
                    SelectedItems.Add(itemData);
                    changed.AddedItems.Add(itemData);
                }
            }
            else if (SelectionMode != SelectionMode.None)
            {
                // In single mode only SelectedItem changes and SelectedItems is left as it was,
                // whereas Syncfusion's list also keeps the selected item in SelectedItems.
                if (SelectedItem != null)
                    changed.RemovedItems.Add(SelectedItem);
                changed.AddedItems.Add(itemData);
            }
            // SelectedItem becomes the tapped item even when the tap has just removed it from
            // SelectedItems, so after a deselecting tap in single-deselect mode it still names
            // that item, where Syncfusion's list clears it.
            if (SelectionMode != SelectionMode.None)
                SelectedItem = itemData;
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(itemData));
            if (changed.AddedItems.Count + changed.RemovedItems.Count > 0)
                SelectionChanged?.Invoke(this, changed);
        }
    }
}

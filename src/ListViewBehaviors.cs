/*
 * Page behaviors that give a gallery page a SelectionViewModel and fill its SfListView with a
 * two-column grid of items. The GPS variant uses different items and groups them by CreatedDate.
 */
using System.Collections.ObjectModel;
using Syncfusion.DataSource;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>Fills a gallery page: its selection view model and the grid of the user's pictures.</summary>
    public class ListViewBehavior : Behavior<ContentPage>
    {
        protected override void OnAttachedTo(ContentPage page)
        {
            base.OnAttachedTo(page);
            // The page must hold an SfListView named listView.
            var listView = page.FindByName<SfListView>("listView");
            var viewModel = new SelectionViewModel { TitleInfo = "Gallery", Gallery = new ObservableCollection<object>(Items()) };
            page.BindingContext = viewModel;
            // The list shows the same collection the view model holds, so changes to Gallery
            // appear in the list.
            listView.ItemsSource = viewModel.Gallery;
            listView.LayoutManager = new GridLayout { SpanCount = 2 };
        }

        /// <summary>
        /// The hook that subclasses override to supply other items, while the rest of the setup
        /// stays the same.
        /// </summary>
        protected virtual System.Collections.Generic.IEnumerable<object> Items() => new ListViewGalleryInfoRepository().GetGalleryInfo();
    }

    /// <summary>The GPS order page's grid: the GPS products, grouped by kind.</summary>
    public class GPSListViewBehavior : ListViewBehavior
    {
        protected override void OnAttachedTo(ContentPage page)
        {
            base.OnAttachedTo(page);
            // Runs after the base has set ItemsSource, so the DataSource already holds the items
            // when grouping is added. Items are grouped by matching CreatedDate text.
            page.FindByName<SfListView>("listView").DataSource.GroupDescriptors.Add(new GroupDescriptor { PropertyName = nameof(GPSListViewGalleryInfo.CreatedDate) });
        }

        protected override System.Collections.Generic.IEnumerable<object> Items() => new GPSListViewGalleryInfoRepository().GetGalleryInfo();
    }
}

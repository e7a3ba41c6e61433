/*
 * Holds a fixed list of activity rows, a gallery of pictures and a selection. Changes to
 * SelectedItems set or clear the IsSelected flag of gallery items and refresh the header text and
 * visibility. DeleteCommand removes the selected items from Gallery, then clears the selection,
 * which runs the same handler.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>A list in which the user selects items: its header, the selection, and deleting what is selected.</summary>
    public class SelectionViewModel : BaseVM
    {
        string headerInfo = "";
        string titleInfo = "";
        bool isVisible;

        public SelectionViewModel()
        {
            // Builds seven rows that share one author and one thumbnail and differ only in their
            // titles.
            MusicInfo = new ObservableCollection<MusicInfo>(new[] { "Swimming", "Diving", "Water Aerobics", "Swim Team", "Live Music", "Family Events", "Food and Drinks" }
                .Select(name => new MusicInfo { SongTitle = name, SongAuthor = "Splash", SongThumbnail = "splash-profile.png" }));
            // OldItems is null on an add and NewItems is null on a removal, so each side falls
            // back to an empty sequence. OfType skips any item that is not a ListViewGalleryInfo.
            SelectedItems.CollectionChanged += (sender, e) =>
            {
                foreach (var item in e.OldItems?.OfType<ListViewGalleryInfo>() ?? Enumerable.Empty<ListViewGalleryInfo>())
                    item.IsSelected = false;
                foreach (var item in e.NewItems?.OfType<ListViewGalleryInfo>() ?? Enumerable.Empty<ListViewGalleryInfo>())
                    item.IsSelected = true;
                UpdateHeader();
            };
            DeleteCommand = new Command(() =>
            {
                // Removes each selected item from Gallery; ObservableCollection.Remove returns
                // false and changes nothing for an item Gallery does not hold.
                foreach (var item in SelectedItems.ToList())
                    Gallery.Remove(item);
                // Clear raises a Reset with no OldItems, so here the handler only refreshes the
                // header: the text becomes empty and IsVisible false.
                SelectedItems.Clear();
            });
        }

        public ObservableCollection<MusicInfo> MusicInfo { get; }

        /// <summary>The pictures of a gallery page.</summary>
        public ObservableCollection<object> Gallery { get; set; } = new ObservableCollection<object>();

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public string HeaderInfo { get => headerInfo; set => SetProperty(ref headerInfo, value); }
        public string TitleInfo { get => titleInfo; set => SetProperty(ref titleInfo, value); }
        public bool IsVisible { get => isVisible; set => SetProperty(ref isVisible, value); }

        /// <summary>
        /// The string converts implicitly to an ImageSource, and each read builds a new one.
        /// </summary>
        public ImageSource SelectionEdit => "selectionedit.png";
        public ImageSource SelectionCancel => "selectioncancel.png";
        public ImageSource Delete => "delete.png";

        public ICommand DeleteCommand { get; }

        void UpdateHeader()
        {
            IsVisible = SelectedItems.Count > 0;
            // Three selected items give "3 Selected" with IsVisible true; none give an empty
            // string with IsVisible false.
            HeaderInfo = SelectedItems.Count > 0 ? SelectedItems.Count + " Selected" : "";
        }
    }
}

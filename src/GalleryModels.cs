using Xamarin.Forms;

namespace GarleRo
{
    /// <summary>A picture of the gallery, which the user can select.</summary>
    public class ListViewGalleryInfo : BaseVM
    {
        bool isSelected;

        public ImageSource Image { get; set; }
        public string ImageTitle { get; set; }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }
    }

    /// <summary>A GPS product of the order page, grouped by CreatedDate.</summary>
    public class GPSListViewGalleryInfo : ListViewGalleryInfo
    {
        public string CreatedDate { get; set; }
    }

    public class HomePageMenu
    {
        public string Caption1 { get; set; }
        public string Caption2 { get; set; }
        public string Caption3 { get; set; }
        public string Caption4 { get; set; }
    }

    /// <summary>One choice of the sign-up wizard's list, which the user can select.</summary>
    public class MusicInfo : BaseVM
    {
        bool isSelected;

        public string SongThumbnail { get; set; }
        public string SongTitle { get; set; }
        public string SongAuthor { get; set; }
        public string SongSize { get; set; }

        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }
    }

    /// <summary>A picture of the device's photo library.</summary>
    public class MediaAssest
    {
        public string PreviewPath { get; set; }
        public bool IsSelectable { get; set; }
    }

    /// <summary>The device's photo library: the stream of the picture the user picks.</summary>
    public interface IPhotoPickerService
    {
        System.Threading.Tasks.Task<System.IO.Stream> GetImageStreamAsync();
    }

    /// <summary>Sign-in with a social network; the platform hands in its implementation.</summary>
    public interface IOAuth2Service
    {
    }
}

// Stand-in for the Plugin.Media assembly (Xam.Plugin.Media, not served by any registry): the device's camera and
// photo gallery. The phone stand-in hands it the next photo (its `photo FILE` command); with none, there is
// no camera and a pick is cancelled.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, MaxWidthHeight }

    public enum CameraDevice { Rear }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class StoreCameraMediaOptions : PickMediaOptions
    {
        public bool SaveToAlbum { get; set; }
        public int CompressionQuality { get; set; }
        public int CustomPhotoSize { get; set; }
        public int MaxWidthHeight { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) => Path = path;

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public void Dispose()
        {
        }
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new DeviceMedia();

        /// <summary>Set by the device: the file the camera or gallery gives next, or null for none.</summary>
        public static string NextPhoto { get; set; }

        class DeviceMedia : IMedia
        {
            public bool IsCameraAvailable => NextPhoto != null;

            public bool IsTakePhotoSupported => true;

            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => PickPhotoAsync(options);

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
            {
                string path = NextPhoto;
                NextPhoto = null;
                return Task.FromResult(path == null ? null : new MediaFile(path));
            }
        }
    }
}

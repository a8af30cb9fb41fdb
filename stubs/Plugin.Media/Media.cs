// Stand-in for Plugin.Media (not served here): the device's camera and photo/video gallery.
// The phone stand-in plays the user: it sets Device to hand back the path of a file it was given,
// or null when the user cancels. With no device set, every pick or capture is cancelled.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        /// <summary>
        /// The device: asked with the kind of file ("photo" or "video") and whether the camera
        /// takes it; answers a file path, or null when the user cancels.
        /// </summary>
        public Func<string, bool, Task<string>> Device { get; set; }

        public bool IsCameraAvailable => Device != null;
        public bool IsTakePhotoSupported => Device != null;
        public bool IsPickPhotoSupported => Device != null;
        public bool IsTakeVideoSupported => Device != null;
        public bool IsPickVideoSupported => Device != null;

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null) => Ask("photo", false);
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Ask("photo", true);
        public Task<MediaFile> PickVideoAsync() => Ask("video", false);
        public Task<MediaFile> TakeVideoAsync(StoreVideoOptions options) => Ask("video", true);

        async Task<MediaFile> Ask(string kind, bool camera)
        {
            string path = Device == null ? null : await Device(kind, camera);
            return path == null ? null : new MediaFile(path);
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream() => File.OpenRead(Path);

        public Stream GetStreamWithImageRotatedForExternalStorage() => GetStream();

        public void Dispose()
        {
        }
    }

    public class PickMediaOptions
    {
    }

    public class StoreCameraMediaOptions
    {
        public string Name { get; set; }
        public bool SaveMetaData { get; set; }
    }

    public class StoreVideoOptions : StoreCameraMediaOptions
    {
    }
}

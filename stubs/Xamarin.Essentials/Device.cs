// Stand-in for Xamarin.Essentials (device info, permissions, media picker, browser, version
// tracking) on the phone stand-in (stubs/PhoneHost), which plays the phone platform for the app's
// shared code. Only the members the app calls; each answers as a physical Android phone does.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// What the phone stand-in tells this stand-in: the installed app's version, the photo the user
    /// picks in the gallery (null = cancelled) and where an opened browser page goes.
    /// </summary>
    public static class PhoneStandIn
    {
        public static string AppVersion = "1.0";
        public static Func<Task<string>> PickPhoto = () => Task.FromResult<string>(null);
        public static Action<string> OpenBrowser = url => Console.WriteLine("[browser] " + url);
    }

    public static class DeviceInfo
    {
        /// <summary>
        /// These are fixed answers in this stub: always a physical Android phone, whereas
        /// Xamarin.Essentials reports the device the app really runs on.
        /// </summary>
        public static DevicePlatform Platform => DevicePlatform.Android;
        public static DeviceIdiom Idiom => DeviceIdiom.Phone;
        public static DeviceType DeviceType => DeviceType.Physical;
    }

    public enum DeviceType
    {
        Unknown = 0,
        Physical = 1,
        Virtual = 2
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string devicePlatform;

        DevicePlatform(string devicePlatform) => this.devicePlatform = devicePlatform;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => devicePlatform == other.devicePlatform;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => devicePlatform?.GetHashCode() ?? 0;
        public override string ToString() => devicePlatform ?? string.Empty;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string deviceIdiom;

        DeviceIdiom(string deviceIdiom) => this.deviceIdiom = deviceIdiom;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
        public static DeviceIdiom Tablet { get; } = new DeviceIdiom("Tablet");

        public bool Equals(DeviceIdiom other) => deviceIdiom == other.deviceIdiom;
        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);
        public override int GetHashCode() => deviceIdiom?.GetHashCode() ?? 0;
        public override string ToString() => deviceIdiom ?? string.Empty;
        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);
        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    /// <summary>
    /// The phone has granted the app every permission it asks for.
    /// </summary>
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().ShouldShowRationale();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();
            public abstract Task<PermissionStatus> RequestAsync();
            public abstract bool ShouldShowRationale();
        }

        public class BasePlatformPermission : BasePermission
        {
            /// <summary>
            /// Each check and request answers Granted at once and never asks for a rationale,
            /// whereas Xamarin.Essentials asks the operating system and may prompt the user.
            /// </summary>
            public override Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);
            public override Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);
            public override bool ShouldShowRationale() => false;
        }

        public class Camera : BasePlatformPermission { }

        public class Photos : BasePlatformPermission { }

        public class Microphone : BasePlatformPermission { }
    }

    public static class MediaPicker
    {
        /// <summary>
        /// The gallery: the file the user picks (PhoneStandIn.PickPhoto), or null when cancelled.
        /// </summary>
        public static async Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null)
        {
            // The options, Title included, are ignored in this stub; the path comes from
            // PhoneStandIn.PickPhoto rather than a gallery the user browses.
            var path = await PhoneStandIn.PickPhoto();
            return path == null ? null : new FileResult(path);
        }
    }

    public class MediaPickerOptions
    {
        public string Title { get; set; }
    }

    public abstract class FileBase
    {
        protected FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath) { }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            // Nothing is launched in this stub: the address goes to PhoneStandIn.OpenBrowser,
            // which by default prints it, where Xamarin.Essentials opens the system browser.
            PhoneStandIn.OpenBrowser(uri);
            return Task.CompletedTask;
        }
    }

    public static class VersionTracking
    {
        /// <summary>
        /// This stub gives a settable field, "1.0" by default, instead of the installed package's
        /// version.
        /// </summary>
        public static string CurrentVersion => PhoneStandIn.AppVersion;
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException() { }
        public FeatureNotSupportedException(string message) : base(message) { }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }
}

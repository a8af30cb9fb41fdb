// Phone stand-in (plays the phone platform for the app's shared code): what Xamarin.Forms asks of a
// platform (what Forms.Init sets up on a phone): platform services, timers, screen, system styles,
// and Application.Properties kept in the phone's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    sealed class HostPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly MainLoop loop;
        readonly FolderStore store;
        readonly HashSet<Timer> timers = new HashSet<Timer>();

        public HostPlatformServices(MainLoop loop, FolderStore store)
        {
            this.loop = loop;
            this.store = store;
        }

        public bool IsInvokeRequired => !loop.IsMainThread;

        /// <summary>
        /// Always light here, whereas on a phone this follows the system's dark or light setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => loop.Post(action);

        public Ticker CreateTicker() => new HostTicker(loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Android's text sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => store;

        /// <summary>
        /// Only prints the link; a phone platform would open it in the browser.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("[browser] " + uri);

        /// <summary>
        /// Only prints; the app keeps running, where a phone platform would close it.
        /// </summary>
        public void QuitApplication() => Console.WriteLine("[platform] the app asked to quit");

        /// <summary>
        /// A rough measure: text is 0.55 of its font size wide per character and 1.3 high.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            var text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as InputView)?.Text;
            var fontSize = (view as Label)?.FontSize ?? (view as Button)?.FontSize ?? 14;
            if (text == null)
                return new SizeRequest(new Size(40, 40));
            var width = Math.Min(widthConstraint, Math.Max(1, text.Length) * fontSize * 0.55);
            var lines = Math.Ceiling(text.Length * fontSize * 0.55 / Math.Max(1, width));
            return new SizeRequest(new Size(width, lines * fontSize * 1.3));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => loop.Post(() =>
            {
                if (timers.Contains(timer) && !callback())
                {
                    timers.Remove(timer);
                    timer.Dispose();
                }
            }), null, Timeout.Infinite, Timeout.Infinite);
            timers.Add(timer);
            timer.Change(interval, interval);
        }
    }

    /// <summary>
    /// Animation frames every 16 ms while an animation runs.
    /// </summary>
    sealed class HostTicker : Ticker
    {
        readonly MainLoop loop;
        Timer timer;

        public HostTicker(MainLoop loop) => this.loop = loop;

        protected override void EnableTimer() =>
            timer = new Timer(_ => loop.Post(() => SendSignals(16), background: true), null, 16, 16);

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    sealed class HostDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
    {
        /// <summary>
        /// A fixed 1080x1920 screen at 3 pixels a unit (1080 / 3 = 360 units wide, 1920 / 3 = 640
        /// high). A real device reports its own display metrics instead.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    /// <summary>
    /// The system text styles (Device.Styles) with Android's sizes.
    /// </summary>
    sealed class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var styles = new ResourceDictionary();
            foreach (var (key, size) in new[] { (Device.Styles.TitleStyleKey, 24.0), (Device.Styles.SubtitleStyleKey, 16.0), (Device.Styles.BodyStyleKey, 16.0),
                (Device.Styles.CaptionStyleKey, 12.0), (Device.Styles.ListItemTextStyleKey, 16.0), (Device.Styles.ListItemDetailTextStyleKey, 14.0) })
                styles[key] = new Style(typeof(Label)) { Setters = { new Setter { Property = Label.FontSizeProperty, Value = size } } };
            return styles;
        }
    }

    /// <summary>
    /// Application.Properties in PropertyStore.forms, written as the phone platforms write it. It
    /// completes at once: the Properties getter blocks on it on the UI thread.
    /// </summary>
    sealed class HostDeserializer : IDeserializer
    {
        const string PropertyStoreFile = "PropertyStore.forms";
        readonly FolderStore store;

        public HostDeserializer(FolderStore store) => this.store = store;

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            var path = store.FullPath(PropertyStoreFile);
            if (!File.Exists(path) || new FileInfo(path).Length == 0)
                return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>());
            using (var stream = File.OpenRead(path))
                return Task.FromResult<IDictionary<string, object>>((Dictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = File.Create(store.FullPath(PropertyStoreFile)))
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// The app's isolated storage: a folder.
    /// </summary>
    sealed class FolderStore : IIsolatedStorageFile
    {
        readonly string root;

        public FolderStore(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        public string FullPath(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(FullPath(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(FullPath(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(FullPath(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(FullPath(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(new FileStream(FullPath(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(FullPath(path), mode, access, share));
    }
}

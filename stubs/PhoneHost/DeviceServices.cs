// Phone stand-in (plays the phone platform for the app's shared code): the device services the app
// asks DependencyService for, as the phone platform registers them (see ESSMobile.Droid).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ESSMobile.Helpers;
using ESSMobile.Interfaces;

namespace PhoneHost
{
    /// <summary>
    /// An answer the user gives on the phone (the code the camera reads, the photo picked): given
    /// before the app asks, it is kept for the next ask; else the ask waits for it.
    /// </summary>
    public sealed class UserAnswer
    {
        readonly Queue<string> given = new Queue<string>();
        TaskCompletionSource<string> waiting;

        public bool IsWaiting => waiting != null;

        public Task<string> Next(string prompt)
        {
            if (given.Count > 0)
                return Task.FromResult(given.Dequeue());
            Console.WriteLine(prompt);
            waiting = new TaskCompletionSource<string>();
            return waiting.Task;
        }

        public void Give(string answer)
        {
            var asked = waiting;
            waiting = null;
            if (asked != null)
                asked.SetResult(answer);
            else
                given.Enqueue(answer);
        }
    }

    /// <summary>
    /// Break reminders: kept in a list (the `notifications` command prints them) as the phone keeps
    /// its alarms, one per notification ID.
    /// </summary>
    public class NotificationHelper : INotificationHelper
    {
        const int type = 1;

        public int BadgeCount { get; private set; }

        public List<(int NotificationID, string Title, string Message, DateTime TimeToSend)> Alarms { get; } = new List<(int, string, string, DateTime)>();

        public string CreateNotification(string title, string message, DateTime timeToSend, int notificationID)
        {
            Alarms.RemoveAll(alarm => alarm.NotificationID == notificationID);
            Alarms.Add((notificationID, title, message, timeToSend));
            return Guid.NewGuid().ToString();
        }

        public string GetDeviceID() => "phone-stand-in-device";

        public int GetDeviceType() => type;

        /// <summary>
        /// Clears IDs 1 and 2, as the Android helper does.
        /// </summary>
        public void CancelAlarms() => Alarms.RemoveAll(alarm => alarm.NotificationID == 1 || alarm.NotificationID == 2);

        public void SetBadgeCount(int badgeCount) => BadgeCount = badgeCount;
    }

    /// <summary>
    /// The phone's files: saved documents in the device folder, discussion board media in its
    /// DiscussionBoard folder, bundled assets in the assets folder.
    /// </summary>
    public class FileHelper : IFileHelper
    {
        readonly string folder;
        readonly string bundlePath;

        public FileHelper(string folder, string bundlePath)
        {
            this.folder = Path.GetFullPath(folder);
            this.bundlePath = Path.GetFullPath(bundlePath);
        }

        /// <summary>
        /// Where the files the app saves land (ESS_DEVICE_FILES).
        /// </summary>
        public string Folder => folder;

        string BoardFolder => Path.Combine(folder, "DiscussionBoard");

        public void DeleteDiscussionBoardImages()
        {
            if (Directory.Exists(BoardFolder))
                foreach (var file in Directory.GetFiles(BoardFolder))
                    File.Delete(file);
        }

        public Func<Stream> GetFile(string filePath) => () => File.OpenRead(filePath.StartsWith("file://") ? new Uri(filePath).LocalPath : Path.Combine(folder, filePath));

        public string GetBundlePath() => bundlePath;

        public string SaveFileToDevice(string filePath, string fileName)
        {
            Directory.CreateDirectory(BoardFolder);
            var path = Path.Combine(BoardFolder, fileName);
            File.Copy(filePath, path, true);
            return path;
        }

        public async Task SaveFile(Stream memoryStream, string fileName)
        {
            Directory.CreateDirectory(folder);
            using (var file = File.Create(Path.Combine(folder, fileName)))
                await memoryStream.CopyToAsync(file);
            Console.WriteLine("[files] saved " + fileName);
        }
    }

    /// <summary>
    /// The fingerprint reader: present and enrolled after `fingerprint on`. A read waits for
    /// `touch ok`; a `touch fail` is not reported and the read goes on, as on Android.
    /// </summary>
    public class FingerprintHelper : IFingerprintHelper
    {
        Action pendingRead;

        public bool ReaderOn { get; set; }

        public bool HasFingerprintReader() => ReaderOn;

        public bool HasScreenLock() => true;

        public bool HasEnrolledFingerprints() => ReaderOn;

        public bool UserAcceptedFingerprintPermission() => true;

        public void ReadFingerprint(Action callback)
        {
            pendingRead = callback;
            Console.WriteLine("[fingerprint] touch the reader: `touch ok` or `touch fail`");
        }

        public void CancelFingerprintPrompt() => pendingRead = null;

        public void Touch(bool recognized)
        {
            var read = pendingRead;
            if (read == null)
                throw new PhoneException("no fingerprint read in progress");
            if (!recognized)
            {
                Console.WriteLine("[fingerprint] not recognized");
                return;
            }
            pendingRead = null;
            read();
        }
    }

    /// <summary>
    /// The camera: the code text the user types with `scan` (null when the user backs out).
    /// </summary>
    public class QRCodeScanner : IQRCodeScanner
    {
        readonly UserAnswer camera;

        public QRCodeScanner(UserAnswer camera) => this.camera = camera;

        public Task<string> ScanAsync() => camera.Next("[camera] scanning: `scan <code text>`, or `scan` to back out");
    }

    /// <summary>
    /// Bundled assets from the assets folder; one not bundled here is answered with a bare page.
    /// </summary>
    public class AssetHelper : IAssetHelper
    {
        const string BarePage = "<html><body><div id=\"video1\"></div><script>SCRIPT_PLACEHOLDER</script></body></html>";
        readonly string folder;

        public AssetHelper(string folder) => this.folder = folder;

        public Task<string> ReadAssetAsync(string asset)
        {
            var path = Path.Combine(folder, asset);
            return Task.FromResult(File.Exists(path) ? File.ReadAllText(path) : BarePage);
        }
    }

    /// <summary>
    /// Answers as a simulator, so the app registers with no outside push service.
    /// </summary>
    public class IOsHelper : IIOsHelper
    {
        public bool IsSimulator() => true;
    }
}

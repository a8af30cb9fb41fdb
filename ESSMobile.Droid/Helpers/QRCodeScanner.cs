/*
 * Opens the ZXing camera scanner with default options and fixed prompt texts, waits for one scan,
 * and returns the decoded text, or null when the scanner gives no result.
 */
using System;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Runtime;
using Android.Widget;
using ESSMobile.Interfaces;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using Android.Util;
using Android.Content;
using Android.App;
using ZXing.Mobile;
using ZXing;
using Java.IO;

namespace ESSMobile.Droid.Helpers
{
    public class QRCodeScanner:IQRCodeScanner
    {
        public async Task<string> ScanAsync()
        {
            MobileBarcodeScanningOptions options = new MobileBarcodeScanningOptions();
            var scanner = new MobileBarcodeScanner();
            scanner.TopText = "Scan the QR Code";
            scanner.BottomText = "Please Wait";
            var result = await scanner.Scan(options);
            // A null result becomes a null return, not an exception, so callers must check for it.
            if (result != null)
                return result.Text;
            return null;
        }
    }
}

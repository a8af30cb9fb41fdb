/*
 * Runs a caller-supplied action after a successful fingerprint scan, but only once the cipher
 * bound to the scan's crypto object finishes a DoFinal over a fixed byte array. If the cipher
 * throws a padding or block-size error, the error is logged and the action does not run. Error,
 * failed-match and help events are received and ignored.
 */
using System;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Views;
using Javax.Crypto;
using Javax.Security.Auth;

namespace ESSMobile.Droid.Helpers
{
    class FingerprintAuthCallback : AndroidX.Core.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationCallback
    {
        private static readonly string TAG = "X: SimpleAuthCallbacks";
        /// <summary>
        /// Input for the cipher's DoFinal; the output is thrown away, so only whether the call
        /// succeeds matters.
        /// </summary>
        private static readonly byte[] SECRET_BYTES = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };

        private readonly Action callback;

        public FingerprintAuthCallback(Action callback)
        {
            this.callback = callback;
        }

        public override void OnAuthenticationSucceeded(AndroidX.Core.Hardware.Fingerprint.FingerprintManagerCompat.AuthenticationResult result)
        {
            // If no cipher is attached, the success is ignored and the callback never runs.
            if (result.CryptoObject.Cipher != null)
            {
                try
                {
                    result.CryptoObject.Cipher.DoFinal(SECRET_BYTES);
                    callback();
                }
                catch (Javax.Crypto.BadPaddingException e)
                {
                    Android.Util.Log.Error(TAG, "Failed to encrypt the data with the generated key." + e);
                }
                catch (Javax.Crypto.IllegalBlockSizeException e)
                {
                    Android.Util.Log.Error(TAG, "Failed to encrypt the data with the generated key." + e);
                }
            }
        }

        /// <summary>
        /// Left empty, so errors, failed matches and help hints produce no callback and no log
        /// entry.
        /// </summary>
        public override void OnAuthenticationError(int errMsgId, Java.Lang.ICharSequence errString)
        {

        }

        public override void OnAuthenticationFailed()
        {

        }

        public override void OnAuthenticationHelp(int helpMsgId, Java.Lang.ICharSequence helpString)
        {

        }
    }    
}

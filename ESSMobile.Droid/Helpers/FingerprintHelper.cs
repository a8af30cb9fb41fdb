/*
 * Answers whether the device can use fingerprint login and starts or cancels a scan. The checks
 * cover hardware present, fingerprints enrolled, a secure lock screen and the permission being
 * granted. ReadFingerprint builds a crypto object, stores a new cancellation signal in a field,
 * and passes the fingerprint manager a FingerprintAuthCallback that wraps the caller's action.
 * CancelFingerprintPrompt cancels through that stored signal, so it must come after a
 * ReadFingerprint call. Each new scan replaces the signal, so only the latest scan can be
 * cancelled.
 */
using System;
using Android.Content;
using AndroidX.Core.App;
using ESSMobile.Interfaces;
using AndroidX.Core.Content;
using AndroidX.Core.Hardware.Fingerprint;
using Android.Content.PM;
using Android.App;
using Java.Security;
using Javax.Crypto;
using AndroidX.Core.OS;

namespace ESSMobile.Droid.Helpers
{
    public class FingerprintHelper : IFingerprintHelper
    {
        private readonly Context context;
        /// <summary>
        /// Null until ReadFingerprint first runs; each scan overwrites it.
        /// </summary>
        private CancellationSignal cancellationSignal;
        public FingerprintHelper(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// Without a given context, the application context is used.
        /// </summary>
        public FingerprintHelper()
        {
            this.context = Android.App.Application.Context;
        }
        public bool HasEnrolledFingerprints()
        {
            if (FingerprintManagerCompat.From(context).HasEnrolledFingerprints)
                return true;
            return false;
        }

        public bool HasFingerprintReader()
        {
            if (FingerprintManagerCompat.From(context).IsHardwareDetected)
                return true;
            return false;
        }

        public bool HasScreenLock()
        {
            var keyguardManager = (KeyguardManager)context.GetSystemService(Android.Content.Context.KeyguardService);

            if (keyguardManager.IsKeyguardSecure)
                return true;
            return false;
        }

        public bool UserAcceptedFingerprintPermission()
        {
            if (ContextCompat.CheckSelfPermission(context, Android.Manifest.Permission.UseFingerprint) == Permission.Granted)
                return true;
            return false;
        }

        public void ReadFingerprint(Action callback)
        {
            var cryptoObjectHelper = new CryptoObjectHelper();

            // The cancellation signal allows you to cancel listening for fingerprints prematurely
            cancellationSignal = new CancellationSignal();

            // Since we aren't using a fragment we pass null as the handler 
            FingerprintManagerCompat manager = FingerprintManagerCompat.From(context);

            // The callback holds the handlers for the various outcomes of the fingerprint scan
            FingerprintManagerCompat.AuthenticationCallback fingerPrintAuthCallback = new FingerprintAuthCallback(callback);
            // The crypto object built here is where FingerprintAuthCallback later finds the cipher
            // it must run before calling back; the flags argument is 0.
            manager.Authenticate(cryptoObjectHelper.BuildCryptoObject(), 0, cancellationSignal,
                fingerPrintAuthCallback, null);
        }

        public void CancelFingerprintPrompt()
        {
            // Requires an earlier ReadFingerprint call, because the signal is null before that.
            cancellationSignal.Cancel();
        }
    }
}

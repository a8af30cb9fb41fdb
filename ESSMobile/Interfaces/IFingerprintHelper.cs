/*
 * Checks fingerprint hardware, screen lock, enrolled prints and permission, then reads a
 * fingerprint or cancels the prompt.
 */
using System;

namespace ESSMobile.Interfaces
{
    public interface IFingerprintHelper
    {
        bool HasFingerprintReader();

        bool HasScreenLock();

        bool HasEnrolledFingerprints();

        bool UserAcceptedFingerprintPermission();

        /// <summary>
        /// The callback is an Action with no arguments, so no result value is passed to it.
        /// </summary>
        void ReadFingerprint(Action callback);

        void CancelFingerprintPrompt();
    }
}

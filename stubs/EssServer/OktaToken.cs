// Stand-in for the company's ESS server: its check of the access tokens the Okta stand-in issues.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace EssServer
{
    /// <summary>
    /// A token is "{userName}|{expiryTicks}|{signature}": expiryTicks is the UTC DateTime.Ticks
    /// (decimal) from which the token is refused; signature is the hex HMAC-SHA256 of the UTF-8 text
    /// "{userName}|{expiryTicks}", keyed with the UTF-8 bytes of the shared secret (the data file's
    /// okta.secret, or ESS_OKTA_SECRET).
    /// </summary>
    public static class OktaToken
    {
        /// <summary>
        /// The user name the token was issued to, or null when it is malformed, forged or expired.
        /// </summary>
        public static string Verify(string token, string secret, DateTime utcNow)
        {
            if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(secret))
                return null;

            int signatureStart = token.LastIndexOf('|');
            int expiryStart = signatureStart > 0 ? token.LastIndexOf('|', signatureStart - 1) : -1;
            if (expiryStart <= 0)
                return null;

            string payload = token.Substring(0, signatureStart);
            if (!long.TryParse(token.Substring(expiryStart + 1, signatureStart - expiryStart - 1), NumberStyles.None, CultureInfo.InvariantCulture, out long expiryTicks) || expiryTicks <= utcNow.Ticks)
                return null;

            byte[] signature;
            try
            {
                signature = Convert.FromHexString(token.Substring(signatureStart + 1));
            }
            catch (FormatException)
            {
                return null;
            }

            byte[] expected = HMACSHA256.HashData(Encoding.UTF8.GetBytes(secret), Encoding.UTF8.GetBytes(payload));

            return CryptographicOperations.FixedTimeEquals(expected, signature) ? token.Substring(0, expiryStart) : null;
        }
    }
}

// Stand-in for Okta.Xamarin (not served here): the outside Okta sign-in service. The sign-in
// page is played by the phone stand-in through SignInPage, which answers the user name the person
// signed in with (null when cancelled). The access token handed back is "user|expiryTicks|hex signature",
// signed with HMAC-SHA256 under the secret in ESS_OKTA_SECRET, which the server stand-in shares
// to verify it.
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Okta.Xamarin
{
    public enum TokenKind
    {
        AccessToken,
        IdToken,
        RefreshToken
    }

    public class OktaContext
    {
        public static OktaContext Current { get; set; } = new OktaContext();

        public Func<Task<string>> SignInPage { get; set; }

        string accessToken;

        public async Task SignInAsync(object config)
        {
            string user = SignInPage == null ? null : await SignInPage();
            accessToken = user == null ? null : Sign(user, DateTime.UtcNow.AddHours(1));
        }

        public Task SignOutAsync(object config)
        {
            accessToken = null;
            return Task.CompletedTask;
        }

        public string GetToken(TokenKind kind) => kind == TokenKind.AccessToken ? accessToken : null;

        static string Sign(string user, DateTime expiry)
        {
            string payload = user + "|" + expiry.Ticks;
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(Environment.GetEnvironmentVariable("ESS_OKTA_SECRET") ?? "")))
            {
                return payload + "|" + BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(payload))).Replace("-", "");
            }
        }
    }
}

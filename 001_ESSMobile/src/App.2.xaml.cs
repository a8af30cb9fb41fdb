using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ESSMobile.WebServices;
using ESSMobile.Services;
using System;
namespace ESSMobile
{
    public partial class App : Application
    {
        /// <summary>
        /// Stays null until assigned elsewhere, so check it before signing in.
        /// </summary>
        public static Microsoft.Identity.Client.IPublicClientApplication PCA = null;
        /// <summary>
        /// Public, mutable array; any change alters the permission every request asks for.
        /// </summary>
        public static String[] Scopes = { "User.Read" };
    }
}

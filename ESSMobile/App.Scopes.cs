/*
 * Holds the permission scope list, containing only User.Read, as a static array on the partial App
 * class.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
namespace ESSMobile
{
    public partial class App : Application
    {
        public static String[] Scopes = { "User.Read" };
    }
}

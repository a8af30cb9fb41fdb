using System;
using System.Globalization;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Xamarin.Forms;

namespace PhoneHost
{
    /// <summary>
    /// The phone's location.
    /// </summary>
    public partial class Phone
    {
        /// <summary>
        /// "location <latitude> <longitude>" sets where the phone is; "location off": no fix.
        /// </summary>
        void SetLocation(string text)
        {
            var parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            CrossGeolocator.Current.DevicePosition = text == "off" ? null
                : new Position(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }
}

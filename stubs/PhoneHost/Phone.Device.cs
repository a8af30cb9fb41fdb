using System;
using System.Globalization;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Xamarin.Forms;

namespace PhoneHost
{
    /// <summary>
    /// The phone's date dialog (a date picker the app focuses, shown or not) and its location.
    /// </summary>
    public partial class Phone
    {
        DatePicker dateDialog;

        void OpenDateDialog(object sender, VisualElement.FocusRequestArgs e)
        {
            if (!e.Focus)
                return;
            dateDialog = (DatePicker)sender;
            e.Result = true;
            Console.WriteLine($"[date dialog] {dateDialog.Date:yyyy-MM-dd}: `pick date <yyyy-MM-dd>`");
        }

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

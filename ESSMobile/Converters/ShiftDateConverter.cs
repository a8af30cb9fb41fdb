using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// A shift's business date as the current culture's short date, as the shift exchange lists
    /// show it.
    /// </summary>
    public class ShiftDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("d");
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

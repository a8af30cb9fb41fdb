using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// True when the value is set: not null, and for a string not empty, so a line given "" or
    /// null is hidden alike.
    /// </summary>
    public class NotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                return !string.IsNullOrEmpty((string)value);
            }

            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

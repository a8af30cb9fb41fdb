/*
 * Picks a button background colour from a boolean binding. A value of false gives a fixed grey;
 * anything else gives the colour whose hex string is passed as the converter parameter. Converting
 * back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    public class AcknowledgeNoButtonBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The parameter is cast and parsed before the value is checked, so a non-string
            // parameter throws even when the grey would be returned.
            Color color = Color.FromHex((String)parameter);
            if (value is Boolean && (Boolean)value == false)
            {
                return Color.FromHex("#E7E9EA");
            }
            else
            {
                return color;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}

/*
 * Picks a button background colour from a boolean binding, the reverse of the No button's
 * converter. A value of true gives a fixed grey; anything else gives the hex colour passed as the
 * parameter. Converting back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    public class AcknowledgeYesButtonBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            
            try
            {
                Color color = Color.FromHex((String)parameter);
                
                if (value is Boolean && (Boolean)value == true)
                {
                
                    return Color.FromHex("#E7E9EA");
                }
                else
                {
                    
                    return color;                    
                }
            }
            catch
            {
                // Any exception from the cast or the hex parse lands here, so a bad parameter
                // shows white instead of throwing into the binding.
                return Color.White;
            }            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}

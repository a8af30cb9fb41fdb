/*
 * Turns bound text into capitals for display, unless the binding parameter turns this off.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// Upper-cases the text in the current culture, unless the parameter is "false".
    /// </summary>
    public class UppercaseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (text == null)
            {
                // Non-string values, null included, pass through unchanged.
                return value;
            }

            bool upper;
            // Only a parameter that parses as false turns this off, so "False" keeps the text;
            // "no" or any other unparsable value still gives capitals.
            if (parameter != null && bool.TryParse(parameter.ToString(), out upper) && !upper)
            {
                return text;
            }

            // Uses the binding's culture, or the current one when none is given.
            return text.ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

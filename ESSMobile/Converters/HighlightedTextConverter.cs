using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// Text colour of a highlighted row: the app blue; otherwise the default, theme-aware colour.
    /// </summary>
    public class HighlightedTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Color.FromHex("#068ACA");
            }

            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

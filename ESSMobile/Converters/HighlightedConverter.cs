using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// Background of a highlighted row: a light tint of the app blue; otherwise transparent, so
    /// the page background shows in either theme.
    /// </summary>
    public class HighlightedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Color.FromHex("#068ACA").MultiplyAlpha(0.15);
            }

            return Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

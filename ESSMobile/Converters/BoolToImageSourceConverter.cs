using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// Picks one of two images for a flag, with a twin of each for the dark theme.
    /// </summary>
    public class BoolToImageSourceConverter : IValueConverter
    {
        public string TrueSource { get; set; }
        public string FalseSource { get; set; }
        public string DarkTrueSource { get; set; }
        public string DarkFalseSource { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool dark = Application.Current?.RequestedTheme == OSAppTheme.Dark;
            bool flag = value is bool b && b;
            return ImageSource.FromFile(flag ? (dark ? DarkTrueSource : TrueSource) : (dark ? DarkFalseSource : FalseSource));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

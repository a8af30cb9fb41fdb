using System;
using System.Globalization;
using Xamarin.Forms;

namespace ESSMobile.Controls
{
    /// <summary>
    /// The image of a RadioButton option: checked when the selected option is the row's own
    /// option, given as the converter parameter.
    /// </summary>
    public class IsSelectedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageSource.FromFile(value != null && value == parameter ? "radio_checked.png" : "radio_unchecked.png");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

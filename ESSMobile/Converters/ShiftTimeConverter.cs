using System;
using System.Collections.Generic;
using System.Globalization;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// A shift's activities as "start - end" in short time: the first activity's start to the
    /// last one's end. The end is the start plus the shift's length, so a shift that runs past
    /// midnight still shows its end time.
    /// </summary>
    public class ShiftTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            List<EmployeeActivity> activities = value as List<EmployeeActivity>;

            if (activities == null || activities.Count == 0)
            {
                return "";
            }

            DateTime start = DateTime.Today.Add(activities[0].Start);
            DateTime end = start.Add(activities[activities.Count - 1].End - activities[0].Start);

            return start.ToString("t") + " - " + end.ToString("t");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

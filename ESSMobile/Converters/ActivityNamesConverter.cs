/*
 * Turns a list of employee activities into one comma-separated string of activity names. Entries
 * are sorted by start and matched by ID against the app-wide activity list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xamarin.Forms;


namespace ESSMobile.Converters
{
    public class ActivityNamesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a List<EmployeeActivity>, including null, falls through to the
            // empty string at the end.
            List<EmployeeActivity> empActivities = value as List<EmployeeActivity>;

            if (empActivities != null)
            {
                StringBuilder sb = new StringBuilder();
              
                foreach (EmployeeActivity act in empActivities.OrderBy(x=>x.Start))
                {
                    // Entries with no matching activity ID are skipped without a placeholder. The
                    // same activity appearing twice is listed twice.
                    Activity activity = App.Singleton.Activities.FirstOrDefault(x => x.ActivityID == act.ActivityID);
                    if (activity != null)
                    {
                        sb.Append(activity.Name + ", ");
                    }


                }

                if (sb.Length < 2)
                {
                    return "";
                }

                // Strips the trailing ", " left by the loop: for names A and B the builder holds
                // "A, B, " (length 6), and Remove(4, 2) leaves "A, B".
                return sb.ToString().Remove(sb.Length - 2, 2);
            }

            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

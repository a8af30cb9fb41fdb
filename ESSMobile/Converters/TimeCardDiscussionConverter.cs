using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using ESSMobile.Components.Schedule.Classes;
using Xamarin.Forms;

namespace ESSMobile.Converters
{
    /// <summary>
    /// Splits a time card's comment history into discussion entries. The history is HTML, one
    /// entry after another: "&lt;b&gt;Name{yyyy-MM-dd HH:mm}&lt;/b&gt;&lt;br&gt;text&lt;br&gt;", each
    /// later entry led by a further "&lt;br&gt;". Text before the first entry becomes an entry with
    /// no sender.
    /// </summary>
    public class TimeCardDiscussionConverter : IValueConverter
    {
        static readonly Regex EntryRegex = new Regex(@"<b>(.*?)\{([^{}]*)\}</b>(?:<br>)?(.*?)(?=<b>|$)", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        static readonly Regex BreakRegex = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var items = new List<TimeCardDiscussionItem>();
            string history = value as string;

            if (string.IsNullOrEmpty(history))
            {
                return items;
            }

            int firstEntry = history.IndexOf("<b>", StringComparison.OrdinalIgnoreCase);
            string leading = GetMessage(firstEntry < 0 ? history : history.Substring(0, firstEntry));
            if (leading.Length > 0)
            {
                items.Add(new TimeCardDiscussionItem { Sender = "", Date = "", Message = leading });
            }

            string myName = App.Singleton?.Employee?.Name;
            foreach (Match match in EntryRegex.Matches(history))
            {
                string sender = WebUtility.HtmlDecode(match.Groups[1].Value);
                string date = match.Groups[2].Value;
                DateTime parsedDate;
                // Shown in the current culture's short date and time; a date in another form is
                // shown as written.
                if (DateTime.TryParseExact(date, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                {
                    date = parsedDate.ToString("g");
                }

                items.Add(new TimeCardDiscussionItem
                {
                    Sender = sender,
                    Date = date,
                    Message = GetMessage(match.Groups[3].Value),
                    IsMe = !string.IsNullOrEmpty(myName) && sender == myName
                });
            }

            return items;
        }

        /// <summary>
        /// Line breaks inside the text are kept as new lines; the separators around it are dropped.
        /// </summary>
        static string GetMessage(string html)
        {
            return WebUtility.HtmlDecode(BreakRegex.Replace(html, "\n")).Trim();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

// Stand-in for the company's ESS server: its database, loaded from the data file and kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DORLALIA.Services.Foundation.Base.Estate;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Newtonsoft.Json;

namespace EssServer
{
    /// <summary>
    /// The whole data file. Server settings use camelCase; records sent to the app as they are use
    /// the app's PascalCase names (Newtonsoft reads either). Saves change this object only.
    /// </summary>
    public partial class EssData
    {
        public float Version { get; set; } = 3;
        public int SessionMinutes { get; set; } = 60;
        public OktaSettings Okta { get; set; } = new OktaSettings();
        public LoginSystemOptions LoginSystemOptions { get; set; } = new LoginSystemOptions();
        /// <summary>
        /// Only the options to change: the rest keep SystemOptions' own defaults.
        /// </summary>
        public SystemOptions SystemOptions { get; set; } = new SystemOptions();
        /// <summary>
        /// "code|name|code|name", as LoginLanguageStrings.AvailableLanguages; the first is the default.
        /// </summary>
        public string Languages { get; set; } = "en|English";
        /// <summary>
        /// Text per language code, keyed by the LanguageStrings / LoginLanguageStrings property name.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> LanguageStrings { get; set; } = new Dictionary<string, Dictionary<string, string>>();
        public FiscalCalendar FiscalCalendar { get; set; } = new FiscalCalendar();
        public List<StoreRecord> Stores { get; set; } = new List<StoreRecord>();
        public List<EmployeeRecord> Employees { get; set; } = new List<EmployeeRecord>();
        public List<Activity> Activities { get; set; } = new List<Activity>();
        public List<EmployeeStatus> EmployeeStatusTypes { get; set; } = new List<EmployeeStatus>();
        public List<KPI> KPIs { get; set; } = new List<KPI>();
        public List<HoursBankField> HoursBankFields { get; set; } = new List<HoursBankField>();
        public List<Currency> Currencies { get; set; } = new List<Currency>();
        public List<LocationType> LocationTypes { get; set; } = new List<LocationType>();
        public List<EmployeeMessage> Messages { get; set; } = new List<EmployeeMessage>();
        public List<Notification> Notifications { get; set; } = new List<Notification>();

        [JsonIgnore]
        public SessionStore Sessions { get; } = new SessionStore();

        /// <summary>
        /// Loads the data file, then the area files of the data folder beside it.
        /// ESS_OKTA_SECRET, when set, replaces okta.secret, so one setting serves this server and
        /// the Okta stand-in.
        /// </summary>
        public static EssData Load(string path)
        {
            EssData data = JsonConvert.DeserializeObject<EssData>(File.ReadAllText(path));
            // Each area's records may stand in a file of its own in the data folder beside it.
            string folder = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), "data");
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.json").OrderBy(f => f))
                {
                    // A file's texts are added to each language's texts, not put in their place.
                    var strings = data.LanguageStrings;
                    data.LanguageStrings = new Dictionary<string, Dictionary<string, string>>();
                    JsonConvert.PopulateObject(File.ReadAllText(file), data);
                    foreach (var language in data.LanguageStrings)
                        foreach (var text in language.Value)
                            (strings.TryGetValue(language.Key, out var texts) ? texts : strings[language.Key] = new Dictionary<string, string>())[text.Key] = text.Value;
                    data.LanguageStrings = strings;
                }
            }
            data.DataFolder = folder;
            data.Sessions.Lifetime = TimeSpan.FromMinutes(data.SessionMinutes);
            data.LayOutShifts(DateTime.Today);
            data.LayOutFigures(DateTime.Today);
            data.Okta.Secret = Environment.GetEnvironmentVariable("ESS_OKTA_SECRET") ?? data.Okta.Secret;
            return data;
        }

        /// <summary>
        /// The language code for a requested culture: the code itself ("fr"), else its language
        /// part ("fr-CA" gives "fr"), else the first language.
        /// </summary>
        public string ResolveCulture(string culture)
        {
            string[] parts = Languages.Split('|');
            List<string> codes = Enumerable.Range(0, parts.Length / 2).Select(i => parts[i * 2]).ToList();
            string language = (culture ?? "").Split('-')[0];

            return codes.FirstOrDefault(c => string.Equals(c, culture, StringComparison.OrdinalIgnoreCase))
                ?? codes.FirstOrDefault(c => string.Equals(c, language, StringComparison.OrdinalIgnoreCase))
                ?? codes[0];
        }

        public Dictionary<string, string> StringsFor(string culture)
        {
            return LanguageStrings.TryGetValue(ResolveCulture(culture), out var strings) ? strings : new Dictionary<string, string>();
        }

        public EmployeeRecord FindEmployee(string userName)
        {
            return Employees.FirstOrDefault(e => string.Equals(e.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        public StoreRecord FindStore(int storeID)
        {
            return Stores.FirstOrDefault(s => s.StoreID == storeID);
        }
    }

    public class OktaSettings
    {
        /// <summary>
        /// Shared with the Okta stand-in, which signs its tokens with it (see OktaToken).
        /// </summary>
        public string Secret { get; set; }
    }

    public class StoreRecord
    {
        public int StoreID { get; set; }
        public string StoreCodeName { get; set; }
        public List<Zone> Zones { get; set; } = new List<Zone>();
        public List<BlackoutPeriod> BlackoutPeriods { get; set; } = new List<BlackoutPeriod>();
    }

    public class EmployeeRecord
    {
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool ESSEnabled { get; set; } = true;
        public int StoreID { get; set; }
        public List<int> BorrowedStoreIDs { get; set; } = new List<int>();
        /// <summary>
        /// Comma-separated Component values, e.g. "0,1,2,3".
        /// </summary>
        public string ESSVisibleTabs { get; set; }
        public bool AcknowledgeTimeCards { get; set; }
        public bool ShiftExchangeEnabled { get; set; }
        public int CurrencyID { get; set; }
        public int FileID { get; set; }
    }

    /// <summary>
    /// Weeks of 7 days, 52 to a year, from StartDate. A fiscal year is named by the calendar year
    /// its last week ends in. WeeksWithData are the weeks that start at most WeeksWithDataAhead
    /// weeks after today; the scheduler gets every week.
    /// </summary>
    public class FiscalCalendar
    {
        public DateTime StartDate { get; set; }
        public int Years { get; set; } = 3;
        public int WeeksWithDataAhead { get; set; } = 8;

        public List<FiscalWeek> GetWeeks()
        {
            var weeks = new List<FiscalWeek>();

            for (int year = 0; year < Years; year++)
            {
                DateTime yearStart = StartDate.Date.AddDays(364 * year);
                short name = (short)yearStart.AddDays(363).Year;

                for (int week = 0; week < 52; week++)
                {
                    weeks.Add(new FiscalWeek
                    {
                        Year = name,
                        Week = (byte)(week + 1),
                        WeekStartingDate = yearStart.AddDays(7 * week),
                        WeekEndingDate = yearStart.AddDays(7 * week + 6),
                    });
                }
            }

            return weeks;
        }

        public List<FiscalWeek> GetWeeksWithData(DateTime today)
        {
            return GetWeeks().Where(w => w.WeekStartingDate <= today.Date.AddDays(7 * WeeksWithDataAhead)).ToList();
        }
    }
}

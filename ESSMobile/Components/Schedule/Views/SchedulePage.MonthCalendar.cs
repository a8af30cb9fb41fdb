using ESS.services.Classes;
using ESSMobile.Components.Schedule.Classes;
using ESSMobile.Managers;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using DORLALIA.Services.Foundation;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.EmployeeManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Activity = DORLALIA.Services.Foundation.EmployeeManagement.Activity;

namespace ESSMobile.Components.Schedule.Views
{
    public partial class SchedulePage : BaseContentView
    {
        /// <summary>
        /// Builds a grid of at most 6 rows by 7 columns for the month that holds calendarDate, one
        /// cell per day, and rebuilds it from scratch on each call. Cells after the last day of the
        /// month are skipped, so trailing columns and rows stay empty.
        /// </summary>
        private void SetupMonthCalendar(List<ShiftData> shifts)
        {
            // First and last day of the displayed month. Example: calendarDate in February 2024
            // gives 2024-02-01 and 2024-02-29.
            DateTime dateTime = new DateTime(this.calendarDate.Date.Year, this.calendarDate.Date.Month, 1);
            DateTime dateTime2 = dateTime.AddMonths(1).AddDays(-1.0);
            // Steps back to the Sunday on or before the first of the month, because DayOfWeek
            // counts Sunday as 0. Example: 2024-02-01 is a Thursday (4), so this gives 2024-01-28.
            DateTime dateTime3 = dateTime.AddDays((double)(-(int)dateTime.DayOfWeek));
            // Shifts the grid start by the configured first day of the week. When that shift lands
            // after the first of the month, the first cell of row 0 moves it back a week.
            DateTime dateTime4 = dateTime3.AddDays((double)(int)App.Singleton.SystemOptions.FirstDayOfWeek);
            // Day-of-month number shown in the current cell. It is refreshed after every date
            // advance.
            int num = dateTime4.Day;
            List<ShiftData> list = shifts;
            this.CustomMonthView.Children.Clear();
            // Font sizes for detail text and for the day number. The tablet values are the
            // defaults, and phones get the smaller ones.
            int num2 = 12;
            int num3 = 18;
            LineBreakMode lineBreakMode = LineBreakMode.TailTruncation;
            Xamarin.Forms.Color tEXTCOLOR;
            // This colour carries over between cells. A day with shifts sets it to the calendar or
            // activity text colour, and later cells keep that value, not the theme colour.
            if (Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark)
            {
                tEXTCOLOR = Xamarin.Forms.Color.White;
            }
            else
            {
                tEXTCOLOR = Xamarin.Forms.Color.Black;
            }
            if (!this.IsTablet)
            {
                num2 = 9;
                num3 = 14;
            }
            // Six rows are enough for any month. A 31-day month that starts on the last column
            // needs 1 + 7·4 + 2 days, which spans six rows.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // A continue here skips the rest of the grid. No cell is created after the
                    // last day of the month.
                    if (dateTime4 > dateTime2)
                    {
                        continue;
                    }
                    // Row 0 may contain dates from the previous month, which show as blank cells.
                    // Later rows only ever hold dates within the month.
                    if (i == 0)
                    {
                        // Handles the case where the first-day-of-week shift went past the first
                        // of the month. The date goes back 7 days and this cell stays blank. After
                        // the +1, the next column continues from six days before the original
                        // start, which is still before the first.
                        if (dateTime4 > dateTime && j == 0)
                        {
                            dateTime4 = dateTime4.AddDays(-7.0);
                            ContentView emptyDay = new ContentView
                            {
                                Margin = 0,
                                BackgroundColor = Xamarin.Forms.Color.FromHex("#E9ECED"),
                                Padding = new Thickness(0, 0, 0, 1),
                                VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            ContentView emptyDayInner = new ContentView
                            {
                                BackgroundColor = ((Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark) ? Xamarin.Forms.Color.FromHex("#0C0C0C") : Xamarin.Forms.Color.White),
                                Margin = 0
                            };
                            emptyDay.Content = emptyDayInner;
                            Grid.SetRow(emptyDay, i);
                            Grid.SetColumn(emptyDay, j);
                            this.CustomMonthView.Children.Add(emptyDay);
                            dateTime4 = dateTime4.AddDays(1.0);
                            num = dateTime4.Day;
                        }
                        else if (dateTime4 >= dateTime)
                        {
                            j.ToString();
                            i.ToString();
                            DateTime dateToPass = dateTime4;
                            Xamarin.Forms.Color oPPOSITE_ACTIVITY_COLOR;
                            if (Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark)
                            {
                                oPPOSITE_ACTIVITY_COLOR = Xamarin.Forms.Color.White;
                            }
                            else
                            {
                                oPPOSITE_ACTIVITY_COLOR = Xamarin.Forms.Color.Black;
                            }
                            // All shifts on this date in start order. The first and last entries
                            // give the displayed start and end times.
                            List<ShiftData> list2 = list.Where((ShiftData d) => d.Date == dateToPass).OrderBy((ShiftData s) => s.Start).ToList();
                            ContentView contentView = new ContentView
                            {
                                Margin = 0,
                                BackgroundColor = Xamarin.Forms.Color.FromHex("#E9ECED"),
                                Padding = new Thickness(0, 0, 0, 1),
                                VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            ContentView contentView2 = new ContentView
                            {
                                BackgroundColor = ((Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark) ? Xamarin.Forms.Color.FromHex("#0C0C0C") : Xamarin.Forms.Color.White),
                                Margin = 0,
                                Padding = 2
                            };
                            contentView.Content = contentView2;
                            string text = "";
                            string text2 = "";
                            string text3 = "";
                            string text4 = "";
                            StackLayout stackLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Orientation = StackOrientation.Vertical,
                                Spacing = 0.0
                            };
                            // Only the first shift's first activity decides the cell colour.
                            // FindActivity's result is used without a null check, and
                            // Activities[0] must exist.
                            if (list2.Count > 0)
                            {
                                oPPOSITE_ACTIVITY_COLOR = Xamarin.Forms.Color.White;
                                Activity activity = App.Singleton.FindActivity(list2[0].Activities[0].ActivityID);
                                tEXTCOLOR = HelperMethods.CALENDAR_TEXTCOLOR;
                                // An activity marked present, or with no Present value, uses the
                                // standard block colour. An activity marked not present uses its
                                // own fill colour with black text.
                                if (activity.Present.HasValue)
                                {
                                    if (activity.Present.Value)
                                    {
                                        contentView2.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                                    }
                                    else
                                    {
                                        oPPOSITE_ACTIVITY_COLOR = Xamarin.Forms.Color.Black;
                                        tEXTCOLOR = Xamarin.Forms.Color.Black;
                                        // Two hex digits are appended to FillColour here. The
                                        // matching branch for later rows uses FillColour without
                                        // them, so row 0 and later rows can render the same
                                        // activity differently.
                                        contentView2.BackgroundColor = Xamarin.Forms.Color.FromHex("#" + activity.FillColour + "75");
                                    }
                                }
                                else
                                {
                                    contentView2.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                                }
                                // Start and End are minutes after midnight, formatted as a 12-hour
                                // clock. Example: 510 gives "08:30 AM". The span runs from the
                                // first shift's start to the last shift's end, so gaps between
                                // shifts do not show.
                                text2 = (DateTime.Today.Add(System.TimeSpan.FromMinutes(list2[0].Start)).ToString("hh:mm tt") + " - ");
                                text3 = DateTime.Today.Add(System.TimeSpan.FromMinutes(list2[list2.Count - 1].End)).ToString("hh:mm tt");
                                // Only the first shift's first activity code is shown. An empty
                                // code list gives an empty label.
                                text4 = ((list2[0].ActivityCodes.Length != 0) ? list2[0].ActivityCodes[0] : "");
                                if (list2.Count == 1)
                                {
                                    text = list2[0].StoreCode;
                                }
                                else if (list2.Count > 1)
                                {
                                    // Several shifts on one day show their store codes once each,
                                    // in shift order, separated by commas.
                                    List<string> list3 = new List<string>();
                                    for (int k = 0; k < list2.Count; k++)
                                    {
                                        list3.Add(list2[k].StoreCode);
                                    }
                                    string[] array = list3.Distinct().ToArray();
                                    text = string.Join(",", array);
                                }
                                stackLayout.Children.Add(new Label
                                {
                                    Text = num.ToString(),
                                    FontSize = num3,
                                    FontAttributes = FontAttributes.Bold,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    TextColor = oPPOSITE_ACTIVITY_COLOR
                                });
                                stackLayout.Children.Add(new Label
                                {
                                    Text = text,
                                    FontSize = num2,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    LineBreakMode = lineBreakMode,
                                    TextColor = tEXTCOLOR
                                });
                                stackLayout.Children.Add(new Label
                                {
                                    Text = text2,
                                    FontSize = num2,
                                    HorizontalOptions = LayoutOptions.Start,
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    TextColor = tEXTCOLOR
                                });
                                stackLayout.Children.Add(new Label
                                {
                                    Text = text3,
                                    FontSize = num2,
                                    HorizontalOptions = LayoutOptions.Start,
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    TextColor = tEXTCOLOR
                                });
                                stackLayout.Children.Add(new Label
                                {
                                    Text = text4,
                                    FontSize = num2,
                                    HorizontalOptions = LayoutOptions.End,
                                    LineBreakMode = lineBreakMode,
                                    TextColor = tEXTCOLOR
                                });
                            }
                            else
                            {
                                stackLayout.Children.Add(new Label
                                {
                                    Text = num.ToString(),
                                    FontSize = num3,
                                    FontAttributes = FontAttributes.Bold,
                                    HorizontalOptions = LayoutOptions.StartAndExpand
                                });
                            }
                            contentView2.Content = stackLayout;
                            // The tapped date is captured per cell in dateToPass, so each handler
                            // reports its own day and not the date the loop ends on.
                            contentView.GestureRecognizers.Add(new TapGestureRecognizer
                            {
                                Command = new Command(delegate ()
                                {
                                    DateTapped(dateToPass);
                                })
                            });
                            Grid.SetRow(contentView, i);
                            Grid.SetColumn(contentView, j);
                            this.CustomMonthView.Children.Add(contentView);
                            dateTime4 = dateTime4.AddDays(1.0);
                            num = dateTime4.Day;
                        }
                        else
                        {
                            ContentView day = new ContentView
                            {
                                Margin = 0,
                                BackgroundColor = Xamarin.Forms.Color.FromHex("#E9ECED"),
                                Padding = new Thickness(0, 0, 0, 1),
                                VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            ContentView contentView5 = new ContentView
                            {
                                BackgroundColor = ((Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark) ? Xamarin.Forms.Color.FromHex("#0C0C0C") : Xamarin.Forms.Color.White),
                                Margin = 0
                            };
                            day.Content = contentView5;
                            Grid.SetRow(day, i);
                            Grid.SetColumn(day, j);
                            this.CustomMonthView.Children.Add(day);
                            dateTime4 = dateTime4.AddDays(1.0);
                            num = dateTime4.Day;
                        }
                        // Skips the shared path below, which handles rows 1 and later.
                        continue;
                    }
                    // Rows 1 to 5 follow the same layout as row 0. The differences are the fill
                    // colour without extra digits and a tap handler added only for days that have
                    // shifts.
                    j.ToString();
                    i.ToString();
                    DateTime dateToPass3 = dateTime4;
                    Xamarin.Forms.Color oPPOSITE_ACTIVITY_COLOR3;
                    if (Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark)
                    {
                        oPPOSITE_ACTIVITY_COLOR3 = Xamarin.Forms.Color.White;
                    }
                    else
                    {
                        oPPOSITE_ACTIVITY_COLOR3 = Xamarin.Forms.Color.Black;
                    }
                    List<ShiftData> list6 = list.Where((ShiftData d) => d.Date == dateToPass3).OrderBy((ShiftData s) => s.Start).ToList();
                    ContentView contentView6 = new ContentView
                    {
                        Margin = 0,
                        BackgroundColor = Xamarin.Forms.Color.FromHex("#E9ECED"),
                        Padding = new Thickness(0, 0, 0, 1),
                        VerticalOptions = LayoutOptions.FillAndExpand
                    };
                    ContentView contentView7 = new ContentView
                    {
                        BackgroundColor = ((Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark) ? Xamarin.Forms.Color.FromHex("#0C0C0C") : Xamarin.Forms.Color.White),
                        Margin = 0,
                        Padding = 2
                    };
                    contentView6.Content = contentView7;
                    string text9 = "";
                    string text10 = "";
                    string text11 = "";
                    string text12 = "";
                    StackLayout stackLayout3 = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Spacing = 0.0
                    };
                    if (list6.Count > 0)
                    {
                        oPPOSITE_ACTIVITY_COLOR3 = Xamarin.Forms.Color.White;
                        Activity activity3 = App.Singleton.FindActivity(list6[0].Activities[0].ActivityID);
                        tEXTCOLOR = HelperMethods.CALENDAR_TEXTCOLOR;
                        if (activity3.Present.HasValue)
                        {
                            if (activity3.Present.Value)
                            {
                                contentView7.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                            }
                            else
                            {
                                oPPOSITE_ACTIVITY_COLOR3 = Xamarin.Forms.Color.Black;
                                tEXTCOLOR = Xamarin.Forms.Color.Black;
                                contentView7.BackgroundColor = Xamarin.Forms.Color.FromHex("#" + activity3.FillColour);
                            }
                        }
                        else
                        {
                            contentView7.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                        }
                        text10 = (DateTime.Today.Add(System.TimeSpan.FromMinutes(list6[0].Start)).ToString("hh:mm tt") + " - ");
                        text11 = DateTime.Today.Add(System.TimeSpan.FromMinutes(list6[list6.Count - 1].End)).ToString("hh:mm tt");
                        text12 = ((list6[0].ActivityCodes.Length != 0) ? list6[0].ActivityCodes[0] : "");
                        if (list6.Count == 1)
                        {
                            text9 = list6[0].StoreCode;
                        }
                        else if (list6.Count > 1)
                        {
                            List<string> list7 = new List<string>();
                            for (int m = 0; m < list6.Count; m++)
                            {
                                list7.Add(list6[m].StoreCode);
                            }
                            string[] array3 = list7.Distinct().ToArray();
                            text9 = string.Join(",", array3);
                        }
                        stackLayout3.Children.Add(new Label
                        {
                            Text = num.ToString(),
                            FontSize = num3,
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            TextColor = oPPOSITE_ACTIVITY_COLOR3
                        });
                        stackLayout3.Children.Add(new Label
                        {
                            Text = text9,
                            FontSize = num2,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = lineBreakMode,
                            TextColor = tEXTCOLOR
                        });
                        stackLayout3.Children.Add(new Label
                        {
                            Text = text10,
                            FontSize = num2,
                            HorizontalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.WordWrap,
                            TextColor = tEXTCOLOR
                        });
                        stackLayout3.Children.Add(new Label
                        {
                            Text = text11,
                            FontSize = num2,
                            HorizontalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.WordWrap,
                            TextColor = tEXTCOLOR
                        });
                        stackLayout3.Children.Add(new Label
                        {
                            Text = text12,
                            FontSize = num2,
                            HorizontalOptions = LayoutOptions.End,
                            LineBreakMode = lineBreakMode,
                            TextColor = tEXTCOLOR
                        });
                    }
                    else
                    {
                        stackLayout3.Children.Add(new Label
                        {
                            Text = num.ToString(),
                            FontSize = num3,
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand
                        });
                    }
                    contentView7.Content = stackLayout3;
                    // Days with no shifts in rows 1 and later cannot be tapped.
                    if (list6.Count > 0)
                    {
                        contentView6.GestureRecognizers.Add(new TapGestureRecognizer
                        {
                            Command = new Command(delegate ()
                            {
                                DateTapped(dateToPass3);
                            })
                        });
                    }
                    Grid.SetRow(contentView6, i);
                    Grid.SetColumn(contentView6, j);
                    this.CustomMonthView.Children.Add(contentView6);
                    dateTime4 = dateTime4.AddDays(1.0);
                    num = dateTime4.Day;
                }
            }
        }

        /// <summary>
        /// Acknowledges the fiscal week that contains calendarDate. If no loaded fiscal week covers
        /// that date, CurrentFiscalWeek keeps its previous value.
        /// </summary>
        private void AcknowledgeSchedule(object sender, EventArgs e)
        {
            this.SetCurrentFiscalWeekFromCalendar();
            this.scheduleManager.AcknowledgeWeeklySchedule(this.CurrentFiscalWeek.Year, this.CurrentFiscalWeek.Week, this.AcknowledgeCompleted);
        }

        /// <summary>
        /// The same confirmation alert appears whatever the flag; an acknowledged week's button goes.
        /// </summary>
        public void AcknowledgeCompleted(bool acknowledged)
        {
            AcknowledgeButton.IsVisible = !acknowledged;
            HelperMethods.DisplayAlert("", LanguageStrings.ESS_ScheduleAcknowledged, null);
        }

        /// <summary>
        /// Turns activities into shifts, where a shift is a run of back-to-back activities at one
        /// store on one day. Each activity produces a candidate run, and identical runs are kept
        /// once.
        /// </summary>
        private List<ShiftData> GetEmployeeShift(List<ESSEmployeeActivity> activities)
        {
            List<ShiftData> array = new List<ShiftData>();
            // This ordered list is not used afterwards. The per-date lists below are sorted
            // separately.
            List<ESSEmployeeActivity> list = activities.OrderBy((ESSEmployeeActivity ea) => ea.LocalDate).ThenBy((ESSEmployeeActivity ea) => ea.Start).ToList();
            // One representative per LocalDate, used only to list the distinct dates in first-seen
            // order.
            List<ESSEmployeeActivity> list2 = (from d in activities
                                               group d by new
                                               {
                                                   d.LocalDate
                                               } into o
                                               select o.FirstOrDefault()).ToList();
            for (int i = 0; i < list2.Count; i++)
            {
                // Activities for one date ordered by Start. FindAllConnectedActivities relies on
                // this ordering to find neighbours.
                List<ESSEmployeeActivity> list3 = (from x in activities
                                                   where x.LocalDate == list2[i].LocalDate
                                                   select x into ea
                                                   orderby ea.Start
                                                   select ea).ToList();
                for (int j = 0; j < list3.Count; j++)
                {
                    // Every activity in a run rebuilds the same run, so a run of three gives three
                    // equal candidates.
                    ShiftData item = new ShiftData(this.FindAllConnectedActivities(list3[j], list3));
                    // Duplicates are detected by date, start, end and store, which collapses the
                    // repeated candidates into one shift.
                    if (!array.Any((ShiftData ea) => ea.Date == item.Date && ea.Start == item.Start && ea.End == item.End && ea.StoreID == item.StoreID))
                    {
                        array.Add(item);
                    }
                }
            }
            return array;
        }

        /// <summary>
        /// Returns the run containing employeeActivity, where neighbours join the run when one's
        /// End equals the next one's Start and the StoreID matches. The run is sorted by Start. It
        /// returns null when the activity is not in the list.
        /// </summary>
        private List<ESSEmployeeActivity> FindAllConnectedActivities(ESSEmployeeActivity employeeActivity, List<ESSEmployeeActivity> orderedActivitiesArray)
        {
            List<ESSEmployeeActivity> list = new List<ESSEmployeeActivity>();
            int num = orderedActivitiesArray.IndexOf(employeeActivity);
            if (num == -1)
            {
                return null;
            }
            // Walks forward while each activity ends exactly where the next one starts at the same
            // store. Any gap, overlap or store change stops the walk.
            for (int i = num; i < orderedActivitiesArray.Count - 1; i++)
            {
                if (orderedActivitiesArray[i].End != orderedActivitiesArray[i + 1].Start || orderedActivitiesArray[i].StoreID != orderedActivitiesArray[i + 1].StoreID)
                {
                    break;
                }
                list.Add(orderedActivitiesArray[i + 1]);
            }
            // Walks backward under the same rule. The activity itself is added once, after both
            // walks.
            for (int j = num; j > 0 && orderedActivitiesArray[j].Start == orderedActivitiesArray[j - 1].End && orderedActivitiesArray[j].StoreID == orderedActivitiesArray[j - 1].StoreID; j--)
            {
                list.Add(orderedActivitiesArray[j - 1]);
            }
            list.Add(employeeActivity);
            return list.OrderBy((ESSEmployeeActivity ea) => ea.Start).ToList();
        }

        /// <summary>
        /// Picks the first fiscal week whose inclusive start and end dates bracket calendarDate.
        /// </summary>
        private void SetCurrentFiscalWeekFromCalendar()
        {
            for (int i = 0; i < App.Singleton.FiscalWeeksWithData.Count; i++)
            {
                if (this.calendarDate >= App.Singleton.FiscalWeeksWithData[i].WeekStartingDate && this.calendarDate <= App.Singleton.FiscalWeeksWithData[i].WeekEndingDate)
                {
                    this.CurrentFiscalWeek = App.Singleton.FiscalWeeksWithData[i];
                    break;
                }
            }
        }
    }
}

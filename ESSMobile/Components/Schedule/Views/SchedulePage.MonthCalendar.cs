/*
 * Draws the schedule page's month view as a grid of day cells, turns raw employee activities into
 * shift blocks, and drives weekly schedule acknowledgement. GetEmployeeShift walks the activities
 * date by date and uses FindAllConnectedActivities to join back-to-back activities at one store
 * into one ShiftData each. SetupMonthCalendar takes a ShiftData list and fills CustomMonthView
 * with one cell per day of the month that calendarDate falls in, passing taps on cells to
 * DateTapped. Acknowledging first resolves calendarDate into CurrentFiscalWeek through
 * SetCurrentFiscalWeekFromCalendar, then calls the schedule manager, which reports back through
 * AcknowledgeCompleted.
 */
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
        /// Rebuilds CustomMonthView from scratch as up to six rows of seven columns, placing each
        /// cell with Grid.SetRow and Grid.SetColumn. cellDate moves forward one day per placed
        /// cell, and dayNumber is reset to cellDate.Day after every step, so each label shows the
        /// day its cell stands for. Row 0 has its own branch that pads the days before the 1st with
        /// blank cells. Later rows draw real days only and stop adding cells once cellDate passes
        /// the month's last day.
        /// </summary>
        private void SetupMonthCalendar(List<ShiftData> shifts)
        {
            // Both bounds are at midnight, so comparisons with cellDate compare whole days.
            // lastOfMonth is the day before the first of the next month, for example 30 April for
            // April.
            DateTime firstOfMonth = new DateTime(this.calendarDate.Date.Year, this.calendarDate.Date.Month, 1);
            DateTime lastOfMonth = firstOfMonth.AddMonths(1).AddDays(-1.0);
            // DayOfWeek counts Sunday as 0, so gridStart is the Sunday on or before the 1st; for a
            // month starting on a Wednesday it is three days earlier.
            DateTime gridStart = firstOfMonth.AddDays(-(int)firstOfMonth.DayOfWeek);
            // Adding the configured first day of week as an int moves the start to that weekday
            // within the same Sunday-based week. With Monday first and a month that starts on a
            // Sunday, this lands on the 2nd, after the 1st; row 0 handles that case by stepping
            // back a week.
            DateTime cellDate = gridStart.AddDays((int)App.Singleton.SystemOptions.FirstDayOfWeek);
            int dayNumber = cellDate.Day;
            // The grid is cleared on every call, so no cells from a previously shown month remain.
            this.CustomMonthView.Children.Clear();
            int detailFontSize = 12;
            int dayNumberFontSize = 18;
            LineBreakMode lineBreakMode = LineBreakMode.TailTruncation;
            // Declared once for the whole grid and reassigned in every cell that has shifts before
            // that cell's labels read it.
            Xamarin.Forms.Color detailTextColor;
            if (Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark)
            {
                detailTextColor = Xamarin.Forms.Color.White;
            }
            else
            {
                detailTextColor = Xamarin.Forms.Color.Black;
            }
            // Phones get smaller text: 9 and 14 in place of the tablet sizes 12 and 18.
            if (!this.IsTablet)
            {
                detailFontSize = 9;
                dayNumberFontSize = 14;
            }
            // Six rows cover any month: a 31-day month whose 1st sits in the last column needs one
            // row for the 1st, four full rows for the 2nd to the 29th, and a sixth row for the
            // 30th and 31st.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Once cellDate passes the last day it is never advanced again, so every
                    // remaining grid position is skipped and left without a cell.
                    if (cellDate > lastOfMonth)
                    {
                        continue;
                    }
                    // Only row 0 can contain days from the previous month, and those are drawn as
                    // blank cells with no date and no tap handler.
                    if (i == 0)
                    {
                        // True only in column 0, when the configured first weekday comes after the
                        // weekday of the 1st. Example with Monday first and a month starting on a
                        // Sunday: cellDate is the 2nd; stepping back 7 days gives the previous
                        // month's Monday, which gets a blank cell in column 0. Columns 1 to 5 then
                        // fall to the blank branch below, and the 1st lands in column 6.
                        if (cellDate > firstOfMonth && j == 0)
                        {
                            cellDate = cellDate.AddDays(-7.0);
                            // Every cell is a grey outer view whose one-unit bottom padding shows
                            // as a divider line under the inner view; the inner view takes the
                            // theme's page colour.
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
                            // Moving on one day lets the rest of row 0 count forward from the
                            // blank cell.
                            cellDate = cellDate.AddDays(1.0);
                            dayNumber = cellDate.Day;
                        }
                        else if (cellDate >= firstOfMonth)
                        {
                            // Besides the tap handler, the shift filter below also reads this
                            // fixed per-cell copy rather than the moving cellDate.
                            DateTime firstRowTappedDate = cellDate;
                            Xamarin.Forms.Color firstRowDayNumberColor;
                            if (Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark)
                            {
                                firstRowDayNumberColor = Xamarin.Forms.Color.White;
                            }
                            else
                            {
                                firstRowDayNumberColor = Xamarin.Forms.Color.Black;
                            }
                            // Equality is on the full DateTime, and cellDate is always at
                            // midnight, so a shift appears only if its Date is exactly midnight of
                            // this day. Sorting by Start makes index 0 the earliest shift, and
                            // that shift sets the colour, start time and activity code.
                            List<ShiftData> firstRowDayShifts = shifts.Where((ShiftData d) => d.Date == firstRowTappedDate).OrderBy((ShiftData s) => s.Start).ToList();
                            ContentView firstRowDayCell = new ContentView
                            {
                                Margin = 0,
                                BackgroundColor = Xamarin.Forms.Color.FromHex("#E9ECED"),
                                Padding = new Thickness(0, 0, 0, 1),
                                VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            // Padding of 2 keeps the labels off the edges of the coloured block.
                            ContentView firstRowDayCellInner = new ContentView
                            {
                                BackgroundColor = ((Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark) ? Xamarin.Forms.Color.FromHex("#0C0C0C") : Xamarin.Forms.Color.White),
                                Margin = 0,
                                Padding = 2
                            };
                            firstRowDayCell.Content = firstRowDayCellInner;
                            // These stay empty when the day has no shifts; in that case only the
                            // day number is drawn.
                            string firstRowStoreCodesText = "";
                            string firstRowStartTimeText = "";
                            string firstRowEndTimeText = "";
                            string firstRowActivityCodeText = "";
                            StackLayout firstRowDayLayout = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Orientation = StackOrientation.Vertical,
                                Spacing = 0.0
                            };
                            // A day with shifts becomes a coloured block, with a white day number
                            // and the shared calendar text colour for the details. The first
                            // activity's presence flag below may override these.
                            if (firstRowDayShifts.Count > 0)
                            {
                                firstRowDayNumberColor = Xamarin.Forms.Color.White;
                                // Only the first activity of the earliest shift decides the cell's
                                // look, so this relies on that shift having at least one entry in
                                // Activities.
                                Activity firstRowFirstActivity = App.Singleton.FindActivity(firstRowDayShifts[0].Activities[0].ActivityID);
                                detailTextColor = HelperMethods.CALENDAR_TEXTCOLOR;
                                // Present decides the background: no value or true gives the
                                // standard block colour; false gives a colour built from the
                                // activity's FillColour, with black for the day number and the
                                // details.
                                if (firstRowFirstActivity.Present.HasValue)
                                {
                                    if (firstRowFirstActivity.Present.Value)
                                    {
                                        firstRowDayCellInner.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                                    }
                                    else
                                    {
                                        firstRowDayNumberColor = Xamarin.Forms.Color.Black;
                                        detailTextColor = Xamarin.Forms.Color.Black;
                                        firstRowDayCellInner.BackgroundColor = Xamarin.Forms.Color.FromHex("#" + firstRowFirstActivity.FillColour + "75");
                                    }
                                }
                                else
                                {
                                    firstRowDayCellInner.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                                }
                                // The code treats Start and End as minutes after midnight and adds
                                // them to today's date only so they can be formatted. For example,
                                // 540 gives 09:00 AM and 1050 gives 05:30 PM. The trailing dash
                                // joins this label to the end-time label below it.
                                firstRowStartTimeText = (DateTime.Today.Add(System.TimeSpan.FromMinutes(firstRowDayShifts[0].Start)).ToString("hh:mm tt") + " - ");
                                // The end comes from the shift that starts last, so the cell shows
                                // a single span from the day's first start to that shift's end. A
                                // value of 1440 or more wraps past midnight, for example 1440
                                // prints as 12:00 AM.
                                firstRowEndTimeText = DateTime.Today.Add(System.TimeSpan.FromMinutes(firstRowDayShifts[firstRowDayShifts.Count - 1].End)).ToString("hh:mm tt");
                                // Only the first activity code of the earliest shift is shown, or
                                // nothing if that shift has no codes.
                                firstRowActivityCodeText = ((firstRowDayShifts[0].ActivityCodes.Length != 0) ? firstRowDayShifts[0].ActivityCodes[0] : "");
                                // With several shifts, each store code is listed once, in order of
                                // first appearance, so shifts at S1, S2 and S1 give S1,S2.
                                if (firstRowDayShifts.Count == 1)
                                {
                                    firstRowStoreCodesText = firstRowDayShifts[0].StoreCode;
                                }
                                else if (firstRowDayShifts.Count > 1)
                                {
                                    List<string> firstRowStoreCodes = new List<string>();
                                    for (int k = 0; k < firstRowDayShifts.Count; k++)
                                    {
                                        firstRowStoreCodes.Add(firstRowDayShifts[k].StoreCode);
                                    }
                                    string[] firstRowDistinctStoreCodes = firstRowStoreCodes.Distinct().ToArray();
                                    firstRowStoreCodesText = string.Join(",", firstRowDistinctStoreCodes);
                                }
                                // The labels stack in this order: day number, store codes, start
                                // time, end time, and finally the activity code aligned to the
                                // right.
                                firstRowDayLayout.Children.Add(new Label
                                {
                                    Text = dayNumber.ToString(),
                                    FontSize = dayNumberFontSize,
                                    FontAttributes = FontAttributes.Bold,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    TextColor = firstRowDayNumberColor
                                });
                                // Store codes and the activity code are tail-truncated to stay on
                                // one line in a narrow cell, while the two time labels may wrap.
                                firstRowDayLayout.Children.Add(new Label
                                {
                                    Text = firstRowStoreCodesText,
                                    FontSize = detailFontSize,
                                    HorizontalOptions = LayoutOptions.StartAndExpand,
                                    LineBreakMode = lineBreakMode,
                                    TextColor = detailTextColor
                                });
                                firstRowDayLayout.Children.Add(new Label
                                {
                                    Text = firstRowStartTimeText,
                                    FontSize = detailFontSize,
                                    HorizontalOptions = LayoutOptions.Start,
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    TextColor = detailTextColor
                                });
                                firstRowDayLayout.Children.Add(new Label
                                {
                                    Text = firstRowEndTimeText,
                                    FontSize = detailFontSize,
                                    HorizontalOptions = LayoutOptions.Start,
                                    LineBreakMode = LineBreakMode.WordWrap,
                                    TextColor = detailTextColor
                                });
                                firstRowDayLayout.Children.Add(new Label
                                {
                                    Text = firstRowActivityCodeText,
                                    FontSize = detailFontSize,
                                    HorizontalOptions = LayoutOptions.End,
                                    LineBreakMode = lineBreakMode,
                                    TextColor = detailTextColor
                                });
                            }
                            else
                            {
                                // A day without shifts shows only its number, with no TextColor
                                // set, so the label keeps its default colour.
                                firstRowDayLayout.Children.Add(new Label
                                {
                                    Text = dayNumber.ToString(),
                                    FontSize = dayNumberFontSize,
                                    FontAttributes = FontAttributes.Bold,
                                    HorizontalOptions = LayoutOptions.StartAndExpand
                                });
                            }
                            // Placing the stack in the inner view puts the labels on the coloured
                            // block rather than on the grey divider.
                            firstRowDayCellInner.Content = firstRowDayLayout;
                            // The tapped date is captured per cell in firstRowTappedDate, so each handler
                            // reports its own day and not the date the loop ends on.
                            firstRowDayCell.GestureRecognizers.Add(new TapGestureRecognizer
                            {
                                Command = new Command(delegate ()
                                {
                                    DateTapped(firstRowTappedDate);
                                })
                            });
                            Grid.SetRow(firstRowDayCell, i);
                            Grid.SetColumn(firstRowDayCell, j);
                            this.CustomMonthView.Children.Add(firstRowDayCell);
                            cellDate = cellDate.AddDays(1.0);
                            dayNumber = cellDate.Day;
                        }
                        else
                        {
                            // Covers every column of row 0 that is still before the 1st. This
                            // includes the columns after the step back above, as well as the usual
                            // case where the grid starts on or before the 1st.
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
                            cellDate = cellDate.AddDays(1.0);
                            dayNumber = cellDate.Day;
                        }
                        // Skips the general cell code below, which draws every row after the
                        // first.
                        continue;
                    }
                    // As in row 0, this per-cell copy feeds both the shift filter and the tap
                    // handler, so neither sees cellDate after it moves on.
                    DateTime tappedDate = cellDate;
                    Xamarin.Forms.Color dayNumberColor;
                    if (Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark)
                    {
                        dayNumberColor = Xamarin.Forms.Color.White;
                    }
                    else
                    {
                        dayNumberColor = Xamarin.Forms.Color.Black;
                    }
                    List<ShiftData> dayShifts = shifts.Where((ShiftData d) => d.Date == tappedDate).OrderBy((ShiftData s) => s.Start).ToList();
                    ContentView dayCell = new ContentView
                    {
                        Margin = 0,
                        BackgroundColor = Xamarin.Forms.Color.FromHex("#E9ECED"),
                        Padding = new Thickness(0, 0, 0, 1),
                        VerticalOptions = LayoutOptions.FillAndExpand
                    };
                    ContentView dayCellInner = new ContentView
                    {
                        BackgroundColor = ((Xamarin.Forms.Application.Current.RequestedTheme == OSAppTheme.Dark) ? Xamarin.Forms.Color.FromHex("#0C0C0C") : Xamarin.Forms.Color.White),
                        Margin = 0,
                        Padding = 2
                    };
                    dayCell.Content = dayCellInner;
                    string storeCodesText = "";
                    string startTimeText = "";
                    string endTimeText = "";
                    string activityCodeText = "";
                    StackLayout dayLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Spacing = 0.0
                    };
                    // Colours, times, store codes and the activity code follow the same rules as
                    // the row-0 cell above, again taken from the earliest shift's first activity.
                    if (dayShifts.Count > 0)
                    {
                        dayNumberColor = Xamarin.Forms.Color.White;
                        Activity firstActivity = App.Singleton.FindActivity(dayShifts[0].Activities[0].ActivityID);
                        detailTextColor = HelperMethods.CALENDAR_TEXTCOLOR;
                        if (firstActivity.Present.HasValue)
                        {
                            if (firstActivity.Present.Value)
                            {
                                dayCellInner.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                            }
                            else
                            {
                                dayNumberColor = Xamarin.Forms.Color.Black;
                                detailTextColor = Xamarin.Forms.Color.Black;
                                dayCellInner.BackgroundColor = Xamarin.Forms.Color.FromHex("#" + firstActivity.FillColour);
                            }
                        }
                        else
                        {
                            dayCellInner.BackgroundColor = HelperMethods.CALENDAR_BLOCKCOLOR;
                        }
                        startTimeText = (DateTime.Today.Add(System.TimeSpan.FromMinutes(dayShifts[0].Start)).ToString("hh:mm tt") + " - ");
                        endTimeText = DateTime.Today.Add(System.TimeSpan.FromMinutes(dayShifts[dayShifts.Count - 1].End)).ToString("hh:mm tt");
                        activityCodeText = ((dayShifts[0].ActivityCodes.Length != 0) ? dayShifts[0].ActivityCodes[0] : "");
                        if (dayShifts.Count == 1)
                        {
                            storeCodesText = dayShifts[0].StoreCode;
                        }
                        else if (dayShifts.Count > 1)
                        {
                            List<string> storeCodes = new List<string>();
                            for (int m = 0; m < dayShifts.Count; m++)
                            {
                                storeCodes.Add(dayShifts[m].StoreCode);
                            }
                            string[] distinctStoreCodes = storeCodes.Distinct().ToArray();
                            storeCodesText = string.Join(",", distinctStoreCodes);
                        }
                        dayLayout.Children.Add(new Label
                        {
                            Text = dayNumber.ToString(),
                            FontSize = dayNumberFontSize,
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            TextColor = dayNumberColor
                        });
                        dayLayout.Children.Add(new Label
                        {
                            Text = storeCodesText,
                            FontSize = detailFontSize,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            LineBreakMode = lineBreakMode,
                            TextColor = detailTextColor
                        });
                        dayLayout.Children.Add(new Label
                        {
                            Text = startTimeText,
                            FontSize = detailFontSize,
                            HorizontalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.WordWrap,
                            TextColor = detailTextColor
                        });
                        dayLayout.Children.Add(new Label
                        {
                            Text = endTimeText,
                            FontSize = detailFontSize,
                            HorizontalOptions = LayoutOptions.Start,
                            LineBreakMode = LineBreakMode.WordWrap,
                            TextColor = detailTextColor
                        });
                        dayLayout.Children.Add(new Label
                        {
                            Text = activityCodeText,
                            FontSize = detailFontSize,
                            HorizontalOptions = LayoutOptions.End,
                            LineBreakMode = lineBreakMode,
                            TextColor = detailTextColor
                        });
                    }
                    else
                    {
                        dayLayout.Children.Add(new Label
                        {
                            Text = dayNumber.ToString(),
                            FontSize = dayNumberFontSize,
                            FontAttributes = FontAttributes.Bold,
                            HorizontalOptions = LayoutOptions.StartAndExpand
                        });
                    }
                    dayCellInner.Content = dayLayout;
                    // In rows after the first, only days with at least one shift respond to taps,
                    // so tapping an empty day there does nothing.
                    if (dayShifts.Count > 0)
                    {
                        dayCell.GestureRecognizers.Add(new TapGestureRecognizer
                        {
                            Command = new Command(delegate ()
                            {
                                DateTapped(tappedDate);
                            })
                        });
                    }
                    Grid.SetRow(dayCell, i);
                    Grid.SetColumn(dayCell, j);
                    this.CustomMonthView.Children.Add(dayCell);
                    // After the month's last day, this step pushes cellDate past lastOfMonth,
                    // which ends placement for the rest of the grid.
                    cellDate = cellDate.AddDays(1.0);
                    dayNumber = cellDate.Day;
                }
            }
        }

        /// <summary>
        /// Resolves the fiscal week for the date being shown before the call, so the manager
        /// receives that week's year and week number; AcknowledgeCompleted is passed as the
        /// callback for the result.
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
        /// Turns a flat activity list into shifts, one for each run of back-to-back activities at
        /// the same store on the same LocalDate. Dates are handled one at a time, so runs never
        /// cross from one date to the next.
        /// </summary>
        private List<ShiftData> GetEmployeeShift(List<ESSEmployeeActivity> activities)
        {
            List<ShiftData> shifts = new List<ShiftData>();
            // Grouping on an anonymous object holding only LocalDate acts as a distinct-by-date;
            // FirstOrDefault keeps one activity per group just to carry its date, in order of
            // first appearance.
            List<ESSEmployeeActivity> oneActivityPerDate = (from d in activities
                                                            group d by new
                                                            {
                                                                d.LocalDate
                                                            } into o
                                                            select o.FirstOrDefault()).ToList();
            for (int i = 0; i < oneActivityPerDate.Count; i++)
            {
                // The date's activities are re-read from the full list and sorted by Start,
                // because FindAllConnectedActivities compares list neighbours only.
                List<ESSEmployeeActivity> activitiesOnDate = (from x in activities
                                                              where x.LocalDate == oneActivityPerDate[i].LocalDate
                                                              select x into ea
                                                              orderby ea.Start
                                                              select ea).ToList();
                for (int j = 0; j < activitiesOnDate.Count; j++)
                {
                    // Every activity in a run yields that same run, so one candidate is built per
                    // activity and the check below keeps a single copy. Example: on one date, 1-3
                    // and 3-5 at one store plus 6-8 at the same store give the run [1-3, 3-5]
                    // twice and [6-8] once.
                    ShiftData item = new ShiftData(this.FindAllConnectedActivities(activitiesOnDate[j], activitiesOnDate));
                    // A candidate is dropped when an already added shift has the same Date, Start,
                    // End and StoreID; in the example above, two shifts remain.
                    if (!shifts.Any((ShiftData ea) => ea.Date == item.Date && ea.Start == item.Start && ea.End == item.End && ea.StoreID == item.StoreID))
                    {
                        shifts.Add(item);
                    }
                }
            }
            return shifts;
        }

        /// <summary>
        /// Collects the run around the given activity: neighbours that end exactly when the next
        /// one starts and share its StoreID. The list must be sorted by Start, since a gap or a
        /// change of store on either side ends the run. Returns null if the activity is not in the
        /// list, which cannot happen from GetEmployeeShift because it passes an element of that
        /// same list.
        /// </summary>
        private List<ESSEmployeeActivity> FindAllConnectedActivities(ESSEmployeeActivity employeeActivity, List<ESSEmployeeActivity> orderedActivities)
        {
            List<ESSEmployeeActivity> run = new List<ESSEmployeeActivity>();
            int index = orderedActivities.IndexOf(employeeActivity);
            if (index == -1)
            {
                return null;
            }
            // Walks forward from the activity and adds each following entry while the chain stays
            // unbroken; the activity itself is added only after both walks.
            for (int i = index; i < orderedActivities.Count - 1; i++)
            {
                if (orderedActivities[i].End != orderedActivities[i + 1].Start || orderedActivities[i].StoreID != orderedActivities[i + 1].StoreID)
                {
                    break;
                }
                run.Add(orderedActivities[i + 1]);
            }
            // Walks backward the same way, adding earlier entries. Example: in the list 1-3, 3-5,
            // 6-8 at one store, starting from 3-5 the forward walk stops at the gap before 6 and
            // this walk adds 1-3.
            for (int j = index; j > 0 && orderedActivities[j].Start == orderedActivities[j - 1].End && orderedActivities[j].StoreID == orderedActivities[j - 1].StoreID; j--)
            {
                run.Add(orderedActivities[j - 1]);
            }
            run.Add(employeeActivity);
            // The walks add entries out of time order, so sorting by Start returns the run in time
            // order, for example 1-3 then 3-5.
            return run.OrderBy((ESSEmployeeActivity ea) => ea.Start).ToList();
        }

        /// <summary>
        /// Takes the first fiscal week with data whose start and end dates enclose calendarDate,
        /// with both ends inclusive. If no week matches, CurrentFiscalWeek keeps the value it
        /// already had, and AcknowledgeSchedule then acknowledges that week.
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

/*
 * Fills a landing card with an employee's performance: a streak value, a week-to-date rank within
 * the store, and an arrow comparing that rank with the previous one. Refresh shows the busy
 * indicator, checks that a ranked sales KPI exists, awaits streaks and then ranks for yesterday,
 * writes the labels and reports success or failure through RefreshCompleted. Clicking the card
 * opens the rankings component.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ESSMobile;
using ESSMobile.Managers;
using ESSMobile.Classes;
using ESS.services.Classes;

namespace ESSMobile.Components.Landing.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PerformanceCard : BaseCard
	{
		public PerformanceCard()
		{
			InitializeComponent();

            // Binds the card to itself, so the XAML bindings resolve against this card's own
            // properties.
            BindingContext = this;

            this.ComponentName = LanguageStrings.ESS_Performance;
            this.SetIconImageSource("rankingsIconLGBlack.png");
		}

		/// <summary>
		/// This is async void, so callers cannot await it and learn the outcome only through
		/// RefreshCompleted.
		/// </summary>
		public override async void Refresh()
		{
			try
			{
				HelperMethods.ShowBusyIndicator();
				// Without a ranked sales KPI, nothing is fetched and the refresh reports failure.
				if (App.Singleton.GetEmployeeRankedSalesKPI() != null)
				{
					// Performance
					EmployeeStreaks streaks = await RankingsManagerProxy.GetEmployeeStreaks(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeNumber, HelperMethods.ToDateString(DateTime.Today.AddDays(-1)));
					EmployeeRanks ranks = await RankingsManagerProxy.GetEmployeeRanks(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, App.Singleton.Employee.EmployeeNumber, HelperMethods.ToDateString(DateTime.Today.AddDays(-1)));
					
					if (streaks != null && ranks != null)
					{
						ConsecutiveDaysLabel.Text = streaks.KPI1StreakValue.ToString();

                        // Only the week-to-date entry drives the rank display. If it is missing,
                        // the arrow and rank label keep their old values, yet the refresh still
                        // reports success.
                        EmployeeRankItem r1 = ranks.TimePeriodRanks.FirstOrDefault(p => p.TimePeriod == "WTD");
                        if (r1 != null)
                        {
                            int currentRank = r1.KPI1StoreRank;
                            int previousRank = r1.PreviousKPI1StoreRank;

                            // The arrow comes from a plain number comparison. For example, a
                            // current rank of 5 and a previous rank of 3 select rankUpLP. Each
                            // branch supplies a light-theme and a dark-theme image.
                            if (currentRank == previousRank)
                            {
                                RankArrow.SetOnAppTheme<ImageSource>(Image.SourceProperty, "rankUnchangedLP", "dark_rankUnchangedLP");
                            }
                            else if (currentRank > previousRank)
                            {
                                RankArrow.SetOnAppTheme<ImageSource>(Image.SourceProperty, "rankUpLP", "dark_rankUpLP");
                            }
                            else
                            {
                                RankArrow.SetOnAppTheme<ImageSource>(Image.SourceProperty, "rankDownLP", "dark_rankDownLP");
                            }

                            RankWithinMyStoreLabel.Text = currentRank.ToString();
                        }

                        this.RefreshCompleted(this, true);
                    }
					else
					{
						this.RefreshCompleted(this, false);
					}
				}
				else
				{
					this.RefreshCompleted(this, false);
				}

				HelperMethods.HideBusyIndicator();
			}
			catch (BadSessionException ex)
			{
				// Session errors go to the shared handler, and RefreshCompleted is not called.
				HelperMethods.HandleBadSession(ex);
			}
		}

		protected override void CardClicked()
		{
			base.CardClicked();
			App.Singleton.MainTabbedPage.CardClicked(Component.Rankings);
		}
	}
}

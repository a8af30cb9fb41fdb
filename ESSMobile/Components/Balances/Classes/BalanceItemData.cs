/*
 * Turns one service balance record into display strings for a single balance bank, and each setter
 * raises PropertyChanged so bound views can refresh. The constructor picks either a plain
 * day-count format or an hours:minutes format. CalculateBalance then works out what remains and,
 * as a side effect, stores the raw number in BankBalance. A null record gives an empty placeholder
 * with Type -1.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace ESSMobile.Components.Balances.Classes
{
    public class BalanceItemData
    {
        private int type;
        public int Type
        {
            get { return type; }
            set
            {
                type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        private string bank;
        public string Bank
        {
            get { return bank; }
            set
            {
                bank = value;
                OnPropertyChanged(nameof(Bank));
            }
        }

        private string entitlement;
        public string Entitlement
        {
            get { return entitlement; }
            set
            {
                entitlement = value;
                OnPropertyChanged(nameof(Entitlement));
            }
        }

        private string taken;
        public string Taken
        {
            get { return taken; }
            set
            {
                taken = value;
                OnPropertyChanged(nameof(Taken));
            }
        }

        private string scheduled;
        public string Scheduled
        {
            get { return scheduled; }
            set
            {
                scheduled = value;
                OnPropertyChanged(nameof(Scheduled));
            }
        }

        private string balance;
        public string Balance
        {
            get { return balance; }
            set
            {
                balance = value;
                OnPropertyChanged(nameof(Balance));
            }
        }

        private double bankBalance;
        public double BankBalance
        {
            get { return bankBalance; }
            set
            {
                bankBalance = value;
                OnPropertyChanged(nameof(BankBalance));
            }
        }

        /// <summary>
        /// Unlike the properties above, these auto-properties raise no change notification, and the
        /// constructor never sets them.
        /// </summary>
        public bool IsContract { get; set; }

        public bool IsVacation { get; set; }

        public List<ExpiringBalanceString> ExpiringBalances { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Both parameters are optional; when a record is given but name is null, Bank becomes an
        /// empty string rather than null.
        /// </summary>
        public BalanceItemData(ESS.services.Classes.BalanceItem balanceItem = null, string name = null)
        {
            if (balanceItem != null)
            {
                Type = balanceItem.BalanceType;

                if (name != null)
                {
                    Bank = name;
                }
                else
                {
                    Bank = "";
                }

                #region 3.1+ Check for Vacation Type

                // Raw day counts are shown only when all three conditions hold: version at least
                // 3.1, the system is set to count vacation in days, and the record's type is 1.
                if (App.Singleton.Version >= 3.1f && App.Singleton.SystemOptions.VacationType == DORLALIA.Services.Foundation.Common.VacationTypes.Days && Type == 1)
                {
                    Entitlement = balanceItem.Entitlement.ToString();
                    Taken = balanceItem.Taken.ToString();
                    Scheduled = balanceItem.Scheduled.ToString();
                    Balance = CalculateBalance(balanceItem, false);
                }
                else
                {
                    // In this branch the record's amounts are treated as minutes and shown as
                    // hours:minutes.
                    Entitlement = GetTimeString(balanceItem.Entitlement);
                    Taken = GetTimeString(balanceItem.Taken);
                    Scheduled = GetTimeString(balanceItem.Scheduled);
                    Balance = CalculateBalance(balanceItem, true);
                }

                #endregion
            }
            else
            {
                // Placeholder state for a missing record; Type -1 marks it apart from real balance
                // types.
                Type = -1;
                Bank = null;
                Entitlement = null;
                Taken = null;
                Scheduled = null;
                Balance = null;
                BankBalance = 0.0d;
            }
        }

        protected virtual void OnPropertyChanged(string prop)
        { 
            // The null-conditional call skips raising when there are no subscribers, so setter
            // calls made inside the constructor notify nobody.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }

        private string CalculateBalance(ESS.services.Classes.BalanceItem balanceItem, bool isHours = true)
        {

            // Remaining amount is entitlement minus taken minus scheduled, e.g. 480 - 120 - 60 =
            // 300, and it can go negative.
            double bal = balanceItem.Entitlement - balanceItem.Taken - balanceItem.Scheduled;

            // Kept unformatted so callers get a numeric balance alongside the Balance string.
            BankBalance = bal;

            if (isHours)
            {
                return GetTimeString(bal);
            }
            else
            {
                return bal.ToString();
            }
        }

        private string GetTimeString(double time)
        {
            // The input is minutes: 150 gives TotalHours 2.5, which is floored to 2, and the mm
            // specifier gives 30, so the result is "2:30"; 1500 gives "25:00" because whole hours
            // are not wrapped into days.
            TimeSpan timeSpan1 = TimeSpan.FromMinutes(time);

            // Negative hours use Ceiling so they truncate toward zero, e.g. -150 minutes gives -2
            // rather than -3, with the minutes part still shown as 30.
            if (timeSpan1.TotalHours < 0)
            {
                return string.Format("{0}:{1:mm}", Math.Ceiling(timeSpan1.TotalHours), timeSpan1);
            }
            else
            {
                return string.Format("{0}:{1:mm}", Math.Floor(timeSpan1.TotalHours), timeSpan1);
            }
        }
    }
}

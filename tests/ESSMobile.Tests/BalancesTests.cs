using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EssServer;
using Newtonsoft.Json;
using Xunit;

namespace ESSMobile.Tests
{
    [Collection("App")]
    public class BalancesTests
    {
        readonly AppFixture app;

        public BalancesTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void BalancesShowEachBanksTakenScheduledAndBalanceThenTheContract()
        {
            List<TimeOffDay> held = app.Server.Data.TimeOffDays.ToList();
            app.Server.Data.TimeOffDays.RemoveAll(d => d.EmployeeID == 101);
            app.Server.Data.TimeOffDays.Add(new TimeOffDay { EmployeeID = 101, BalanceType = 1, Date = DateTime.Today, Minutes = 240 });
            try
            {
                app.LogIn("amartin", "Welcome1");
                app.Phone.Run("tab More");
                string screen = app.Phone.Run("tap Balances");

                Assert.Contains("row 0: Label 'Vacation' | Label '• Taken: 0:00' | Label '• Scheduled: 4:00' | Label '• Balance: 116:00' | Label '• 16.00 Will expire: ", screen);
                Assert.Contains("row 1: Label 'Sick' | Label '• Taken: 0:00' | Label '• Scheduled: 0:00' | Label '• Balance: 40:00'", screen);
                Assert.Contains("Label 'Contract balance' | Label '• Monthly contracted hours: 140.00' | Label '• Current contract balance:", screen);
            }
            finally
            {
                app.Server.Data.TimeOffDays.Clear();
                app.Server.Data.TimeOffDays.AddRange(held);
            }
        }

        [Fact]
        public async Task TimeOffBeforeTheDateIsTakenFromItScheduledOtherYearsNotCountedAndTheNumberNamesTheEmployee()
        {
            var info = JsonConvert.DeserializeObject<EmployeeInfo>(await (await app.Server.PostAsync("Foundation/Login", new { username = "slee", password = "Welcome2", culture = "en" })).Content.ReadAsStringAsync());
            var days = new[] { "2040-06-01", "2040-06-15", "2040-12-31", "2039-12-31" }.Select(d => new TimeOffDay { EmployeeID = 102, BalanceType = 1, Date = DateTime.Parse(d), Minutes = 60 }).ToList();
            app.Server.Data.TimeOffDays.AddRange(days);
            try
            {
                var reply = await app.Server.PostAsync("Balances/GetBalances", new { Session = info.Session, EmployeeID = 101, Date = "2040-06-15", EmployeeNumber = "E102", StoreID = 3 });
                var bank = JsonConvert.DeserializeObject<List<EssServer.Services.BalanceItem>>(await reply.Content.ReadAsStringAsync()).Single();
                var contract = await app.Server.PostAsync("Balances/GetContractBalance", new { Session = info.Session, EmployeeID = 102, Date = "2040-06-15" });

                Assert.Equal((1, 60.0, 120.0), (bank.BalanceType, bank.Taken, bank.Scheduled));
                Assert.Equal("null", await contract.Content.ReadAsStringAsync());
            }
            finally
            {
                app.Server.Data.TimeOffDays.RemoveAll(days.Contains);
            }
        }
    }
}

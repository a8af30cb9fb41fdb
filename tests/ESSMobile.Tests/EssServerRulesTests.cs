using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using DORLALIA.Services.Foundation.Base.Fiscal;
using DORLALIA.Services.Foundation.Base.KPIs;
using EssServer;
using Newtonsoft.Json;
using Xunit;

namespace ESSMobile.Tests
{
    public class EssServerRulesTests : IClassFixture<EssServerFixture>
    {
        readonly EssServerFixture server;

        public EssServerRulesTests(EssServerFixture server)
        {
            this.server = server;
        }

        async Task<T> Read<T>(Task<System.Net.Http.HttpResponseMessage> post)
        {
            var response = await post;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
        }

        async Task<Session> LogIn()
        {
            EmployeeRecord employee = server.Data.Employees[0];
            var info = await Read<EmployeeInfo>(server.PostAsync("Foundation/Login", new { username = employee.UserName, password = employee.Password, culture = "en" }));
            return info.Session;
        }

        [Fact]
        public async Task WrongPasswordIsAnInvalidLoginWithoutSession()
        {
            var info = await Read<EmployeeInfo>(server.PostAsync("Foundation/Login", new { username = server.Data.Employees[0].UserName, password = "wrong", culture = "en" }));

            Assert.Equal(LoginResult.InvalidUsernameOrPassword, info.LoginResult);
            Assert.Null(info.Session);
        }

        [Fact]
        public async Task UnknownOrExpiredSessionIsRefusedWith401()
        {
            var unknown = await server.PostAsync("Foundation/GetKPIs", new { session = new Session { SessionKey = "unknown", Culture = "en" } });
            Assert.Equal(HttpStatusCode.Unauthorized, unknown.StatusCode);

            Session session = await LogIn();
            await Read<List<KPI>>(server.PostAsync("Foundation/GetKPIs", new { session }));
            await server.Client.PostAsync(server.Url + "admin/expire?session=" + session.SessionKey, null);

            var expired = await server.PostAsync("Foundation/GetKPIs", new { session });
            Assert.Equal(HttpStatusCode.Unauthorized, expired.StatusCode);
        }

        [Fact]
        public async Task FiscalWeeksRunFiftyTwoToAYearFromTheStartDate()
        {
            DateTime start = server.Data.FiscalCalendar.StartDate;

            var weeks = await Read<List<FiscalWeek>>(server.PostAsync("Foundation/GetFiscalWeeksForScheduler", new { session = await LogIn() }));

            Assert.Equal(52 * server.Data.FiscalCalendar.Years, weeks.Count);
            Assert.Equal(start, weeks[0].WeekStartingDate);
            Assert.Equal(start.AddDays(363), weeks[51].WeekEndingDate);
            Assert.Equal((1, start.AddDays(364)), (weeks[52].Week, weeks[52].WeekStartingDate));
            Assert.Equal(weeks[0].Year + 1, weeks[52].Year);
        }
    }
}

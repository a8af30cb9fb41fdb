using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Base.Options;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xunit;

namespace ESSMobile.Tests
{
    public class FoundationRulesTests
    {
        [Fact]
        public void SystemOptionsStartWithUsableDefaults()
        {
            var options = new SystemOptions();

            Assert.Equal(30, options.MinutesPerSlot);
            Assert.Equal(4, options.SlotsPerSegment);
            Assert.Equal(DateTime.MinValue, options.StartDate);
            Assert.Equal(DateTime.MaxValue, options.EndDate);
        }

        [Fact]
        public void DefaultAvailabilityTakesRowsWithoutCreatingLists()
        {
            var availability = new DefaultEmployeeAvailability();

            availability.Requested.Add(new EmployeeAvailabilityRequestDay { DayOfWeek = DayOfWeek.Monday, Start = 540, End = 1020 });

            Assert.Empty(availability.Default);
            Assert.Single(availability.Requested);
        }

        [Theory]
        [InlineData(5, 2)]
        [InlineData(10, 3)]
        [InlineData(19, 3)]
        [InlineData(20, 4)]
        public void EmployeeStatusFollowsTheHistorySpans(int day, byte expected)
        {
            var employee = new Employee { EmployeeStatusID = 4 };
            employee.EmployeeHistory = new List<EmployeeHistoryItem>
            {
                new EmployeeHistoryItem { ChangeDate = new DateTime(2026, 1, 20), EmployeeStatusID = 3 },
                new EmployeeHistoryItem { ChangeDate = new DateTime(2026, 1, 10), EmployeeStatusID = 2 },
            };

            Assert.Equal(expected, employee.GetEmployeeStatusForDate(new DateTime(2026, 1, day)));
        }

        [Fact]
        public void EmployeeWithoutHistoryKeepsItsStatus()
        {
            var employee = new Employee { EmployeeStatusID = 7 };

            Assert.Equal(7, employee.GetEmployeeStatusForDate(new DateTime(2026, 1, 1)));
        }
    }
}

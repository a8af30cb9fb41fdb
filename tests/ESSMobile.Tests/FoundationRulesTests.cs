/*
 * Checks how an employee's status for a date is read from the current status and a list of dated
 * changes, including an employee with no history at all.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.EmployeeManagement;
using Xunit;

namespace ESSMobile.Tests
{
    public class FoundationRulesTests
    {
        [Theory]
        [InlineData(5, 2)]
        [InlineData(10, 3)]
        [InlineData(19, 3)]
        [InlineData(20, 4)]
        public void EmployeeStatusFollowsTheHistorySpans(int day, byte expected)
        {
            var employee = new Employee { EmployeeStatusID = 4 };
            // Listed newest first. The expected values show each entry's status holding before its
            // ChangeDate: day 5 gives 2, days 10 to 19 give 3, and day 20 on gives the current 4.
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

namespace DORLALIA.Services.Foundation.Base.Company
{
    /// <summary>
    /// Employee status IDs that UK and Irish payroll treats apart; compared with EmployeeStatusID.
    /// </summary>
    public enum UKEmployeeStatus : byte
    {
        OnOvertimeContract = 1,
        OnSalary = 2,
    }
}

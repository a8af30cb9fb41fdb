namespace DORLALIA.Services.Foundation.Base.Company
{
    /// <summary>
    /// Employee status IDs that German payroll treats apart; compared with EmployeeStatusID.
    /// </summary>
    public enum DEEmployeeStatus : byte
    {
        ActiveWithContract = 1,
        OnHoliday = 2,
        OnSalary = 3,
    }
}

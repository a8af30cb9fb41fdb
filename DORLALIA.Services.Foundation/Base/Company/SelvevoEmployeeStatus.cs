namespace DORLALIA.Services.Foundation.Base.Company
{
    /// <summary>
    /// Employee status IDs that Selvevo payroll treats apart; compared with EmployeeStatusID.
    /// </summary>
    public enum SelvevoEmployeeStatus : byte
    {
        OnSalary = 1,
        OnZeroContract = 2,
    }
}

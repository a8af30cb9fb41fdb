namespace DORLALIA.Services.Foundation.Base.Company
{
    /// <summary>
    /// Employee status IDs that Dutch payroll treats apart; compared with EmployeeStatusID.
    /// </summary>
    public enum NLEmployeeStatus : byte
    {
        ActiveWithContract = 1,
    }
}

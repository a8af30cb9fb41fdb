namespace DORLALIA.Services.Foundation.Base.Company
{
    /// <summary>
    /// Employee status IDs that ZaldeVia payroll treats apart; compared with EmployeeStatusID.
    /// </summary>
    public enum ZaldeViaEmployeeStatus : byte
    {
        OnZeroContract = 1,
    }
}

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// Employee status IDs that payroll treats apart in every country; compared with
    /// EmployeeStatusID.
    /// </summary>
    public enum EnumEmployeeStatus : byte
    {
        Auxilary = 2,
    }
}

using System;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    /// <summary>
    /// A store an employee is borrowed by.
    /// </summary>
    [T4TS.TypeScriptInterface]
    public class BorrowedStoreInfo
    {
        public int StoreID { get; set; }
        public string StoreCode { get; set; }
        public string StoreName { get; set; }
    }
}

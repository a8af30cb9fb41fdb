using System;
using Fenbero.services.Classes;

namespace ESS.Service.Classes
{
    /// <summary>
    /// The signed-in employee and the session the server opened; ESSVisibleTabs lists the components shown, as comma-separated numbers.
    /// </summary>
    public class EmployeeInfo
    {
        public LoginResult LoginResult { get; set; }
        public Session Session { get; set; }
        public int EmployeeID { get; set; }
        public string EmployeeNumber { get; set; }
        public string Name { get; set; }
        public int StoreID { get; set; }
        public string StoreCodeName { get; set; }
        public int CurrencyID { get; set; }
        public int FileID { get; set; }
        public string ESSVisibleTabs { get; set; }
        public bool AcknowledgeTimeCards { get; set; }
        public bool ShiftExchangeEnabled { get; set; }
    }
}

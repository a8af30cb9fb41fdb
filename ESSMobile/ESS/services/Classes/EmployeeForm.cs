using System.Collections.Generic;
using System.Linq;
using DORLALIA.Services.Foundation.Communication;

namespace ESS.services.Classes
{
    /// <summary>
    /// A store form an employee fills in: the foundation's EmployeeForms as the app shows it.
    /// </summary>
    public class EmployeeForm
    {
        public EmployeeForm()
        {
            Questions = new List<EmployeeFormQuestion>();
        }

        public EmployeeForm(EmployeeForms form)
        {
            FormID = form.EmployeeFormsID;
            Name = form.EmployeeFormName;
            Questions = form.EmployeeFormsQuestions.Select(q => new EmployeeFormQuestion(q)).ToList();
        }

        public int FormID { get; set; }
        public string Name { get; set; }
        public List<EmployeeFormQuestion> Questions { get; set; }
    }
}

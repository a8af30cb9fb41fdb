/*
 * Wraps FormsManagerProxy calls for employee forms, filling in the signed-in employee's session
 * and store ID from App.Singleton so callers pass only form-specific values. A lazily created
 * shared instance lists the store's forms for the current day, fetches a form's questions, saves
 * answers with images, and gets review audit grades.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using ESS.services.Classes;
using DORLALIA.Services.Foundation.StoreVisit;

namespace ESSMobile.Managers
{
    public class FormsManager
    {
        static FormsManager instance;
        public static FormsManager Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards.
                if (instance == null)
                {
                    instance = new FormsManager();
                }
                return instance;
            }
        }

        public async Task<List<EmployeeForm>> GetFormsForESS()
        {
            // The invariant culture keeps the year-month-day string the same whatever the device's
            // regional settings are.
            return await FormsManagerProxy.GetFormsForESS(App.Singleton.Employee.Session, App.Singleton.Employee.StoreID, DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        public async Task<List<EmployeeFormQuestion>> GetFormQuestionsForESS(int formID)
        {
            return await FormsManagerProxy.GetFormQuestionsForESS(App.Singleton.Employee.Session, formID);
        }

        public async Task SaveFormAnswers(int formID, List<EmployeeFormQuestion> questions, List<EmployeeFormImage> images)
        {
            // Answers are saved against the employee's current store ID.
            await FormsManagerProxy.SaveFormAnswers(App.Singleton.Employee.Session, formID, App.Singleton.Employee.StoreID, questions, images);
        }

        public async Task<List<ReviewAuditGrade>> GetReviewAuditGrades()
        {
            return await FormsManagerProxy.GetReviewAuditGrades(App.Singleton.Employee.Session);
        }
    }
}

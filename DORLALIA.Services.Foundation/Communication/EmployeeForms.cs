/*
 * Data shapes for employee forms and their responses. EmployeeForms holds a form's schedule,
 * creator, targeting fields and flags together with its EmployeeQuestions, and each question
 * carries EmployeeQuestionTranslation entries keyed by culture. FormResponses and
 * FormResponseAnswers describe a submitted response and its answer to each question. The
 * constructors make the question and translation lists empty rather than null.
 */
using DORLALIA.Services.Foundation.Common;
using System;
using System.Collections.Generic;
using T4TS;

namespace DORLALIA.Services.Foundation.Communication
{

    [TypeScriptInterface]
    public class EmployeeForms
    {
        public int EmployeeFormsID { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// EndDate is nullable while StartDate is not, so an unset StartDate stays at
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? EndDate { get; set; }
        public List<EmployeeQuestions> EmployeeFormsQuestions { get; set; }
        public DateTime CreatedDate { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedByUsername { get; set; }
        public string EmployeeFormName { get; set; }
        /// <summary>
        /// The targeting fields from LocationID through JobTitle default to null, not to empty
        /// lists, so consumers must check them for null before use.
        /// </summary>
        public int? LocationID { get; set; } = null;
        public int? StoreID { get; set; } = null;
        public int? StoreAttributeID { get; set; } = null;
        public List<int> CustomStoreGroup { get; set; } = null;
        public List<int> EmployeeStatus { get; set; } = null;
        public List<int> JobTitle { get; set; } = null;
        public List<EmployeeQuestionTranslation> EmployeeFormNameTranslation { get; set; }
        public bool IsSurvey { get; set; }
        public bool EnableNotification { get; set; }
        public int RecurrenceFrequency { get; set; }
        public FormType FormType { get; set; }
        /// <summary>
        /// IsStore and IsLocation are nullable, so each has three states: true, false or unset.
        /// </summary>
        public bool? IsStore { get; set; }
        public bool? IsLocation { get; set; }
        public int? TaskID { get; set; } = null;
        /// <summary>
        /// default for a string is null.
        /// </summary>
        public string CompletedBy { get; set; } = default;
        public EmployeeForms()
        {
            EmployeeFormsQuestions = new List<EmployeeQuestions>();
            EmployeeFormNameTranslation = new List<EmployeeQuestionTranslation>();
        }
    }

    [TypeScriptInterface]
    public class EmployeeQuestions
    {
        public int EmployeeQuestionID { get; set; }
        public string Text { get; set; }
        public ScoringTypes ScoringType { get; set; }
        public List<EmployeeQuestionTranslation> Translations { get; set; }
        public bool IsActive { get; set; }
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Translations starts empty so callers can add entries without a null check.
        /// </summary>
        public EmployeeQuestions()
        {
            Translations = new List<EmployeeQuestionTranslation>();
        }
    }

    [TypeScriptInterface]
    public class EmployeeQuestionTranslation
    {
        public string Culture { get; set; }
        public string Text { get; set; }
    }

    [TypeScriptInterface]
    public class FormResponseAnswers
    {
        public int FormQuestionID { get; set; }
        public string Question { get; set; }
        public int Answer { get; set; }
        public string Comment { get; set; }
        public ScoringTypes ScoringType { get; set; }
        public bool HasPictures { get; set; }
        public string TextAnswer { get; set; }
    }

    [TypeScriptInterface]
    public class FormResponses
    {
        public int FormResponseID { get; set; }
        public int EmployeeID { get; set; }
        public string StoreCodeName { get; set; }
        public string EmployeeName { get; set; }
        public int FormID { get; set; }
        /// <summary>
        /// DateCompleted is not nullable and stays at DateTime.MinValue if it is never set.
        /// </summary>
        public DateTime DateCompleted { get; set; }
        public int StoreID { get; set; }
    }
}

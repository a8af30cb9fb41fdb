/*
 * Shows one survey as a modal page, one question at a time, and saves the employee's answers. The
 * constructor stores the survey and fills the fixed radio option lists. On the first OnAppearing,
 * Refresh loads the questions, audit grades and maximum mark, builds the grade and score options
 * and shows the first question. Next and Previous move currentQuestion through
 * survey.SurveyQuestions, and SetRepsonseValues shows the matching picker and restores that
 * question's stored answer. Answers are written straight into the question objects, and Finish
 * sends the whole list to the server and closes the modal.
 */
using ESS.services.Classes;
using ESSMobile.Controls;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.EmployeeManagement;
using DORLALIA.Services.Foundation.StoreVisit;
using Fenbero.services.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using RadioButton = ESSMobile.Controls.RadioButton;

namespace ESSMobile.Components.Surveys.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyResponsePage : ContentPage
    {
        /// <summary>
        /// Its SurveyQuestions list is replaced on first load; its question objects then hold the
        /// answers until they are saved.
        /// </summary>
        private readonly ESSSurvey survey;
        /// <summary>
        /// Fetched in Refresh and turned into GradePicker options by SetGradesAndMarks.
        /// </summary>
        private List<ReviewAuditGrade> grades;
        /// <summary>
        /// maxMark sets how many entries ScorePicker gets; questionNumber and questionCount back
        /// the bound properties below.
        /// </summary>
        private int maxMark, questionNumber, questionCount;
        /// <summary>
        /// Picker for the current question's scoring type, or null for text questions; set by
        /// ShowResponsePicker and cleared by HideAllResponseTypes.
        /// </summary>
        private RadioButton currentRadioButton;
        /// <summary>
        /// Navigation finds this with IndexOf in survey.SurveyQuestions, so it must be an element
        /// of that list; it stays null until SetupQuestions runs.
        /// </summary>
        private ESSSurveyQuestion currentQuestion;
        string question;
        /// <summary>
        /// Lets Refresh load data only once, so a later OnAppearing does not fetch the questions
        /// again and replace the answered list.
        /// </summary>
        bool firstLoad = true;
        private readonly List<EmployeeFormImage> images;

        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

        /// <summary>
        /// The setters raise OnPropertyChanged by name because the page is its own BindingContext,
        /// so the XAML updates when the values change.
        /// </summary>
        public int QuestionNumber { get { return questionNumber; } set { questionNumber = value; OnPropertyChanged("QuestionNumber"); } }
        public int QuestionCount { get { return questionCount; } set { questionCount = value; OnPropertyChanged("QuestionCount"); } }
        public string Question { get { return question; } set { question = value; OnPropertyChanged("Question"); } }
        public string SurveyName { get; set; }

        /// <summary>
        /// Builds the XAML only; survey stays null, so Refresh loads nothing.
        /// </summary>
        public SurveyResponsePage()
        {
            InitializeComponent();
        }

        public SurveyResponsePage(ESSSurvey survey)
        {
            // The survey is stored first, and InitializeComponent runs before SetupAnswerPickers
            // because the pickers it fills are created by the XAML.
            this.survey = survey;
            InitializeComponent();
            SurveyName = survey.Name;
            On<iOS>().SetUseSafeArea(true);
            SetupAnswerPickers();
            images = new List<EmployeeFormImage>();
            BindingContext = this;
        }

        /// <summary>
        /// Must be async void because it overrides a void method; the busy indicator stays up while
        /// Refresh awaits.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            HelperMethods.ShowBusyIndicator();
            await Refresh();
            HelperMethods.HideBusyIndicator();
        }

        private async System.Threading.Tasks.Task Refresh()
        {
            try
            {
                if (survey != null && firstLoad)
                {
                    HelperMethods.ShowBusyIndicator();
                    // Replaces whatever question list the survey already held with the list
                    // fetched for this employee session.
                    survey.SurveyQuestions = await ESSMobile.Managers.SurveysManagerProxy.GetEmployeeSurveyQuestionsForESS(App.Singleton.Employee.Session, survey.SurveyID);
                    // With a single question there is no next one, so Finish is shown straight
                    // away.
                    if (survey.SurveyQuestions.Count == 1)
                    {
                        NextArrow.IsVisible = false;
                        FinishButton.IsVisible = true;
                    }
                    else
                    {
                        NextArrow.IsVisible = true;
                        FinishButton.IsVisible = false;
                    }

                    grades = await ESSMobile.Managers.FormsManager.Instance.GetReviewAuditGrades();
                    maxMark = App.Singleton.SystemOptions.StoreAuditScoreMax;

                    // Runs after grades and maxMark are loaded and before SetupQuestions, because
                    // SetRepsonseValues picks its selection from the pickers' ItemsSource.
                    SetGradesAndMarks();
                    QuestionNumber = 1;
                    QuestionCount = survey.SurveyQuestions.Count;
                    SetupQuestions();
                    HelperMethods.HideBusyIndicator();
                    firstLoad = false;
                }

            }
            catch (ESSMobile.Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        /// <summary>
        /// The option values are what gets stored in a question's Answer: -1 means N/A in every
        /// list, yes and true are 1, no and false are 0, and the five-point scales run from 0 to 4.
        /// </summary>
        private void SetupAnswerPickers()
        {
            var yesNo = new List<RadioOption>
            {
                new RadioOption {Text=LanguageStrings.All_Yes,Value = 1 },
                new RadioOption {Text=LanguageStrings.All_No,Value = 0 },
                new RadioOption {Text=LanguageStrings.All_NA,Value = -1 },
            };

            var trueFalse = new List<RadioOption>
            {
                new RadioOption {Text=LanguageStrings.StoreVisit_True,Value = 1 },
                new RadioOption {Text=LanguageStrings.StoreVisit_False,Value = 0 },
                new RadioOption {Text=LanguageStrings.All_NA,Value = -1 },
            };

            var likelyunlikely = new List<RadioOption>
            {
                new RadioOption {Text=LanguageStrings.All_Unlikely,Value = 0 },
                new RadioOption {Text=LanguageStrings.All_SomewhatUnlikely,Value = 1 },
                new RadioOption {Text=LanguageStrings.All_Neutral,Value = 2 },
                new RadioOption {Text=LanguageStrings.All_SomewhatLikely,Value = 3 },
                new RadioOption {Text=LanguageStrings.All_Likely,Value = 4 },
                new RadioOption {Text=LanguageStrings.All_NA,Value = -1 },
            };

            var agreedisagree = new List<RadioOption>
            {
                new RadioOption {Text=LanguageStrings.All_Disagree,Value = 0 },
                new RadioOption {Text=LanguageStrings.All_SomewhatDisagree,Value = 1 },
                new RadioOption {Text=LanguageStrings.All_Neutral,Value = 2 },
                new RadioOption {Text=LanguageStrings.All_SomewhatAgree,Value = 3 },
                new RadioOption {Text=LanguageStrings.All_Agree,Value = 4 },
                new RadioOption {Text=LanguageStrings.All_NA,Value = -1 },
            };

            YesNoPicker.ItemsSource = yesNo;
            TrueFalsePicker.ItemsSource = trueFalse;
            LikelyUnlikelyPicker.ItemsSource = likelyunlikely;
            AgreeDisagreePicker.ItemsSource = agreedisagree;
        }

        /// <summary>
        /// Grade options use ReviewAuditGradeID as their value, and an N/A option is appended to
        /// each list.
        /// </summary>
        private void SetGradesAndMarks()
        {
            if (grades != null && grades.Count > 0)
            {
                var gradesoptions = new List<RadioOption>();
                foreach (var g in grades)
                {
                    gradesoptions.Add(new RadioOption
                    {
                        Text = g.Name,
                        Value = g.ReviewAuditGradeID
                    });
                }
                gradesoptions.Add(new RadioOption { Text = LanguageStrings.All_NA, Value = -1 });
                GradePicker.ItemsSource = gradesoptions;
                // Selects N/A, the last entry, as the default grade.
                GradePicker.SelectedOption = gradesoptions[gradesoptions.Count - 1];
            }

            if (maxMark > 0)
            {
                var mark = new List<RadioOption>();

                // Labels start at 1 but values start at 0; with maxMark 5 the labels are "1" to
                // "5", the values are 0 to 4, and N/A is -1.
                for (int i = 1; i < maxMark + 1; i++)
                {
                    mark.Add(new RadioOption
                    {
                        Text = i.ToString(),
                        Value = i - 1
                    });
                }
                mark.Add(new RadioOption { Text = LanguageStrings.All_NA, Value = -1 });

                ScorePicker.ItemsSource = mark;
            }
        }

        /// <summary>
        /// Moves forward only when the current question is in the list and its Answer is above -2;
        /// every option value above is -1 or more.
        /// </summary>
        void NextQuestion(object sender, EventArgs e)
        {
            var currentIndex = survey.SurveyQuestions.IndexOf(currentQuestion);
            if (currentIndex >= 0 && currentQuestion.Answer > -2)
            {
                if (currentIndex < survey.SurveyQuestions.Count)
                {
                    currentQuestion = survey.SurveyQuestions[currentIndex + 1];
                    SetRepsonseValues();
                    QuestionNumber++;
                }
                // Example: with 4 questions, moving from index 2 to 3 gives 2 + 1 == 4 - 1, so
                // Next is hidden and Finish is shown.
                if (currentIndex + 1 == survey.SurveyQuestions.Count - 1)
                {
                    NextArrow.IsVisible = false;
                    FinishButton.IsVisible = true;
                }
            }
            PreviousArrow.IsVisible = true;
        }

        /// <summary>
        /// Going back always restores Next and hides Finish; the index is clamped at 0, and
        /// reaching the first question hides the Previous arrow.
        /// </summary>
        void PreviousQuestion(object sender, EventArgs e)
        {
            NextArrow.IsVisible = true;
            FinishButton.IsVisible = false;
            var currentIndex = survey.SurveyQuestions.IndexOf(currentQuestion) - 1;
            if (currentIndex < 0) { currentIndex = 0; }
            if (currentIndex == 0) { PreviousArrow.IsVisible = false; }
            currentQuestion = survey.SurveyQuestions[currentIndex];
            SetRepsonseValues();
            QuestionNumber--;
        }

        /// <summary>
        /// Clears currentRadioButton so that a text question, which sets no picker, leaves it null.
        /// </summary>
        void HideAllResponseTypes()
        {
            currentRadioButton = null;
            YesNoPicker.IsVisible = false;
            TrueFalsePicker.IsVisible = false;
            GradePicker.IsVisible = false;
            ScorePicker.IsVisible = false;
            LikelyUnlikelyPicker.IsVisible = false;
            AgreeDisagreePicker.IsVisible = false;
            AnswerView.IsVisible = false;
        }

        /// <summary>
        /// A scoring type with no case here leaves every response view hidden.
        /// </summary>
        void ShowResponsePicker(ScoringTypes type)
        {
            switch (type)
            {
                case ScoringTypes.Score:
                    ScorePicker.IsVisible = true;
                    currentRadioButton = ScorePicker;
                    break;

                case ScoringTypes.Grade:
                    GradePicker.IsVisible = true;
                    currentRadioButton = GradePicker;
                    break;

                case ScoringTypes.TrueFalse:
                    TrueFalsePicker.IsVisible = true;
                    currentRadioButton = TrueFalsePicker;
                    break;

                case ScoringTypes.YesNo:
                    YesNoPicker.IsVisible = true;
                    currentRadioButton = YesNoPicker;
                    break;

                case ScoringTypes.LikelyUnlikely:
                    LikelyUnlikelyPicker.IsVisible = true;
                    currentRadioButton = LikelyUnlikelyPicker;
                    break;

                case ScoringTypes.AgreeDisagree:
                    AgreeDisagreePicker.IsVisible = true;
                    currentRadioButton = AgreeDisagreePicker;
                    break;

                case ScoringTypes.Text:
                    AnswerView.IsVisible = true;
                    currentRadioButton = null;
                    break;
            }
        }
        void SetupQuestions()
        {
            if (survey.SurveyQuestions != null && survey.SurveyQuestions.Count > 0)
            {
                currentQuestion = survey.SurveyQuestions[0];
                SetRepsonseValues();
            }
        }

        /// <summary>
        /// Runs on every change of question: it shows only the matching response view, restores the
        /// stored answer and resizes the progress bar.
        /// </summary>
        void SetRepsonseValues()
        {
            HideAllResponseTypes();
            Question = currentQuestion.Question;
            ShowResponsePicker((ScoringTypes)currentQuestion.QuestionType);
            if (currentRadioButton != null)
            {
                var options = currentRadioButton.ItemsSource;
                if (options != null)
                    currentRadioButton.SelectedOption = options.FirstOrDefault(x => x.Value == currentQuestion.Answer);
            }
            else if (AnswerView.IsVisible)
            {
                AnswerEditor.Text = currentQuestion.AnswerText;
            }
            var currentIndex = survey.SurveyQuestions.IndexOf(currentQuestion);
            // Example: at index 1 of 4 questions on a page 400 wide, (1 + 1) / 4 * 400 gives a bar
            // width of 200.
            ProgressBar.WidthRequest = ((float)currentIndex + 1) / ((float)survey.SurveyQuestions.Count * 1f) * base.Width;
        }

        /// <summary>
        /// Sends the whole question list, with the answers written into it, and closes the modal
        /// before showing the saved alert.
        /// </summary>
        private async void SaveFormResponse()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                await ESSMobile.Managers.SurveysManagerProxy.SaveEmployeeSurvey(App.Singleton.Employee.Session, survey.SurveyID, survey.SurveyQuestions);
                await Navigation.PopModalAsync();
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_SurveyResponseSaved, null);
                HelperMethods.HideBusyIndicator();
            }
            catch (ESSMobile.Classes.BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        /// <summary>
        /// Writes the chosen option's Value straight into the current question; nothing is sent
        /// until Finish.
        /// </summary>
        public void RadioButtonSelected(RadioButtonSelectedEventArgs e)
        {
            currentQuestion.Answer = e.NewOption.Value;
        }

        /// <summary>
        /// Runs only while the text view is shown; a text answer stores Answer as -1 and keeps the
        /// text in AnswerText.
        /// </summary>
        private void ElementUnfocused(object sender, FocusEventArgs e)
        {
            if (AnswerView.IsVisible)
            {
                currentQuestion.Answer = -1;
                currentQuestion.AnswerText = AnswerEditor.Text;
            }
        }

        private async void CancelClicked(object sender, EventArgs e)
        {
            // Closes only if the user confirms; since nothing has been saved, the answers given so
            // far are dropped.
            if (await DisplayAlert("", LanguageStrings.ESS_SurveyProgressWillBeLost, LanguageStrings.All_OK, LanguageStrings.All_Cancel))
            {
                await Navigation.PopModalAsync();
            }
        }

        private void FinishClicked(object sender, EventArgs e)
        {
            // SaveFormResponse is async void, so this handler returns before the save completes.
            SaveFormResponse();
        }
    }
}

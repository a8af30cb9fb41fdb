/*
 * Steps an employee through a form's questions one at a time, writing each chosen answer and
 * comment onto the question objects, then collects photos and submits everything. On its first
 * appearance, Refresh loads the questions and audit grades, builds the grade and score options and
 * shows the first question. NextQuestion and PreviousQuestion move currentQuestion through
 * form.Questions, and SetRepsonseValues switches the visible picker and restores the stored
 * answer. After the last question the answer area is swapped for a photo area, where camera or
 * gallery images are base64-encoded into the images list and shown as thumbnails. FinishClicked
 * sends the form ID, questions and images to FormsManager and closes the modal page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ESS.services.Classes;
using ESSMobile.Classes;
using ESSMobile.Controls;
using ESSMobile.Managers;
using FFImageLoading.Forms;
using DORLALIA.Services.Foundation.Common;
using DORLALIA.Services.Foundation.StoreVisit;
using Fenbero.services.Classes;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Convert = System.Convert;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using Path = System.IO.Path;
using Picker = Xamarin.Forms.Picker;
using RadioButton = ESSMobile.Controls.RadioButton;

namespace ESSMobile.Components.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormResponsePage : ContentPage
    {
        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;
        private readonly EmployeeForm form;
        /// <summary>
        /// The question whose title and answer are on screen. Navigation finds its position with
        /// IndexOf, so it must be an element of form.Questions.
        /// </summary>
        private EmployeeFormQuestion currentQuestion;
        /// <summary>
        /// Photos in the order they were added. Deletion removes them by reference, so each
        /// thumbnail is tied to its own instance.
        /// </summary>
        private readonly List<EmployeeFormImage> images;
        /// <summary>
        /// The picker shown for the current question, or null when the question's type has no
        /// matching picker. SetRepsonseValues uses it to restore the saved answer.
        /// </summary>
        private RadioButton currentRadioButton;
        /// <summary>
        /// A 1-based display counter kept in step with currentQuestion's index by NextQuestion and
        /// PreviousQuestion. It raises change notification because the page is its own binding
        /// context.
        /// </summary>
        public int QuestionNumber
        {
            get => questionNumber;
            set
            {
                questionNumber = value;
                OnPropertyChanged("QuestionNumber");
            }
        }

        public int QuestionCount
        {
            get => questionCount;
            set
            {
                questionCount = value;
                OnPropertyChanged("QuestionCount");
            }
        }

        public string FormName
        {
            get => formName;
            set
            {
                formName = value;
                OnPropertyChanged("FormName");
            }
        }

        public string Question
        {
            get => question;
            set
            {
                question = value;
                OnPropertyChanged("Question");
            }
        }

        
        /// <summary>
        /// Stops later OnAppearing calls from fetching the questions again, which would replace
        /// form.Questions and discard answers already recorded on them.
        /// </summary>
        private bool firstLoad = true;
        private int questionNumber;
        private int questionCount;
        private string question;
        private string formName;
        private List<ReviewAuditGrade> grades;
        private int maxMark;
        
        /// <summary>
        /// This constructor leaves form and images null, so Refresh does nothing and the photo
        /// methods have no list to add to.
        /// </summary>
        public FormResponsePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent must run before SetupAnswerPickers, because the pickers it fills are
        /// created by it. The page binds to itself so FormName, Question and the counters are
        /// visible to bindings.
        /// </summary>
        public FormResponsePage(EmployeeForm form)
        {
            On<iOS>().SetUseSafeArea(true);
            InitializeComponent();
            images = new List<EmployeeFormImage>();
            this.form = form;
            FormName = form.Name;
            BindingContext = this;
            SetupAnswerPickers();
        }

        /// <summary>
        /// Value convention shared by both lists: 1 means yes or true, 0 means no or false, and -1
        /// means N/A. SetRepsonseValues matches the stored Answer against these values.
        /// </summary>
        private void SetupAnswerPickers()
        {
            var yesNo = new List<RadioOption>
            {
                new RadioOption {Text = LanguageStrings.All_Yes, Value = 1},
                new RadioOption {Text = LanguageStrings.All_No, Value = 0},
                new RadioOption {Text = LanguageStrings.All_NA, Value = -1}
            };

            var trueFalse = new List<RadioOption>
            {
                new RadioOption {Text = LanguageStrings.StoreVisit_True, Value = 1},
                new RadioOption {Text = LanguageStrings.StoreVisit_False, Value = 0},
                new RadioOption {Text = LanguageStrings.All_NA, Value = -1}
            };

            YesNoPicker.ItemsSource = yesNo;
            TrueFalsePicker.ItemsSource = trueFalse;
        }

        /// <summary>
        /// async void is required to await inside this override, so exceptions other than
        /// BadSessionException are not caught here.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await Refresh();
        }

        private async Task Refresh()
        {
            try
            {
                if (form != null && firstLoad)
                {
                    HelperMethods.ShowBusyIndicator();
                    // The server's question list replaces whatever was on the form, and from here
                    // on answers and comments are stored on these objects.
                    form.Questions = await FormsManager.Instance.GetFormQuestionsForESS(form.FormID);
                    grades = await FormsManager.Instance.GetReviewAuditGrades();
                    maxMark = App.Singleton.SystemOptions.StoreAuditScoreMax;
                    SetGradesAndMarks();
                    QuestionNumber = 1;
                    QuestionCount = form.Questions.Count;
                    SetupQuestions();
                    HelperMethods.HideBusyIndicator();
                    firstLoad = false;
                }
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }

        /// <summary>
        /// Grade options use ReviewAuditGradeID as their Value, with N/A (-1) appended last and
        /// preselected. A Select question still gets its stored answer applied by SetRepsonseValues
        /// when shown.
        /// </summary>
        private void SetGradesAndMarks()
        {
            if (grades != null && grades.Count>0)
            {
                var pickerOptions = new List<RadioOption>();
                foreach (var grade in grades)
                {
                    pickerOptions.Add(new RadioOption() {Text = grade.Name, Value = grade.ReviewAuditGradeID});
                }

                pickerOptions.Add(new RadioOption(){Text = LanguageStrings.All_NA, Value = -1});
                GradePicker.ItemsSource = pickerOptions;
                GradePicker.SelectedOption = pickerOptions[pickerOptions.Count - 1];
            }

            // Example: maxMark 5 gives the texts "1" to "5" with values 0 to 4, plus N/A as -1, so
            // a stored Answer is one less than the score shown. If maxMark is 0 or below,
            // ScorePicker gets no options.
            if (maxMark > 0)
            {
                var values = new List<RadioOption>();
                for (int i = 1; i < maxMark+1; i++) //Needs to start at 1 or it won't be in line with manager in dashboard which has to start at 1
                {
                    values.Add(new RadioOption(){Text = i.ToString(), Value = i - 1}); //Value needs to start at 0 since averages are off
                }
                values.Add(new RadioOption(){Text = LanguageStrings.All_NA, Value = -1});
                ScorePicker.ItemsSource = values;
            }
        }

        /// <summary>
        /// With an empty or null list, currentQuestion stays null and no question is shown.
        /// </summary>
        private void SetupQuestions()
        {
            if (form.Questions != null && form.Questions.Count > 0)
            {
                currentQuestion = form.Questions[0];
                SetRepsonseValues();
            }
        }

        /// <summary>
        /// Moves on only when the current question is in the list and its Answer is above -2. Every
        /// value the pickers offer, N/A included, is -1 or higher.
        /// </summary>
        private void NextQuestion(object sender, EventArgs e)
        {
            var currentIndex = form.Questions.IndexOf(currentQuestion);
            if (currentIndex >= 0 && (currentQuestion.Answer > -2))
            {
                if (form.Questions.Count > currentIndex + 1)
                {
                    currentQuestion = form.Questions[currentIndex + 1];
                    SetRepsonseValues();
                    QuestionNumber++;
                }
                else
                {
                    AnswersLayout.IsVisible = false;
                    PicturesLayout.IsVisible = true;
                    NextArrow.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// take records whether the photo step was showing. In that case Back only redisplays the
        /// last question without moving the index. Example: with 3 questions, Back from photos
        /// shows question 3 and a second Back shows question 2.
        /// </summary>
        private void PreviousQuestion(object sender, EventArgs e)
        {
            var take = PicturesLayout.IsVisible;
            PicturesLayout.IsVisible = false;
            AnswersLayout.IsVisible = true;
            NextArrow.IsVisible = true;
            var currentIndex = form.Questions.IndexOf(currentQuestion);
            // On the first question the layouts are reset, but the index and number stay
            // unchanged.
            if (currentIndex >= 1)
            {
                if (!take)
                {
                    QuestionNumber--;
                    currentQuestion = form.Questions[currentIndex - 1];
                }

                SetRepsonseValues();
            }
        }


        /// <summary>
        /// Clears every picker so only the one chosen by ShowResponsePicker is visible. It also
        /// resets currentRadioButton for types with no case.
        /// </summary>
        private void HideAllResponseTypes()
        {
            currentRadioButton = null;
            YesNoPicker.IsVisible = false;
            TrueFalsePicker.IsVisible = false;
            GradePicker.IsVisible = false;
            ScorePicker.IsVisible = false;
        }

        /// <summary>
        /// A type without a case here leaves every picker hidden and currentRadioButton null.
        /// </summary>
        private void ShowResponsePicker(ScoringTypes type)
        {
            switch (type)
            {
                case ScoringTypes.Mark:
                    ScorePicker.IsVisible = true;
                    currentRadioButton = ScorePicker;
                    break;
                case ScoringTypes.Select:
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
            }
        }

        /// <summary>
        /// Restores the saved state of the current question. When no option's Value equals Answer,
        /// FirstOrDefault yields null and the selection is cleared.
        /// </summary>
        private void SetRepsonseValues()
        {
            HideAllResponseTypes();
            Question = currentQuestion.QuestionTitle;
            ShowResponsePicker(currentQuestion.Type);
            if (currentRadioButton != null)
            {
                var options = currentRadioButton.ItemsSource;
                if (options != null)
                {
                    currentRadioButton.SelectedOption =
                        options.FirstOrDefault(x => x.Value == currentQuestion.Answer);
                }
            }

            // The editor is reloaded from the question, so comments follow navigation in both
            // directions.
            CommentEditor.Text = currentQuestion.Comment;
        }

        /// <summary>
        /// The callback compares the chosen text with the localized labels, so cancelling or any
        /// other response does nothing.
        /// </summary>
        private void CameraButtonClicked(object sender, EventArgs e)
        {
            HelperMethods.DisplayOptions("", LanguageStrings.All_Cancel,
                (response) => {
                    if (response == LanguageStrings.ESS_TakeAPhoto)
                        TakePictureClicked();
                    else if (response == LanguageStrings.ESS_FromGallery)
                        FromGalleryClicked();
                }, LanguageStrings.ESS_TakeAPhoto, LanguageStrings.ESS_FromGallery);
        }
        
        /// <summary>
        /// Checks the camera permission and, if it is missing, shows the rationale alert when the
        /// platform suggests it, then requests the permission. The method stops if the permission
        /// is still not granted.
        /// </summary>
        private async void TakePictureClicked()
        {
            var cameraStatus = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if (cameraStatus != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Camera>())
                {
                    // Prompt the user with additional information as to why the permission is needed
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);
                }
                cameraStatus = await Permissions.RequestAsync<Permissions.Camera>();
                if (cameraStatus != PermissionStatus.Granted)
                    return;
            }
            
            var options = new Plugin.Media.Abstractions.StoreCameraMediaOptions
            {
                SaveMetaData = false
            };
            if (Plugin.Media.CrossMedia.Current.IsTakePhotoSupported && Plugin.Media.CrossMedia.Current.IsCameraAvailable)
            {
                var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(options);
                if (file != null)
                {
                    HelperMethods.ShowBusyIndicator();
                    // The whole photo is read into memory and stored as base64. That string is
                    // what gets saved, and it is decoded again for the thumbnail.
                    using (var memStream = new MemoryStream())
                    {
                        var filename = Path.GetFileName(file.Path);
                        file.GetStream().CopyTo(memStream);

                        var image = new EmployeeFormImage()
                        {
                            Content = Convert.ToBase64String(memStream.ToArray()),
                            FileName = filename
                        };
                        AddPhotoToCarousel(image);
                    }
                    HelperMethods.HideBusyIndicator();
                }
            }
        }

        /// <summary>
        /// Same flow as TakePictureClicked, but it uses the Photos permission and the gallery
        /// picker, with no camera availability check.
        /// </summary>
        private async void FromGalleryClicked()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Photos>();
            if (status != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Photos>())
                {
                    // Prompt the user with additional information as to why the permission is needed
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);
                }
                status = await Permissions.RequestAsync<Permissions.Photos>();
                if (status != PermissionStatus.Granted)
                    return;
            }
            
            var options = new Plugin.Media.Abstractions.PickMediaOptions();
            if (Plugin.Media.CrossMedia.Current.IsPickPhotoSupported)
            {
                var file = await Plugin.Media.CrossMedia.Current.PickPhotoAsync(options);
                if (file != null)
                {
                    HelperMethods.ShowBusyIndicator();
                    using (var memStream = new MemoryStream())
                    {
                        var filename = Path.GetFileName(file.Path);
                        file.GetStream().CopyTo(memStream);
                        var image = new EmployeeFormImage()
                        {
                            Content = Convert.ToBase64String(memStream.ToArray()),
                            FileName = filename
                        };
                        AddPhotoToCarousel(image);
                    }
                    HelperMethods.HideBusyIndicator();
                }
            }
        }
        
        /// <summary>
        /// Each thumbnail's delete tap captures its own image and container, so deleting removes
        /// exactly that entry from both images and Thumbnails.
        /// </summary>
        private void AddPhotoToCarousel(EmployeeFormImage image)
        {
            images.Add(image);
            var imageContainer = new StackLayout()
            {
                WidthRequest = 120,
                HeightRequest = 132
            };
            // The stream factory decodes the base64 content again each time the image source opens
            // a stream.
            var img = new Image()
            {
                Source = ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(image.Content))),
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 100
            };
            var delete = new FFImageLoading.Svg.Forms.SvgCachedImage()
            {
                HeightRequest = 20,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            // Chooses the light or dark delete icon according to the app theme.
            delete.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "delete.svg", "dark_delete.svg");
            var deleteRecognizer = new TapGestureRecognizer();
            deleteRecognizer.Tapped += (o, s) =>
            {
                DeleteImageClicked(image, imageContainer);
            };
            delete.GestureRecognizers.Add(deleteRecognizer);
            imageContainer.Children.Add(img);
            imageContainer.Children.Add(delete);
            Thumbnails.Children.Add(imageContainer);
            // The strip turns grey while it holds thumbnails, and DeleteImageClicked turns it
            // white again once it is empty.
            Thumbnails.BackgroundColor = Color.FromHex("#EAECED");
        }

        private void DeleteImageClicked(EmployeeFormImage image, StackLayout imageContainer)
        {
            // Removes the entry by reference, which matches the instance captured when the
            // thumbnail was added.
            images.Remove(image);
            Thumbnails.Children.Remove(imageContainer);
            if (Thumbnails.Children.Count == 0)
            {
                Thumbnails.BackgroundColor = Color.White;
            }
        }
        
        /// <summary>
        /// Saves the data, closes the modal page and then shows the confirmation. Only
        /// BadSessionException is handled, and async void means callers cannot await the result.
        /// </summary>
        private async void SaveFormResponse()
        {
            try
            {
                HelperMethods.ShowBusyIndicator();
                // Sends the whole question list, with each question's Answer and Comment, together
                // with every photo still in images.
                await FormsManager.Instance.SaveFormAnswers(form.FormID, form.Questions, images);
                await Navigation.PopModalAsync();
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_FormResponseSaved, null);
                HelperMethods.HideBusyIndicator();
            }
            catch (BadSessionException ex)
            {
                HelperMethods.HandleBadSession(ex);
            }
        }
        
        /// <summary>
        /// Records the selected option's Value as the answer. It also captures the editor text, so
        /// a comment typed before choosing an option is kept.
        /// </summary>
        public void RadioButtonSelected(RadioButtonSelectedEventArgs e)
        {
            currentQuestion.Answer = e.NewOption.Value;
            currentQuestion.Comment = CommentEditor.Text;
        }

        private void ElementUnfocused(object sender, FocusEventArgs e)
        {
            //Constantly try to save comment in case the user tries to submit the form by pressing X in the view instead of back button
            currentQuestion.Comment = CommentEditor.Text;
        }
        
        /// <summary>
        /// Closes the page without saving. Answers already written stay on the question objects of
        /// the form that was passed in.
        /// </summary>
        private async void CancelClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }

        /// <summary>
        /// SaveFormResponse is async void, so this handler returns before the save completes.
        /// </summary>
        private void FinishClicked(object sender, EventArgs e)
        {
            SaveFormResponse();
        }
    }
}

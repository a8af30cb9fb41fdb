/*
 * Shows the signed-in employee's profile as a modal page and lets them replace their profile
 * picture. Name, number, home store, borrowed stores and the current picture are read from
 * App.Singleton once, during construction. A new picture comes from the camera or the gallery
 * after a permission check, and is cropped in a second modal page built in code. The shared editor
 * field links that page to SaveClicked, which uploads the crop as base64 and keeps the returned
 * file id on this page and on the employee. A FileID of -1 marks an employee with no stored
 * picture.
 */
using Fenbero.services.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ESSMobile.Classes;
using ESSMobile.Managers;
using ESSMobile.Controls;
using Xamarin.Essentials;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeProfile : ContentPage
    {
        /// <summary>
        /// Created by OpenProfileImageEditor and deliberately left alive after the editor page's
        /// Save so SaveClicked can read the crop; Cancel and SaveClicked dispose it and set it to
        /// null, which makes SaveClicked do nothing.
        /// </summary>
        ProfileImageEditor editor;
        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;

        public string UserName { get; set; }

        public string EmployeeNumber { get; set; }

        public string HomeStore { get; set; }

        public string BorrowedStoreLabelText { get; set; }

        /// <summary>
        /// Sent to SaveEmployeeProfile and then replaced by the id that call returns.
        /// </summary>
        public int FileID { get; set; }

        public string ProfileFileName { get; set; }

        string borrowedStore;
        /// <summary>
        /// Unlike the auto-properties above, this one notifies bindings on every assignment.
        /// </summary>
        public string BorrowedStore
        {
            get => borrowedStore;
            set
            {
                borrowedStore = value;
                OnPropertyChanged(nameof(BorrowedStore));
            }
        }

        public EmployeeProfile()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it touches named XAML elements, and must
            // precede the BindingContext assignment so the non-notifying properties already hold
            // their values when bindings first read them.
            SetupVariables();
            BindingContext = this;
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }

        void SetupVariables()
        {
            FileID = -1;
            Title = LanguageStrings.ESS_Employee_Profile;
            UserName = App.Singleton.Employee.Name;
            EmployeeNumber = App.Singleton.Employee.EmployeeNumber;
            HomeStore = App.Singleton.Employee.StoreCodeName;
            SetupBorrowedStores();
            SetupProfilePicture();

        }

        void SetupProfilePicture()
        {
            // An id of 0 or below counts as no picture; caching is disabled so the image is
            // fetched from the server on every load.
            if (App.Singleton.Employee.FileID > 0)
            {
                FileID = App.Singleton.Employee.FileID;
                ProfileImage.Source = new UriImageSource
                {
                    Uri = new Uri(HelperMethods.ImageUrl(FileID, false, 150)),
                    CachingEnabled = false
                };
                
            }
            else
                FileID = -1;
        }

        /// <summary>
        /// Builds one "code name" line per borrowed store, skipping the employee's own StoreID. For
        /// stores A1 North (home), B2 South and C3 East the result is "B2 South", a newline, then
        /// "C3 East". If every entry is the home store, the text stays "" but the labels remain
        /// visible. An empty list hides both labels and leaves the text null.
        /// </summary>
        void SetupBorrowedStores()
        {
            var stores = App.Singleton.BorrowedStores;
            if (stores.Count > 0)
            {
                BorrowedStore = "";

                for (int i = 0; i < stores.Count; i++)
                {
                    if (stores[i].StoreID != App.Singleton.Employee.StoreID)
                    {
                        // The length check decides whether a newline separator is needed; the
                        // empty-string pieces add nothing.
                        if (BorrowedStore.Length > 0)
                        {
                            BorrowedStore = (BorrowedStore + "" + Environment.NewLine + "" + stores[i].StoreCode + " " + stores[i].StoreName);
                        }
                        else
                            BorrowedStore = stores[i].StoreCode + " " + stores[i].StoreName;
                    }

                }
            }
            else
            {
                BorrowedStoreLabelHeader.IsVisible = false;
                BorrowedStoreLabel.IsVisible = false;
            }
        }

        void BackButtonClicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        async void ChangeProfilePictureClicked(object sender, EventArgs e)
        {
            // The callback compares the chosen option text with the same localized strings that
            // were offered as buttons.
            HelperMethods.DisplayOptions(LanguageStrings.ESS_TakeAPhoto, LanguageStrings.All_Cancel, option =>
            {
                if (option == LanguageStrings.ESS_FromGallery)
                    ChoosePictureClicked();
                if (option == LanguageStrings.ESS_TakeAPhoto)
                    TakePictureClicked();

            }, LanguageStrings.ESS_FromGallery, LanguageStrings.ESS_TakeAPhoto);


        }

        /// <summary>
        /// If camera permission is missing, this shows the rationale alert when the platform asks
        /// for one, then requests permission and returns quietly if it is still denied. The photo
        /// is taken without metadata.
        /// </summary>
        async void TakePictureClicked()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
            if (status != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Camera>())
                {
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);
                }

                status = await Permissions.RequestAsync<Permissions.Camera>();
                if (status != PermissionStatus.Granted)
                {
                    return;
                }


            }
            try
            {
                var storeCameraMediaOptions = new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    SaveMetaData = false
                };


                if (Plugin.Media.CrossMedia.Current.IsTakePhotoSupported && Plugin.Media.CrossMedia.Current.IsCameraAvailable)
                {
                    var photo = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(storeCameraMediaOptions);

                    await Task.Delay(500);

                    if (photo != null)
                    {
                        // BuildFileName already stores the bare name, and this line overwrites it
                        // with the ".png" form. For example, ClientPrefix "AB" and EmployeeID 42
                        // give "AB_42_pf.png".
                        ProfileFileName = $"{BuildFileName()}.png";
                        // Wraps the synchronous GetStream in a task to match the stream factory
                        // the editor expects.
                        OpenProfileImageEditor(async () =>
                        {
                            await Task.CompletedTask;
                            return photo.GetStream();
                        });
                    }
                }
                else
                {
                    HelperMethods.DisplayAlert("", LanguageStrings.All_FeatureNotSupported);
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.All_FeatureNotSupported);
            }
            catch (PermissionException pEx)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.All_AllowImagePermissions);
            }
            catch (Exception ex)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError);
                Console.WriteLine("CapturePhotoAsync THREW: " + ex.Message);
            }
            // Runs after the try on every path that gets this far, including handled exceptions.
            HelperMethods.HideBusyIndicator();
        }

        /// <summary>
        /// Same flow as TakePictureClicked, using the Photos permission and the gallery picker.
        /// OpenReadAsync already fits the factory signature, so it is passed directly.
        /// </summary>
        async void ChoosePictureClicked()
        {
            var status = await Permissions.CheckStatusAsync<Permissions.Photos>();
            if (status != PermissionStatus.Granted)
            {
                if (Permissions.ShouldShowRationale<Permissions.Photos>())
                {
                    HelperMethods.DisplayAlert("", LanguageStrings.ESS_PhotoPermission, LanguageStrings.All_OK);
                }


                status = await Permissions.RequestAsync<Permissions.Photos>();
                if (status != PermissionStatus.Granted)
                {
                    return;
                }


            }
            try
            {
                var photo = await Xamarin.Essentials.MediaPicker.PickPhotoAsync();

                await Task.Delay(500);

                if (photo != null)
                {
                    ProfileFileName = $"{BuildFileName()}.png";
                    OpenProfileImageEditor(photo.OpenReadAsync);
                }
            }
            catch (FeatureNotSupportedException fnsEx)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.All_FeatureNotSupported);
            }
            catch (PermissionException pEx)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.All_AllowImagePermissions);
            }
            catch (Exception ex)
            {
                HelperMethods.DisplayAlert("", LanguageStrings.ESS_UnknownError);
                Console.WriteLine("CapturePhotoAsync THREW: " + ex.Message);
            }
            HelperMethods.HideBusyIndicator();
        }

        /// <summary>
        /// Lays out the editor above a Save/Cancel row and pushes the page modally over this one.
        /// </summary>
        async void OpenProfileImageEditor(Func<Task<System.IO.Stream>> stream)
        {
            ContentPage contentPage = new ContentPage();
            contentPage.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            editor = new ProfileImageEditor(stream);
            var layout = new StackLayout();
            layout.Children.Add(editor);
            var saveCancel = new StackLayout { Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.End, HorizontalOptions = LayoutOptions.CenterAndExpand };

            var SaveButton = new Button { Text = LanguageStrings.All_Save, StyleClass = new List<string> { "Primary" }, WidthRequest = 150 };
            SaveButton.Clicked += async (s, e) =>
            {
                // Only previews the crop. FromStream receives the method, so a fresh cropped
                // stream is pulled whenever the image source loads. Nothing is uploaded until
                // SaveClicked.
                ProfileImage.Source = ImageSource.FromStream(editor.GetCroppedImage);
                await Navigation.PopModalAsync();
            };
            saveCancel.Children.Add(SaveButton);
            var CancelButton = new Button { Text = LanguageStrings.All_Cancel, StyleClass = new List<string> { "Secondary" }, WidthRequest = 150 };
            CancelButton.Clicked += async (s, e) =>
            {
                // Dropping the editor here turns any later SaveClicked into a no-op.
                if (editor != null)
                {
                    editor.Dispose();
                    editor = null;
                }
                await Navigation.PopModalAsync();
            };
            saveCancel.Children.Add(CancelButton);
            layout.Children.Add(saveCancel);
            contentPage.Content = layout;
            await Navigation.PushModalAsync(contentPage);
        }

        /// <summary>
        /// Besides returning it, this sets ProfileFileName to the name without an extension.
        /// </summary>
        string BuildFileName()
        {

            //set file name to ClientPrefix_EmployeeID_pf
            ProfileFileName = $"{App.Singleton.SystemOptions.ClientPrefix}_{ App.Singleton.Employee.EmployeeID}_pf";

            return ProfileFileName;
        }

        /// <summary>
        /// Closes this modal before asking the tabbed page to open the time-off requests component.
        /// </summary>
        async void AvailabilityClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
            App.Singleton.MainTabbedPage.CardClicked(Component.TimeOffRequests);
        }

        async void SaveClicked(object sender, EventArgs e)
        {
            if (editor == null) return;

            HelperMethods.ShowBusyIndicator();



            // The landing page receives the method rather than a stream, so it can pull its own
            // copy; upload uses a separate GetCroppedImage call.
            if (App.Singleton.MainTabbedPage.Children[0] is NewLandingPage landing)
            {
                landing.SetProfileImage(editor.GetCroppedImage);
            }


            await SaveImage(editor.GetCroppedImage());

            // The editor is disposed only after the upload finishes, because both streams come
            // from it.
            editor.Dispose();
            editor = null;
            await Navigation.PopModalAsync();
            HelperMethods.HideBusyIndicator();

        }

        /// <summary>
        /// Disposes the given stream, buffers it in memory and base64-encodes it. Sends it with the
        /// session, the current FileID (-1 for a first upload) and ProfileFileName. The returned id
        /// is stored on this page and on the shared employee so later pages load the new picture.
        /// Only bad-session errors are handled here.
        /// </summary>
        async Task SaveImage(System.IO.Stream stream)
        {
            try
            {
                using (stream)
                {
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                    {
                        await stream.CopyToAsync(ms);


                        string encodedStr = Convert.ToBase64String(ms.ToArray());

                        var newItem = await FoundationManagerProxy.SaveEmployeeProfile(App.Singleton.Employee.Session, FileID, encodedStr, ProfileFileName);
                        FileID = newItem;
                        App.Singleton.Employee.FileID = FileID;
                        return;
                    }
                }
            }
            catch (BadSessionException badSEx)
            {
                HelperMethods.HandleBadSession(badSEx);
            }
        }



    }
}

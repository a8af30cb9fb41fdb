/*
 * Shows the employee's communication documents grouped by category and handles opening them. On
 * first appearance, Refresh loads the categories, optionally the subcategories, and today's
 * dashboard documents from the server, then fills CategoriesListLayout with DocumentCategoryView
 * controls. The firstLoad flag stops later appearances from reloading until RefreshCommunications
 * resets it. Depending on App.Singleton.Version, categories appear either as a carousel that shows
 * one selected category's documents, or as a stacked list of every category. Tapping a document
 * downloads and saves a file or opens a viewer page, and may then ask the user to acknowledge it.
 */
using ESSMobile.Classes;
using ESSMobile.Components.Communication.Classes;
using ESSMobile.Helpers;
using ESSMobile.Managers;
using DORLALIA.Services.Foundation;
using DORLALIA.Services.Foundation.Communication;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Communication.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunicationLandingPage : BaseContentView
    {
        #region Properties  
        /// <summary>
        /// Raises a change notification on set so the bound carousel picks up a new list; changing
        /// items inside the existing list does not notify.
        /// </summary>
        public List<CategoryCarouselItem> CarouselItems
        {
            get
            {
                return carouselItems;
            }
            set
            {
                carouselItems = value;
                OnPropertyChanged("CarouselItems");
            }
        }
        public string StoreFormMessage
        {
            get
            {
                return storeformmessage;
            }
            set
            {
                storeformmessage = value;
                OnPropertyChanged("StoreFormMessage");
            }
        }
        /// <summary>
        /// Set once in the constructor from the app version. It chooses between the carousel, which
        /// shows one category, and the full category list built by BuildCategories.
        /// </summary>
        public bool ShowCarousel { get; set; }
        public List<CommunicationCategory> Categories { get; set; }
        public List<CommunicationSubCategory> SubCategories { get; set; }
        public CommunicationCategory SelectedCategory { get; set; }
        /// <summary>
        /// Read from App.Singleton.Version on every access. When true, Refresh fetches
        /// subcategories and each DocumentCategoryView receives the ones for its category.
        /// </summary>
        public bool SubCategoriesVisible
        {
            get
            {
                return App.Singleton.Version >= 2.0;
            }
        }
        #endregion

        #region Fields        
        /// <summary>
        /// Gates Refresh: while true, the next Refresh reloads everything. It stays true if the
        /// category fetch returns null or the session fails, so the next appearance tries again.
        /// </summary>
        private bool firstLoad = true;
        /// <summary>
        /// Holds the documents from the last server fetch; each BuildDocumentList call replaces it,
        /// and the per-category counts read it.
        /// </summary>
        private List<CommunicationDashboardData> AllDocuments = new List<CommunicationDashboardData>();
        /// <summary>
        /// Set by DocumentClicked when the opened communication tracks acknowledgement and the
        /// employee has not yet acknowledged it; cleared once the dialog is answered.
        /// </summary>
        private CommunicationDocumentListItem documentToAcknowledge;
        private List<CategoryCarouselItem> carouselItems;
        private string storeformmessage;
        #endregion

        #region Constructor                
        public CommunicationLandingPage()
        {
            // Decided before InitializeComponent and BindingContext because ShowCarousel raises no
            // change notification, so bindings only see the value present when the context is
            // assigned.
            if (App.Singleton.Version >= 5)
                ShowCarousel = true;
            else
                ShowCarousel = false;

            InitializeComponent();

            Title = LanguageStrings.Administration_Communication;
            BindingContext = this;
        }
        #endregion

        #region Bind Data       

        public async Task Refresh()
        {
            try
            {
                // When firstLoad is false, the call does no work and the page keeps its current
                // views.
                if (firstLoad)
                {
                    HelperMethods.ShowBusyIndicator();

                    // In carousel mode the layout is cleared later, by BuildCategories.
                    if (!ShowCarousel)
                        CategoriesListLayout.Children.Clear();

                    Categories = await CommunicationManager.Instance.GetCommunicationCategoriesForESS();

                    // Returning here skips the assignment that clears firstLoad, so the load is
                    // retried on the next call.
                    if (Categories == null)
                    {
                        HelperMethods.HideBusyIndicator();
                        return;
                    }

                    if (ShowCarousel)
                    {
                        var carouselList = new List<CategoryCarouselItem>();
                        for (int i = 0; i < Categories.Count; i++)
                        {
                            var item = new CategoryCarouselItem(Categories[i]);
                            carouselList.Add(item);
                        }

                        CarouselItems = carouselList;

                        //Reset the carousel items selection to the first item
                        if (Categories.Count > 0 && firstLoad)
                        {
                            SelectedCategory = Categories[0];
                            CarouselItems[0].BorderColor = "#0177BC";
                        }
                    }

                    if (SubCategoriesVisible)
                        SubCategories = await CommunicationManagerProxy.GetCommunicationSubCategoriesForESS(App.Singleton.Employee.Session);

                    // Order matters: categories and subcategories must exist before
                    // BuildCategories filters by them, and documents must be loaded before they
                    // are counted.
                    await BuildDocumentList();
                    UpdateCategoryNameWithDocumentCount();

                    HelperMethods.HideBusyIndicator();
                }
                firstLoad = false;
            }
            catch (BadSessionException ex)
            {
                // Refresh leaves the busy indicator showing on this path; OnAppearing hides it
                // after the call returns.
                HelperMethods.HandleBadSession(ex);
            }
        }

        private void UpdateCategoryNameWithDocumentCount()
        {
            // Counts only documents with no subcategory (SubCategoryID below 1) in each carousel
            // category. For example, an item named "Policies" with three such documents becomes
            // "Policies (3)". The count is appended to the current Name, so it relies on the fresh
            // items that Refresh has just created.
            if (App.Singleton.Version >= 5.0 && AllDocuments != null)
            {
                //Updating the name with the count
                for (int i = 0; i < CarouselItems.Count; i++)
                {
                    var carouselItem = CarouselItems[i];
                    var documentCount = AllDocuments.Where(d => d.SubCategoryID < 1 && d.CategoryID == carouselItem.Category.CommunicationCategoryID).Count();
                    carouselItem.Name = carouselItem.Name + " (" + documentCount.ToString() + ")";

                }
            }
        }

        /// <summary>
        /// Every call fetches from the server again, including each category click. A null result
        /// leaves the existing views in place while AllDocuments becomes null, which
        /// UpdateCategoryNameWithDocumentCount checks for.
        /// </summary>
        private async Task BuildDocumentList()
        {
            //Getting Documents From Server
            AllDocuments = await CommunicationManager.Instance.GetCommunicationDashboardDataForESS(DateTime.Today);

            // Lets create the views and add them to the page
            if (AllDocuments != null)
                BuildCategories(AllDocuments);
        }

        private void BuildCategories(List<CommunicationDashboardData> documents)
        {
            CategoriesListLayout.Children.Clear();

            if (documents == null)
                documents = new List<CommunicationDashboardData>();

            // In carousel mode with no categories, SelectedCategory stays null and the loop below
            // runs over the empty Categories list, so nothing is added.
            if (SelectedCategory != null && ShowCarousel)
            {
                DocumentCategoryView documentCategoryView = BuildDocumentCategoryView(documents, SelectedCategory);
                CategoriesListLayout.Children.Add(documentCategoryView);
            }
            else
            {
                foreach (var category in Categories)
                {
                    var categoryDocs = documents.Where(x => x.CategoryID == category.CommunicationCategoryID).ToList();
                    // Each category receives only the documents whose CategoryID matches. With
                    // subcategories enabled, the matching subcategories are passed as well so the
                    // view can group the documents.
                    DocumentCategoryView documentCategoryView = SubCategoriesVisible
                                    ? new DocumentCategoryView(category, SubCategories.Where(x => x.CommunicationCategoryID == category.CommunicationCategoryID).ToList(), categoryDocs, DocumentClicked)
                                    : new DocumentCategoryView(category, categoryDocs, DocumentClicked);

                    CategoriesListLayout.Children.Add(documentCategoryView);
                }
            }
        }

        /// <summary>
        /// Applies the same filtering as the list branch of BuildCategories, but for a single
        /// category.
        /// </summary>
        private DocumentCategoryView BuildDocumentCategoryView(List<CommunicationDashboardData> documents, CommunicationCategory category)
        {
            var categoryDocs = documents.Where(x => x.CategoryID == category.CommunicationCategoryID).ToList();

            if (!SubCategoriesVisible)
                return new DocumentCategoryView(category, categoryDocs, DocumentClicked);
            else
                return new DocumentCategoryView(category, SubCategories.Where(x => x.CommunicationCategoryID == category.CommunicationCategoryID).ToList(), categoryDocs, DocumentClicked);
        }
        #endregion

        #region Event Handlers

        //Handling the clicking of the document item in a category control/widget/view        
        async void DocumentClicked(CommunicationDashboardData document)
        {
            // For version 2 and later, the communication and its acknowledgement status are
            // fetched first. A document with a file is then downloaded and saved, and one without
            // a file opens ViewDocumentPage modally. After that, the acknowledgement prompt may
            // follow. Older versions only download or view.
            HelperMethods.ShowBusyIndicator();

            if (App.Singleton.Version >= 2)
            {
                var documentListItem = await CommunicationManagerProxy.GetCommunication(App.Singleton.Employee.Session, document.CommunicationID);

                bool acknowledged = await CommunicationManagerProxy.CheckIfAcknowledgedForESS(App.Singleton.Employee.Session, document.CommunicationID, App.Singleton.Employee.EmployeeID);

                documentToAcknowledge = null;
                if (documentListItem != null && documentListItem.TrackAcknowledgement && !acknowledged)
                {
                    documentToAcknowledge = documentListItem;
                }

                if (document.FileID > 0)
                {
                    // The file content arrives as a Base64 string, which is decoded into a stream
                    // and passed to the platform IFileHelper registered with DependencyService.
                    string data = await FoundationManager.Instance.GetFile(document.FileID, document.FileName);
                    if (!string.IsNullOrEmpty(data))
                    {
                        using (var stream = new MemoryStream(Convert.FromBase64String(data)))
                        {
                            await DependencyService.Get<IFileHelper>().SaveFile(stream, document.FileName);
                        }
                        HelperMethods.DisplayAlert("", "File saved successfully.");
                    }
                    else
                    {
                        HelperMethods.DisplayAlert("", "Unable to download file, please try again.");
                        HelperMethods.HideBusyIndicator();
                        // A failed download ends here, so no acknowledgement prompt appears for a
                        // file that could not be saved.
                        return;
                    }
                }
                else
                {
                    await Navigation.PushModalAsync(new NavigationPage(new ViewDocumentPage(document.DocumentTitle, document.CommunicationID))
                    {
                        StyleClass = new List<string> { "Title" }
                    });
                }

                // For documents that are already acknowledged, documentToAcknowledge stays null
                // and ShowAcknowledgementDialog does nothing.
                if (documentListItem != null && documentListItem.TrackAcknowledgement)
                {
                    ShowAcknowledgementDialog();
                }
            }
            else
            {
                // This older-version path never checks or prompts for acknowledgement.
                if (document.FileID > 0)
                {
                    var data = await FoundationManager.Instance.GetFile(document.FileID, document.FileName);
                    if (!string.IsNullOrEmpty(data))
                    {
                        using (var stream = new MemoryStream(Convert.FromBase64String(data)))
                        {
                            await DependencyService.Get<IFileHelper>().SaveFile(stream, document.FileName);
                        }
                        HelperMethods.DisplayAlert("", "File saved successfully.");
                    }
                    else
                    {
                        HelperMethods.DisplayAlert("", "Unable to download file, please try again.");
                    }
                }
                else
                {
                    await Navigation.PushModalAsync(new NavigationPage(new ViewDocumentPage(document.DocumentTitle, document.CommunicationID))
                    {
                        StyleClass = new List<string> { "Title" }
                    });
                }
            }
            HelperMethods.HideBusyIndicator();
        }

        private async void ShowAcknowledgementDialog()
        {
            if (documentToAcknowledge != null)
            {
                // DisplayActionSheet returns the text of the chosen button, so the answer is
                // compared with the localized Yes string; any other outcome saves nothing.
                var okay = await Application.Current.MainPage.DisplayActionSheet(LanguageStrings.Communication_DocumentAcknowledgement, null, null, LanguageStrings.All_Yes, LanguageStrings.All_No);

                if (okay == LanguageStrings.All_Yes)
                {
                    await CommunicationManagerProxy.SaveAcknowledgementForESS(App.Singleton.Employee.Session, documentToAcknowledge.CommunicationID, App.Singleton.Employee.EmployeeID);
                }

                documentToAcknowledge = null;
            }
        }

        #endregion

        #region Override Methods

        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Refresh also shows and hides the indicator, but hiding it again here covers
            // Refresh's exits that leave it visible.
            HelperMethods.ShowBusyIndicator();
            await Refresh();
            HelperMethods.HideBusyIndicator();
        }

        #endregion

        #region Public Methods    

        public async Task RefreshCommunications()
        {
            // Clearing the gate forces Refresh to reload categories, subcategories and documents
            // from the server.
            firstLoad = true;
            await Refresh();
        }

        #endregion

        #region Private Methods  

        /// <summary>
        /// Resets every item's border, highlights the chosen item and refetches documents, so only
        /// the chosen category's view is shown. The counts in the names are not recalculated here.
        /// </summary>
        private async void CategoryClicked(CategoryCarouselItem bindable)
        {
            SelectedCategory = bindable.Category;

            for (int i = 0; i < CarouselItems.Count; i++)
                CarouselItems[i].BorderColor = "#E7E9EA";

            bindable.BorderColor = "#0177BC";
            await BuildDocumentList();
        }
        #endregion

    }
}

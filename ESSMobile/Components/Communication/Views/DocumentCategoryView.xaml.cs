/*
 * Builds the document list for one communication category, either as flat tappable rows or as
 * unassigned rows followed by one nested view per subcategory. App.Singleton.Version picks the
 * layout: at 5 or above the list is shown with no header or arrow, and below 5 a coloured header
 * with the category name and a count is shown while the list starts hidden. Each constructor calls
 * InitializeLayout before filling the header, because the header is only filled when ShowHeader is
 * true. The documentClicked callback is attached to each row and passed on to each subcategory
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FFImageLoading.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using DORLALIA.Services.Foundation.Communication;

namespace ESSMobile.Components.Communication.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentCategoryView : ContentView
    {
        /// <summary>
        /// Receives the tapped document; it is set once by the constructor that takes it.
        /// </summary>
        readonly Action<CommunicationDashboardData> documentClicked;

        public bool ShowHeader { get; set; }


        public DocumentCategoryView()
        {
            InitializeComponent();
            InitializeLayout();
        }
        void InitializeLayout()
        {
            // Version 5 or higher gives an always-expanded list; lower versions start collapsed
            // behind the header.
            if (App.Singleton.Version >= 5)
            {
                ShowHeader = false;
                DocumentsList.IsVisible = true;
                ArrowImage.IsVisible = false;
                Header.IsVisible = false;
            } 
            else
            {
                ShowHeader = true;
                DocumentsList.IsVisible = false;
                ArrowImage.IsVisible = true;
                Header.IsVisible = true;
            }
        }
        public DocumentCategoryView(
            CommunicationCategory category, 
            List<CommunicationDashboardData> documents, 
            Action<CommunicationDashboardData> documentClicked)
        {
            InitializeComponent();
            InitializeLayout();
            if (ShowHeader)
            {
                Header.BackgroundColor = Color.FromHex(category.Color);
                // The count here covers every document passed in.
                CategoryNameLabel.Text = $"{ category.Name } ({ documents.Count })";

            }
            this.documentClicked = documentClicked;
            BuildDocumentsList(documents);
        }

        public DocumentCategoryView(
            CommunicationCategory category,
            List<CommunicationSubCategory> subCategories,
            List<CommunicationDashboardData> documents,
            Action<CommunicationDashboardData> documentClicked)
        {
            InitializeComponent();
            InitializeLayout();
            if (ShowHeader)
            {
                Header.BackgroundColor = Color.FromHex(category.Color);
                // Only documents with SubCategoryID -1 are counted, so with 5 documents of which 2
                // have -1, the label reads "Name (2)".
                CategoryNameLabel.Text = $"{ category.Name } ({ documents.Where(x => x.SubCategoryID == -1).Count() })";
            }
            this.documentClicked = documentClicked;
            BuildDocumentsList(subCategories, documents);
        }

        void BuildDocumentsList(List<CommunicationDashboardData> documents)
        {
            foreach (CommunicationDashboardData document in documents)
            {
                DocumentRowView rowView = new DocumentRowView(document);

                TapGestureRecognizer tapped = new TapGestureRecognizer();
                // Each handler captures its own loop document, so a tap reports the row that was
                // tapped.
                tapped.Tapped += (o, s) =>
                {
                    documentClicked(document);
                };
                rowView.GestureRecognizers.Add(tapped);

                DocumentsList.Children.Add(rowView);
            }
        }               

        void BuildDocumentsList(List<CommunicationSubCategory> subCategories, List<CommunicationDashboardData> documents)
        {
            // Rows with SubCategoryID -1 come first, above every subcategory view.
            foreach (CommunicationDashboardData document in documents.Where(x => x.SubCategoryID == -1))
            {
                DocumentRowView rowView = new DocumentRowView(document);
                
                TapGestureRecognizer tapped = new TapGestureRecognizer();
                tapped.Tapped += (o, s) => 
                {
                    documentClicked(document);
                };
                rowView.GestureRecognizers.Add(tapped);

                DocumentsList.Children.Add(rowView);
            }

            foreach (CommunicationSubCategory subCategory in subCategories)
            {

                // A document is shown here only if its SubCategoryID equals a listed subcategory's
                // ID, so a document whose ID matches no subcategory and is not -1 appears nowhere.
                List<CommunicationDashboardData> filteredDocs = documents.Where(x => x.SubCategoryID == subCategory.CommunicationSubCategoryID).ToList();
                DocumentSubCategoryView subCategoryView = new DocumentSubCategoryView(subCategory, filteredDocs, documentClicked);
                DocumentsList.Children.Add(subCategoryView);
            }
        }

        /// <summary>
        /// Flips the list's visibility and, in header mode only, swaps the arrow: down when the
        /// list is expanded, right when it is collapsed, each with a light and a dark theme image.
        /// </summary>
        void ToggleChildren(object sender, EventArgs e)
        {
            DocumentsList.IsVisible = !DocumentsList.IsVisible;
            if (ShowHeader)
            {
                if (DocumentsList.IsVisible)
                    ArrowImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_down_black.svg", "dark_collapsedArrow.svg");
                else
                    ArrowImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_right_black.svg", "dark_arrow_right_black.svg");
            }
        }
    }
}

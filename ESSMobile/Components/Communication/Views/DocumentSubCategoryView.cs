/*
 * Builds one subcategory's block as a vertical stack with no spacing. A bold name label comes
 * first, tinted only by whichever of the subcategory's hex colours are set. Then one
 * DocumentRowView follows for each document, in list order. Each row gets its own tap recognizer,
 * which passes that row's document to the callback the caller supplied.
 */
using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Communication;
using Xamarin.Forms;

namespace ESSMobile.Components.Communication.Views
{
    /// <summary>
    /// The documents of one subcategory of a category: a header in the subcategory's colours with
    /// its name, then a row per document; a tap on a row reports its document.
    /// </summary>
    public class DocumentSubCategoryView : ContentView
    {
        /// <summary>
        /// Kept for the life of the view; every row's tap handler calls it through this field.
        /// </summary>
        readonly Action<CommunicationDashboardData> documentClicked;

        public DocumentSubCategoryView(CommunicationSubCategory subCategory, List<CommunicationDashboardData> documents, Action<CommunicationDashboardData> documentClicked)
        {
            this.documentClicked = documentClicked;

            StackLayout layout = new StackLayout { Spacing = 0 };
            Label nameLabel = new Label
            {
                Text = subCategory.Name,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(20, 10),
            };
            // A null or empty colour keeps the label's default; any other value goes through
            // Color.FromHex, so it must be a hex string that method accepts.
            if (!string.IsNullOrEmpty(subCategory.Color))
                nameLabel.BackgroundColor = Color.FromHex(subCategory.Color);
            if (!string.IsNullOrEmpty(subCategory.FontColor))
                nameLabel.TextColor = Color.FromHex(subCategory.FontColor);
            layout.Children.Add(nameLabel);

            foreach (CommunicationDashboardData document in documents)
            {
                DocumentRowView rowView = new DocumentRowView(document);

                TapGestureRecognizer tapped = new TapGestureRecognizer();
                // Each lambda captures its own pass's foreach variable, so a tap reports the
                // tapped row's document, not the last one in the list.
                tapped.Tapped += (o, s) =>
                {
                    this.documentClicked(document);
                };
                rowView.GestureRecognizers.Add(tapped);

                layout.Children.Add(rowView);
            }

            Content = layout;
        }
    }
}

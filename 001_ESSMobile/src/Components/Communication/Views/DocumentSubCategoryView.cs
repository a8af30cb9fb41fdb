using System;
using System.Collections.Generic;
using DORLALIA.Services.Foundation.Communication;
using Xamarin.Forms;

namespace ESSMobile.Components.Communication.Views
{
    /// <summary>
    /// The documents of one subcategory of a category.
    /// </summary>
    public class DocumentSubCategoryView : ContentView
    {
        public DocumentSubCategoryView(CommunicationSubCategory subCategory, List<CommunicationDashboardData> documents, Action<CommunicationDashboardData> documentClicked)
        {
            Content = new StackLayout();
        }
    }
}

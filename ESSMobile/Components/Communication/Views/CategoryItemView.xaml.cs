/*
 * Remembers the last CategoryCarouselItem set as its binding context and, when its tap handler
 * runs, raises ItemClicked with that item.
 */
using ESSMobile.Components.Communication.Classes;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Communication.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CategoryItemView : ContentView
    {
        public event ItemClickDeligate ItemClicked;

        public CategoryItemView()
        {
            InitializeComponent();
        }
        public delegate void ItemClickDeligate(CategoryCarouselItem bindable);
        private CategoryCarouselItem Bindable;
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var item = BindingContext as CategoryCarouselItem;
            // A context of another type keeps the earlier item, so a later tap reports the stale
            // item, or null if none was bound.
            if (item != null)
            {
                Bindable = item;
            }
        }
        private void ItemTapped(object sender, EventArgs e)
        {
            // Without subscribers the tap is ignored.
            ItemClicked?.Invoke(Bindable);
        }
    }
}

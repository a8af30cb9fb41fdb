/*
 * Shows one given shift exchange in a list and, when its delete handler runs, raises DeleteClicked
 * with the bound ShiftExchangeData so a listener can act on it.
 */
using System;
using ESSMobile.Components.ShiftExchange.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GivenShiftExchangeRowCell : ViewCell
    {
        public delegate void DeleteClickedDelegate(ShiftExchangeData data);

        public event DeleteClickedDelegate DeleteClicked;

        /// <summary>
        /// Holds the last ShiftExchangeData context, because a null or other-typed context leaves
        /// it unchanged.
        /// </summary>
        ShiftExchangeData bindable;
        public GivenShiftExchangeRowCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var Item = BindingContext as ShiftExchangeData;
            if (Item != null)
            {
                this.bindable = Item;
            }
        }

        void DeleteShiftExchange(object sender, EventArgs e)
        {
            // Nothing is raised until an item has been bound.
            if (this.bindable != null)
            {
                DeleteClicked?.Invoke(this.bindable);
            }
        }
    }
}

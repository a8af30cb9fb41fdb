/*
 * List cell that keeps the ShiftExchangeData it is bound to and, on an accept click, raises
 * AcceptShiftExchange with that data for a subscriber to handle.
 */
using System;
using ESSMobile.Components.ShiftExchange.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.ShiftExchange.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableShiftViewCell : ViewCell
    {
        /// <summary>
        /// Holds the last ShiftExchangeData binding context; a context of another type or null
        /// leaves the previous value in place.
        /// </summary>
        private ShiftExchangeData bindable;

        public delegate void AcceptShiftExchangeDelegate(ShiftExchangeData data);

        public event AcceptShiftExchangeDelegate AcceptShiftExchange;

        public AvailableShiftViewCell()
        {
            this.InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is ShiftExchangeData data)
            {
                bindable = data;
            }
        }

        private void AcceptClicked(object sender, EventArgs e)
        {
            // No event is raised until a ShiftExchangeData context has arrived.
            if (bindable != null)
            {
                AcceptShiftExchange?.Invoke(bindable);
            }
        }
    }
}

/*
 * Keeps the EmployeeMessageList this list cell is bound to and, when the cell's delete handler
 * runs, raises DeleteClicked with that item so a subscriber can act on it.
 */
using ESSMobile.Components.Messages.Classes;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Messages.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MessageViewCell : ViewCell
	{
		public delegate void DeleteClickedDelegate(EmployeeMessageList data);
		public event DeleteClickedDelegate DeleteClicked;

		EmployeeMessageList bindable;
		public MessageViewCell()
		{
			InitializeComponent();
		}

		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			var message = BindingContext as EmployeeMessageList;

			// A null or other-typed binding context leaves the previously stored item unchanged.
			if (message != null)
			{
				this.bindable = message;
			}
		}

		private void DeleteMessageClicked(object sender, EventArgs e)
		{
			// Nothing is raised until a message has been bound.
			if (this.bindable != null)
			{
				this.DeleteClicked?.Invoke(this.bindable);
			}
		}
	}
}

/*
 * Builds the row template for one day's time cards: a themed stack of three in/out rows
 * (scheduled, clocked, accepted) followed by a thin separator. Each row binds its in, out and
 * title to properties of the bound item by name.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using ESSMobile.Components.TimeCards.Classes;
using ESSMobile.Components.Schedule.Views;

namespace ESSMobile.Components.TimeCards.Views
{
	public partial class TimeCardDayPage : ContentPage
	{
		// Row shown for each time card of the day.
		private static DataTemplate CreateTimeCardTemplate()
		{
			// Each call of the factory builds a new stack and cells, so rows share no views.
			return new DataTemplate(() =>
			{
				var stack = new StackLayout();
				// White in the light theme, near-black in the dark theme.
				stack.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#0C0C0C"));

				var scheduled = new InOutRowCell();
				scheduled.SetBinding(InOutRowCell.InProperty, "ScheduledIn");
				scheduled.SetBinding(InOutRowCell.OutProperty, "ScheduledOut");
				scheduled.SetBinding(InOutRowCell.TitleProperty, "ScheduledHeader");
				stack.Children.Add(scheduled);

				var clocked = new InOutRowCell();
				clocked.SetBinding(InOutRowCell.InProperty, "ClockedIn");
				clocked.SetBinding(InOutRowCell.OutProperty, "ClockedOut");
				clocked.SetBinding(InOutRowCell.TitleProperty, "ClockedHeader");
				stack.Children.Add(clocked);

				var accepted = new InOutRowCell();
				accepted.SetBinding(InOutRowCell.InProperty, "AcceptedIn");
				accepted.SetBinding(InOutRowCell.OutProperty, "AcceptedOut");
				accepted.SetBinding(InOutRowCell.TitleProperty, "AcceptedHeader");
				// Set directly rather than bound, so the accepted row is always highlighted.
				accepted.SetValue(InOutRowCell.HighlightedProperty, true);
				stack.Children.Add(accepted);

				// The 5-unit vertical margin spaces consecutive time cards apart.
				var separator = new BoxView
				{
					HorizontalOptions = LayoutOptions.FillAndExpand,
					HeightRequest = 1d,
					BackgroundColor = Color.FromHex("#E7E9EA"),
					Margin = new Thickness(0d, 5d)
				};
				stack.Children.Add(separator);

				return stack;
			});
		}
	}
}

/*
 * Builds, in code, the row template for a list of shift-exchange entries, where each row shows the
 * item's text above an accept button. Every binding is a property path on the item the row is
 * bound to, so the item is expected to expose Text, AcceptButtonHeader, AcceptCommandClicked and
 * AcceptButtonVisible. The button is registered under a name in the cell's own name scope so it
 * can be found by name from that cell.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ESSMobile.Components.ShiftExchange.Views
{
    public partial class ShiftExchangeDayView : BaseContentView
    {
        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each cell created, so every row gets its own label, button
            // and name scope rather than sharing views.
            return new DataTemplate(() =>
            {
                var textLabel = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start, TextColor = Color.Black, FontSize = 12 };
                textLabel.SetBinding(Label.TextProperty, "Text");

                var acceptButton = new Button {
                   StyleId = "AcceptButton",
                   StyleClass = new List<string>{ "Primary" },
                   WidthRequest = 20 };
                acceptButton.SetBinding(Button.TextProperty, "AcceptButtonHeader");
                acceptButton.SetBinding(Button.CommandProperty, "AcceptCommandClicked");
                // The path "." passes the bound item itself to the command, so the handler knows
                // which entry was accepted.
                acceptButton.SetBinding(Button.CommandParameterProperty, ".");
                // The button can be hidden per item while the label still shows.
                acceptButton.SetBinding(VisualElement.IsVisibleProperty, "AcceptButtonVisible");

                // The grey outer view with padding 1 around a white inner view draws a one-unit
                // grey border around each row.
                var cellContent = new ContentView
                {
                   VerticalOptions = LayoutOptions.FillAndExpand,
                   HorizontalOptions = LayoutOptions.FillAndExpand,
                   BackgroundColor = Color.FromHex("#EAEBED"),
                   Padding = 1,
                   Content = new ContentView{
                     Margin = 0,
                     BackgroundColor = Color.White,
                     Content = new StackLayout{
                           Orientation = StackOrientation.Vertical,
                           Spacing = 10,
                           Children = {
                             textLabel,
                             acceptButton
                           }
                        }
                    }
                };
                // The grid has a single star-sized row and column, so this content fills the whole
                // cell.
                Grid.SetRow(cellContent, 0);
                Grid.SetColumn(cellContent, 0);

                var viewCell = new ViewCell
                {
                    View = new Grid
                    {
                        ColumnSpacing = 0,
                        RowSpacing = 0,
                        RowDefinitions =
                        {
                          new RowDefinition {Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1*") },
                        },
                        ColumnDefinitions =
                        {
                          new ColumnDefinition {Width= (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("1*") },
                        },
                        Children =
                        {
                            cellContent
                        }
                    }

                };

                // Each cell gets a fresh name scope, so a lookup of "AcceptButton" from a cell
                // resolves to that row's button.
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCell, nameScope);
                ((INameScope)nameScope).RegisterName("AcceptButton", acceptButton);

                return viewCell;
            });
        }
    }
}

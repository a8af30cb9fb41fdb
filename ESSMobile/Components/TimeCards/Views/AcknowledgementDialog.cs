/*
 * Shows a time card's earlier acknowledgement discussion and, when editable, takes one new
 * comment. TimeCardDiscussionConverter parses the card's stored comment text into rows. Save
 * builds the full new discussion text from the stored text, the employee name given to the
 * constructor and the editor's text. Cancel sends only the card back. Either button first pops the
 * dialog off the modal stack and then raises its event, so handlers run once the dialog is already
 * closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ESSMobile.Components.Schedule.Classes;
using ESSMobile.Components.TimeCards.Classes;
using ESSMobile.Converters;
using Xamarin.Forms;

namespace ESSMobile.Components.TimeCards.Views
{
    /// <summary>
    /// Asks the employee to acknowledge or dispute a time card, with a comment.
    /// </summary>
    public class AcknowledgementDialog : ContentPage
    {
        /// <summary>
        /// Saved carries the card and the whole updated discussion; Cancelled carries only the
        /// card, with Comment left null.
        /// </summary>
        public event EventHandler<AcknowledgementEventArgs> Saved;
        public event EventHandler<AcknowledgementEventArgs> Cancelled;

        private readonly TimeCardItemData timeCard;
        private readonly string employeeName;
        /// <summary>
        /// Hidden in view-only mode; SaveClicked reads its text.
        /// </summary>
        private readonly Editor CommentEditor;

        /// <summary>
        /// Shows the card's discussion so far; unless isViewOnly, an editor for the employee's
        /// comment with Save and Cancel. The page closes itself before raising either event.
        /// </summary>
        public AcknowledgementDialog(TimeCardItemData timeCard, string employeeName, string dayText, bool isViewOnly)
        {
            this.timeCard = timeCard;
            this.employeeName = employeeName;

            Title = dayText;

            // The converter is called directly, with no parameter or culture, to split the stored
            // comment into sender, date and message items; the cast expects a List back.
            var history = (List<TimeCardDiscussionItem>)new TimeCardDiscussionConverter().Convert(timeCard.AcknowledgementComment, typeof(List<TimeCardDiscussionItem>), null, null);

            ListView messagesList = new ListView()
            {
                HasUnevenRows = true,
                SelectionMode = ListViewSelectionMode.None,
                ItemsSource = history.Select(item => new AcknowledgementMessage() { EmployeeName = item.Sender, DateString = item.Date, Message = item.Message }).ToList(),
                ItemTemplate = new DataTemplate(typeof(AcknowledgementRowCell))
            };

            CommentEditor = new Editor() { StyleId = "CommentEditor", HeightRequest = 80, IsVisible = !isViewOnly };

            Button saveButton = new Button() { Text = App.Singleton.LanguageStrings.All_Save, StyleClass = new[] { "Primary" } };
            saveButton.Clicked += SaveClicked;

            Button cancelButton = new Button() { Text = App.Singleton.LanguageStrings.All_Cancel, StyleClass = new[] { "Secondary" } };
            cancelButton.Clicked += CancelClicked;

            Content = new StackLayout()
            {
                Padding = new Thickness(10),
                Children =
                {
                    new Label() { Text = App.Singleton.LanguageStrings.ESS_Notes, StyleClass = new[] { "H2" } },
                    messagesList,
                    CommentEditor,
                    new StackLayout() { Orientation = StackOrientation.Horizontal, IsVisible = !isViewOnly, Children = { saveButton, cancelButton } }
                }
            };
        }

        /// <summary>
        /// An empty comment saves nothing. The comment sent is the whole discussion with the new
        /// message added, as the time card keeps it.
        /// </summary>
        private async void SaveClicked(object sender, EventArgs e)
        {
            // Null or empty text returns without closing or raising anything; text of only spaces
            // passes this check.
            if (string.IsNullOrEmpty(CommentEditor.Text))
            {
                return;
            }

            // Starts from the stored discussion: with stored text A, the result is A, then <br>,
            // the new message and <br>; with no stored text it is just the new message and <br>.
            StringBuilder comment = new StringBuilder(timeCard.AcknowledgementComment);
            if (comment.Length > 0)
            {
                comment.Append("<br>");
            }
            // The timestamp is DateTime.Now in the current culture's default format; GetMessage
            // renders name, time and text in the stored discussion format.
            comment.Append(new AcknowledgementMessage(employeeName, DateTime.Now.ToString(), CommentEditor.Text).GetMessage()).Append("<br>");

            // Popping first means the Saved handler runs after this dialog has left the modal
            // stack.
            await Navigation.PopModalAsync();
            Saved?.Invoke(this, new AcknowledgementEventArgs() { TimeCard = timeCard, Comment = comment.ToString() });
        }

        private async void CancelClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
            Cancelled?.Invoke(this, new AcknowledgementEventArgs() { TimeCard = timeCard });
        }
    }
}

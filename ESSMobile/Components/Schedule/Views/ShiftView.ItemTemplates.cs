/*
 * Builds the item templates for ShiftView's lists. One lays out a discussion entry as a
 * sender-and-date header above a bulleted, word-wrapped message. The other creates
 * AvailableShiftRowCell rows whose accept events go to the view's AcceptClicked handler. The
 * factory lambda runs for each item the list creates, so every row gets fresh controls and its own
 * subscription.
 */
using DORLALIA.Services.Foundation.EmployeeManagement;
using System;
using Fenbero.services.Classes;
using System.Runtime.CompilerServices;
using ESSMobile.Components.Schedule.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Schedule.Views
{
    public partial class ShiftView : ContentView
    {
        private DataTemplate CreateDiscussionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var formattedText = new FormattedString();

                var senderSpan = new Span();
                // Sender and Date are string binding paths resolved against the item's
                // BindingContext, so renaming those properties gives empty text rather than a
                // compile error.
                senderSpan.SetBinding(Span.TextProperty, "Sender");
                formattedText.Spans.Add(senderSpan);

                // The literal space keeps the sender and date from running together.
                formattedText.Spans.Add(new Span { Text = " " });

                var dateSpan = new Span();
                dateSpan.SetBinding(Span.TextProperty, "Date");
                formattedText.Spans.Add(dateSpan);

                var headerLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    FormattedText = formattedText
                };

                var bulletLabel = new Label
                {
                    Text = "•",
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    VerticalOptions = LayoutOptions.Start
                };

                var messageLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    MaxLines = 99,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                // nameof ties this path to TimeCardDiscussionItem.Message, unlike the string paths
                // above.
                messageLabel.SetBinding(Label.TextProperty, nameof(TimeCardDiscussionItem.Message));

                var messageRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { bulletLabel, messageLabel }
                };

                return new StackLayout
                {
                    Children = { headerLabel, messageRow }
                };
            });
        }

        private DataTemplate CreateAvailableShiftTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new AvailableShiftRowCell();
                // Every created cell subscribes this view's AcceptClicked, so a tap on any row
                // reaches the same handler.
                cell.AcceptClicked += AcceptClicked;
                return cell;
            });
        }
    }
}

/*
 * Builds the time card day page's view tree in code, with no XAML: a title, header and date, a
 * list of time cards, a column of hour summaries and an acknowledgement section. Every binding
 * uses the page itself as its source, so the page's own properties drive the screen. Two helper
 * methods build data triggers that restyle or hide elements from the bound values. BuildLayout
 * also assigns AcknowledgeYesButton, AcknowledgeNoButton, AcknowledgeNotesEditor and
 * SaveCancelButtons, so they hold no views until it has run.
 */
using ESSMobile.Components.TimeCards.Classes;
using Fenbero.services.Locales;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.TimeCards.Views
{
    public partial class TimeCardDayPage : ContentPage
    {
        /// <summary>
        /// Creates every element, binds it to the page, and sets the finished tree as Content in
        /// the final step.
        /// </summary>
        private void BuildLayout()
        {
            SetBinding(TitleProperty, new Binding("LanguageStrings.ESS_TimeCards", source: this));

            var headerLabel = new Label { FontAttributes = FontAttributes.Bold };
            headerLabel.SetBinding(Label.TextProperty, new Binding("LanguageStrings.TA_TimeCard", source: this));

            var dateLabel = new Label();
            dateLabel.SetBinding(Label.TextProperty, new Binding(nameof(DateString), source: this));

            var timeCardsList = new ListView { HasUnevenRows = true };
            timeCardsList.SetBinding(ListView.ItemsSourceProperty, new Binding(nameof(TimeCards), source: this));
            // The factory runs once per cell and calls CreateTimeCardTemplate().CreateContent()
            // each time, so each row gets its own view. HasUnevenRows lets each row take the
            // height its content needs.
            timeCardsList.ItemTemplate = new DataTemplate(() => new ViewCell { View = (View)CreateTimeCardTemplate().CreateContent() });

            var summaryLabel = new Label { FontAttributes = FontAttributes.Bold };
            summaryLabel.SetBinding(Label.TextProperty, new Binding("LanguageStrings.ESS_HoursSummary", source: this));

            var summaryLayout = new StackLayout();
            summaryLayout.Children.Add(summaryLabel);
            // Each summary line is hidden by its own trigger while its bound string is empty, so
            // only the non-empty categories appear.
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(RegularHoursString)));
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(PremiumString)));
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(OTString)));
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(VacString)));
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(SickString)));
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(NPPaidString)));
            summaryLayout.Children.Add(CreateSummaryLabel(nameof(TotalString)));

            var acknowledgeLayout = new StackLayout();
            acknowledgeLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(AcknowledgeTimeCardVisible), source: this));

            var acknowledgeLabel = new Label();
            acknowledgeLabel.SetBinding(Label.TextProperty, new Binding("LanguageStrings.ESS_Acknowledge", source: this));

            AcknowledgeYesButton = new Button();
            AcknowledgeYesButton.SetBinding(Button.TextProperty, new Binding("LanguageStrings.All_Yes", source: this));
            // Yes turns bold while AcknowledgeAnswer equals true.
            AcknowledgeYesButton.Triggers.Add(CreateAnswerTrigger(typeof(Button), true, Button.FontAttributesProperty, FontAttributes.Bold));

            AcknowledgeNoButton = new Button();
            AcknowledgeNoButton.SetBinding(Button.TextProperty, new Binding("LanguageStrings.All_No", source: this));
            // No turns bold while the answer is false, and it is dimmed to half opacity while the
            // answer is true. When neither trigger matches, both buttons keep their default look.
            AcknowledgeNoButton.Triggers.Add(CreateAnswerTrigger(typeof(Button), false, Button.FontAttributesProperty, FontAttributes.Bold));
            AcknowledgeNoButton.Triggers.Add(CreateAnswerTrigger(typeof(Button), true, VisualElement.OpacityProperty, 0.5));

            var answerButtons = new StackLayout { Orientation = StackOrientation.Horizontal };
            answerButtons.Children.Add(AcknowledgeYesButton);
            answerButtons.Children.Add(AcknowledgeNoButton);

            var notesLabel = new Label { FontAttributes = FontAttributes.Bold };
            notesLabel.SetBinding(Label.TextProperty, new Binding("LanguageStrings.ESS_Notes", source: this));
            // The notes heading is bound separately from the comments label below it, so HasNotes
            // hides only the heading.
            notesLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(HasNotes), source: this));

            var commentsLabel = new Label();
            commentsLabel.SetBinding(Label.TextProperty, new Binding(nameof(AcknowledgementComments), source: this));

            // The local IsVisible = false is the value the trigger falls back to, so the editor
            // shows only while the answer is false.
            AcknowledgeNotesEditor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges, IsVisible = false };
            AcknowledgeNotesEditor.Triggers.Add(CreateAnswerTrigger(typeof(Editor), false, VisualElement.IsVisibleProperty, true));
            // TwoWay writes typed text back to AcknowledgeNotes.
            AcknowledgeNotesEditor.SetBinding(Editor.TextProperty, new Binding(nameof(AcknowledgeNotes), BindingMode.TwoWay, source: this));

            var saveButton = new Button();
            saveButton.SetBinding(Button.TextProperty, new Binding("LanguageStrings.All_Save", source: this));

            var cancelButton = new Button();
            cancelButton.SetBinding(Button.TextProperty, new Binding("LanguageStrings.All_Cancel", source: this));

            SaveCancelButtons = new StackLayout { Orientation = StackOrientation.Horizontal };
            SaveCancelButtons.Children.Add(saveButton);
            SaveCancelButtons.Children.Add(cancelButton);

            // The order children are added here sets their top-to-bottom order on screen.
            acknowledgeLayout.Children.Add(acknowledgeLabel);
            acknowledgeLayout.Children.Add(answerButtons);
            acknowledgeLayout.Children.Add(notesLabel);
            acknowledgeLayout.Children.Add(commentsLabel);
            acknowledgeLayout.Children.Add(AcknowledgeNotesEditor);
            acknowledgeLayout.Children.Add(SaveCancelButtons);

            var mainLayout = new StackLayout();
            mainLayout.Children.Add(headerLabel);
            mainLayout.Children.Add(dateLabel);
            mainLayout.Children.Add(timeCardsList);
            mainLayout.Children.Add(summaryLayout);
            mainLayout.Children.Add(acknowledgeLayout);

            Content = mainLayout;
        }

        /// <summary>
        /// Binds the same path twice, once for the text and once for an empty-string trigger. For
        /// example, if VacString is "" the label is hidden, and if it is "8.00" the label is shown.
        /// A null value does not equal string.Empty, so the label stays visible, just with no text.
        /// </summary>
        private Label CreateSummaryLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(path, source: this));

            var emptyTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding(path, source: this),
                Value = string.Empty
            };
            emptyTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            label.Triggers.Add(emptyTrigger);

            return label;
        }

        /// <summary>
        /// Returns a DataTrigger that applies value to property while AcknowledgeAnswer equals
        /// answer, and undoes it when that stops being true. targetType has to match the type of
        /// the element the trigger is added to.
        /// </summary>
        private DataTrigger CreateAnswerTrigger(Type targetType, bool answer, BindableProperty property, object value)
        {
            var trigger = new DataTrigger(targetType)
            {
                Binding = new Binding(nameof(AcknowledgeAnswer), source: this),
                Value = answer
            };
            trigger.Setters.Add(new Setter { Property = property, Value = value });
            return trigger;
        }
    }
}

/*
 * Builds the page's view tree in code: a title bar with a back tap, the bound time cards, an hours
 * summary, and an acknowledgement section with answer buttons, earlier comments, notes and
 * save/cancel.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using ESSMobile.Converters;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ESSMobile.Components.TimeCards.Views {

	public partial class TimeCardDayPage : ContentPage {
		private TimeCardDayPage Root;
		private Button AcknowledgeYesButton;
		private Button AcknowledgeNoButton;
		private Editor AcknowledgeNotesEditor;
		private StackLayout SaveCancelButtons;

		/// <summary>
		/// The named fields stay null until the final assignments near the end, so code that uses
		/// them must run after this method.
		/// </summary>
		private void InitializeComponent() {
			var acknowledgeYesButtonBackgroundColorConverter = new AcknowledgeYesButtonBackgroundColorConverter();
			var acknowledgeNoButtonBackgroundColorConverter = new AcknowledgeNoButtonBackgroundColorConverter();
			var notConverter = new NotConverter();
			var timeCardDiscussionConverter = new TimeCardDiscussionConverter();
			var notNullConverter = new NotNullConverter();

			var resources = new ResourceDictionary();
			resources.Add("AcknowledgeYesButtonBackgroundColorConverter", acknowledgeYesButtonBackgroundColorConverter);
			resources.Add("AcknowledgeNoButtonBackgroundColorConverter", acknowledgeNoButtonBackgroundColorConverter);
			resources.Add("NotConverter", notConverter);
			resources.Add("TimeCardDiscussionConverter", timeCardDiscussionConverter);
			resources.Add("NotNullConverter", notNullConverter);
			Resources = resources;

			Color accentColor = Color.FromHex("#068ACA");
			double mediumLabelSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
			double mediumButtonSize = Device.GetNamedSize(NamedSize.Medium, typeof(Button));

			this.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#0C0C0C"));

			// Title bar
			var backIcon = new SvgCachedImage();
			backIcon.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_right_black.svg", "dark_arrow_right_black.svg");
			backIcon.WidthRequest = 32;
			backIcon.HeightRequest = 32;
			backIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
			var backTap = new TapGestureRecognizer();
			backTap.Tapped += BackClicked;
			backIcon.GestureRecognizers.Add(backTap);

			var titleLabel = new Label();
			titleLabel.SetBinding(Label.TextProperty, "LanguageStrings.ESS_TimeCards");
			titleLabel.FontSize = mediumLabelSize;
			titleLabel.FontAttributes = FontAttributes.Bold;
			titleLabel.VerticalOptions = LayoutOptions.CenterAndExpand;

			var titleView = new StackLayout();
			titleView.Orientation = StackOrientation.Horizontal;
			titleView.HeightRequest = 40;
			titleView.Padding = new Thickness(10, 0);
			titleView.Spacing = 10;
			titleView.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#181818"));
			titleView.Children.Add(backIcon);
			titleView.Children.Add(titleLabel);

			var separator = new BoxView();
			separator.HeightRequest = 1;
			separator.BackgroundColor = Color.FromHex("#A4A6A7");
			separator.HorizontalOptions = LayoutOptions.FillAndExpand;

			// Content
			var contentLayout = new StackLayout();
			contentLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
			contentLayout.Padding = new Thickness(20, 20, 20, 0);

			var scrollView = new ScrollView();
			scrollView.HorizontalOptions = LayoutOptions.FillAndExpand;
			scrollView.VerticalOptions = LayoutOptions.FillAndExpand;

			var pageLayout = new StackLayout();
			pageLayout.Spacing = 0;

			var timeCardLabel = new Label();
			timeCardLabel.SetBinding(Label.TextProperty, "LanguageStrings.TA_TimeCard");
			timeCardLabel.FontSize = mediumLabelSize;
			timeCardLabel.FontAttributes = FontAttributes.Bold;
			contentLayout.Children.Add(timeCardLabel);

			var dateLabel = new Label();
			dateLabel.SetBinding(Label.TextProperty, "DateString");
			dateLabel.FontSize = mediumLabelSize;
			dateLabel.FontAttributes = FontAttributes.Bold;
			contentLayout.Children.Add(dateLabel);

			var timeCardsLayout = new StackLayout();
			timeCardsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "TimeCards");
			var timeCardsTemplate = CreateTimeCardTemplate();
			BindableLayout.SetItemTemplate(timeCardsLayout, timeCardsTemplate);
			contentLayout.Children.Add(timeCardsLayout);

			// Hours summary
			var hoursLayout = new StackLayout();
			hoursLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
			hoursLayout.Margin = new Thickness(30, 0);

			var hoursSummaryLabel = new Label();
			hoursSummaryLabel.SetBinding(Label.TextProperty, "LanguageStrings.ESS_HoursSummary");
			hoursSummaryLabel.FontSize = mediumLabelSize;
			hoursSummaryLabel.FontAttributes = FontAttributes.Bold;
			hoursSummaryLabel.TextColor = accentColor;
			hoursSummaryLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
			hoursLayout.Children.Add(hoursSummaryLabel);

			Label CreateHoursLabel(string path) {
				var label = new Label();
				label.SetBinding(Label.TextProperty, path);
				label.SetBinding(VisualElement.IsVisibleProperty, new Binding(path, converter: notNullConverter));
				label.FontSize = mediumLabelSize;
				label.TextColor = accentColor;
				label.FontAttributes = FontAttributes.Bold;
				label.HorizontalOptions = LayoutOptions.CenterAndExpand;
				return label;
			}

			hoursLayout.Children.Add(CreateHoursLabel("RegularHoursString"));
			hoursLayout.Children.Add(CreateHoursLabel("PremiumString"));
			hoursLayout.Children.Add(CreateHoursLabel("OTString"));
			hoursLayout.Children.Add(CreateHoursLabel("VacString"));
			hoursLayout.Children.Add(CreateHoursLabel("SickString"));
			hoursLayout.Children.Add(CreateHoursLabel("NPPaidString"));
			hoursLayout.Children.Add(CreateHoursLabel("TotalString"));

			var hoursFrame = new Frame();
			hoursFrame.HasShadow = false;
			hoursFrame.Padding = new Thickness(0);
			hoursFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;
			hoursFrame.BorderColor = accentColor;
			hoursFrame.CornerRadius = 25;
			hoursFrame.SetAppThemeColor(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#0C0C0C"));
			hoursFrame.Content = hoursLayout;
			contentLayout.Children.Add(hoursFrame);

			// Acknowledgement
			var acknowledgeLayout = new StackLayout();
			acknowledgeLayout.Margin = new Thickness(0, 10);
			acknowledgeLayout.Spacing = 10;
			acknowledgeLayout.SetBinding(VisualElement.IsVisibleProperty, "AcknowledgeTimeCardVisible");

			var acknowledgeLabel = new Label();
			acknowledgeLabel.SetBinding(Label.TextProperty, "LanguageStrings.ESS_Acknowledge");
			acknowledgeLabel.FontSize = mediumLabelSize;
			acknowledgeLabel.FontAttributes = FontAttributes.Bold;
			acknowledgeLayout.Children.Add(acknowledgeLabel);

			var answerButtons = new StackLayout();
			answerButtons.Orientation = StackOrientation.Horizontal;
			answerButtons.HorizontalOptions = LayoutOptions.CenterAndExpand;
			answerButtons.Spacing = 10;

			var acknowledgeYesButton = new Button();
			acknowledgeYesButton.SetBinding(Button.TextProperty, "LanguageStrings.All_Yes");
			acknowledgeYesButton.FontSize = mediumButtonSize;
			acknowledgeYesButton.TextColor = Color.White;
			acknowledgeYesButton.WidthRequest = 100;
			acknowledgeYesButton.CornerRadius = 20;
			acknowledgeYesButton.HeightRequest = 40;
			acknowledgeYesButton.Clicked += AcknowledgeYesClicked;
			acknowledgeYesButton.SetBinding(VisualElement.BackgroundColorProperty, new Binding("AcknowledgeAnswer", converter: acknowledgeNoButtonBackgroundColorConverter, converterParameter: "#0177BC"));
			answerButtons.Children.Add(acknowledgeYesButton);

			var acknowledgeNoButton = new Button();
			acknowledgeNoButton.SetBinding(Button.TextProperty, "LanguageStrings.All_No");
			acknowledgeNoButton.BorderWidth = 1;
			acknowledgeNoButton.SetBinding(Button.BorderColorProperty, new Binding("AcknowledgeAnswer", converter: acknowledgeYesButtonBackgroundColorConverter, converterParameter: "#00AEEF"));
			acknowledgeNoButton.FontSize = mediumButtonSize;
			acknowledgeNoButton.SetBinding(Button.TextColorProperty, new Binding("AcknowledgeAnswer", converter: acknowledgeYesButtonBackgroundColorConverter, converterParameter: "#0177BC"));
			acknowledgeNoButton.WidthRequest = 100;
			acknowledgeNoButton.CornerRadius = 20;
			acknowledgeNoButton.HeightRequest = 40;
			acknowledgeNoButton.Clicked += AcknowledgeNoClicked;
			answerButtons.Children.Add(acknowledgeNoButton);
			acknowledgeLayout.Children.Add(answerButtons);

			// Earlier comments
			var commentsSection = new StackLayout();

			var notesLabel = new Label();
			notesLabel.SetBinding(Label.TextProperty, "LanguageStrings.ESS_Notes");
			notesLabel.SetBinding(VisualElement.IsVisibleProperty, "HasNotes");
			notesLabel.FontSize = mediumLabelSize;
			notesLabel.FontAttributes = FontAttributes.Bold;
			commentsSection.Children.Add(notesLabel);

			var commentsLayout = new StackLayout();
			commentsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("AcknowledgementComments", converter: timeCardDiscussionConverter));
			var commentsTemplate = new DataTemplate(LoadDataTemplate);
			BindableLayout.SetItemTemplate(commentsLayout, commentsTemplate);
			commentsSection.Children.Add(commentsLayout);
			acknowledgeLayout.Children.Add(commentsSection);

			// Notes entry and save / cancel
			var notesEntryLayout = new StackLayout();
			notesEntryLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("AcknowledgeAnswer", converter: notConverter));
			notesEntryLayout.Spacing = 10;

			var acknowledgeNotesEditor = new Editor();
			acknowledgeNotesEditor.SetBinding(Editor.TextProperty, "AcknowledgeNotes");
			acknowledgeNotesEditor.BackgroundColor = Color.FromHex("#E7E9EA");
			acknowledgeNotesEditor.HeightRequest = 80;
			acknowledgeNotesEditor.HorizontalOptions = LayoutOptions.FillAndExpand;

			var notesFrame = new Frame();
			notesFrame.StyleClass = new List<string> { "TextField" };
			notesFrame.Content = acknowledgeNotesEditor;
			notesEntryLayout.Children.Add(notesFrame);

			var saveCancelButtons = new StackLayout();
			saveCancelButtons.Orientation = StackOrientation.Horizontal;
			saveCancelButtons.HorizontalOptions = LayoutOptions.CenterAndExpand;
			saveCancelButtons.Margin = new Thickness(0, 40, 0, 20);
			saveCancelButtons.Spacing = 10;

			var saveButton = new Button();
			saveButton.SetBinding(Button.TextProperty, "LanguageStrings.All_Save");
			saveButton.WidthRequest = 150;
			saveButton.CornerRadius = 20;
			saveButton.HeightRequest = 40;
			saveButton.StyleClass = new List<string> { "Primary" };
			saveButton.FontSize = mediumButtonSize;
			saveButton.Clicked += SaveAcknowledgementClicked;
			saveCancelButtons.Children.Add(saveButton);

			var cancelButton = new Button();
			cancelButton.SetBinding(Button.TextProperty, "LanguageStrings.All_Cancel");
			cancelButton.WidthRequest = 150;
			cancelButton.BorderWidth = 1;
			cancelButton.StyleClass = new List<string> { "Secondary" };
			cancelButton.CornerRadius = 20;
			cancelButton.HeightRequest = 40;
			cancelButton.FontSize = mediumButtonSize;
			cancelButton.Clicked += CancelAcknowledgementClicked;
			saveCancelButtons.Children.Add(cancelButton);

			notesEntryLayout.Children.Add(saveCancelButtons);
			acknowledgeLayout.Children.Add(notesEntryLayout);
			contentLayout.Children.Add(acknowledgeLayout);

			scrollView.Content = contentLayout;

			pageLayout.Children.Add(titleView);
			pageLayout.Children.Add(separator);
			pageLayout.Children.Add(scrollView);

			// Named elements
			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			nameScope.RegisterName("Root", this);
			if (StyleId == null) {
				StyleId = "Root";
			}
			nameScope.RegisterName("AcknowledgeYesButton", acknowledgeYesButton);
			if (acknowledgeYesButton.StyleId == null) {
				acknowledgeYesButton.StyleId = "AcknowledgeYesButton";
			}
			nameScope.RegisterName("AcknowledgeNoButton", acknowledgeNoButton);
			if (acknowledgeNoButton.StyleId == null) {
				acknowledgeNoButton.StyleId = "AcknowledgeNoButton";
			}
			nameScope.RegisterName("AcknowledgeNotesEditor", acknowledgeNotesEditor);
			if (acknowledgeNotesEditor.StyleId == null) {
				acknowledgeNotesEditor.StyleId = "AcknowledgeNotesEditor";
			}
			nameScope.RegisterName("SaveCancelButtons", saveCancelButtons);
			if (saveCancelButtons.StyleId == null) {
				saveCancelButtons.StyleId = "SaveCancelButtons";
			}
			Root = this;
			AcknowledgeYesButton = acknowledgeYesButton;
			AcknowledgeNoButton = acknowledgeNoButton;
			AcknowledgeNotesEditor = acknowledgeNotesEditor;
			SaveCancelButtons = saveCancelButtons;

			Content = pageLayout;
		}
	}
}

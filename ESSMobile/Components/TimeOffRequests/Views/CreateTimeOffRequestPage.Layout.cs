/*
 * Builds the time-off request page in code, binding each control to the binding context by
 * property name and showing either the unit row or the time rows, depending on IsUnitRequest.
 */
using System.Collections.Generic;
using FFImageLoading.Forms;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ESSMobile.Converters;

namespace ESSMobile.Components.TimeOffRequests.Views
{
    public partial class CreateTimeOffRequestPage : ContentPage
    {
        private Picker RequestTypePicker;
        private StackLayout CalendarWrapper;
        /// <summary>
        /// Starts empty.
        /// </summary>
        private StackLayout TimeOffCalendar;
        private TimePicker StartTimePicker;
        private TimePicker EndTimePicker;
        private ListView DaysList;
        private Button SendButton;

        /// <summary>
        /// Ends by registering seven fields by name, reusing the page's name scope when one already
        /// exists.
        /// </summary>
        private void InitializeComponent()
        {
            var notConverter = new NotConverter();
            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("NotConverter", notConverter);
            Resources = resources;

            var mediumFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

            // Title bar
            var titleView = new StackLayout { Orientation = StackOrientation.Horizontal };
            titleView.SetOnAppTheme(VisualElement.BackgroundColorProperty, Color.White, Color.FromHex("#0C0C0C"));

            var closeImage = new SvgCachedImage { HeightRequest = 32d, Aspect = Aspect.AspectFit };
            closeImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "arrow_right_black.svg", "dark_arrow_right_black.svg");
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += CloseClicked;
            closeImage.GestureRecognizers.Add(closeTap);
            titleView.Children.Add(closeImage);

            var titleText = new FormattedString();
            var createSpan = new Span();
            createSpan.SetBinding(Span.TextProperty, "LanguageStrings.Create");
            titleText.Spans.Add(createSpan);
            titleText.Spans.Add(new Span { Text = " " });
            var titleRequestSpan = new Span();
            titleRequestSpan.SetBinding(Span.TextProperty, "LanguageStrings.ESS_Request");
            titleText.Spans.Add(titleRequestSpan);
            var titleLabel = new Label
            {
                StyleClass = new List<string> { "H2" },
                FormattedText = titleText
            };
            titleView.Children.Add(titleLabel);
            NavigationPage.SetTitleView(this, titleView);

            // Page content
            var scroll = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var content = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };

            // Request type
            var requestTypeRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20d, 0d)
            };
            var requestTypeText = new FormattedString();
            var requestTypeSpan = new Span();
            requestTypeSpan.SetBinding(Span.TextProperty, "LanguageStrings.ESS_Request");
            requestTypeText.Spans.Add(requestTypeSpan);
            requestTypeText.Spans.Add(new Span { Text = ":" });
            var requestTypeLabel = new Label
            {
                WidthRequest = 100d,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = mediumFontSize,
                FormattedText = requestTypeText
            };
            requestTypeRow.Children.Add(requestTypeLabel);

            RequestTypePicker = new Picker { ItemDisplayBinding = new Binding("Name") };
            RequestTypePicker.SetBinding(Picker.ItemsSourceProperty, "RequestTypes");
            RequestTypePicker.SetBinding(Picker.SelectedItemProperty, "SelectedRequestType");
            RequestTypePicker.BackgroundColor = Color.White;
            requestTypeRow.Children.Add(RequestTypePicker);
            content.Children.Add(requestTypeRow);

            // Unit
            var unitRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20d, 0d)
            };
            unitRow.SetBinding(VisualElement.IsVisibleProperty, "IsUnitRequest");
            var unitLabel = new Label
            {
                WidthRequest = 100d,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation
            };
            unitLabel.SetBinding(Label.TextProperty, "LanguageStrings.All_When");
            unitLabel.StyleClass = new List<string> { "Default" };
            unitLabel.FontSize = mediumFontSize;
            unitRow.Children.Add(unitLabel);

            var unitPicker = new Picker { ItemDisplayBinding = new Binding("Name") };
            unitPicker.SetBinding(Picker.ItemsSourceProperty, "Units");
            unitPicker.SetBinding(Picker.SelectedItemProperty, "SelectedUnit");
            unitPicker.HorizontalOptions = LayoutOptions.FillAndExpand;
            unitPicker.SetBinding(VisualElement.IsEnabledProperty, "UnitSelectorEnabled");
            unitPicker.BackgroundColor = Color.White;
            unitRow.Children.Add(unitPicker);
            content.Children.Add(unitRow);

            // Selected dates
            var datesRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(20d, 0d)
            };
            var selectDatesText = new FormattedString();
            var selectDatesSpan = new Span();
            selectDatesSpan.SetBinding(Span.TextProperty, "LanguageStrings.ESS_SelectDates");
            selectDatesText.Spans.Add(selectDatesSpan);
            selectDatesText.Spans.Add(new Span { Text = ":" });
            var selectDatesLabel = new Label
            {
                WidthRequest = 100d,
                MaxLines = 1,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = mediumFontSize,
                FormattedText = selectDatesText
            };
            datesRow.Children.Add(selectDatesLabel);

            var dateRangeText = new FormattedString();
            var fromDateSpan = new Span();
            fromDateSpan.SetBinding(Span.TextProperty, "FromDateString");
            dateRangeText.Spans.Add(fromDateSpan);
            dateRangeText.Spans.Add(new Span { Text = " - " });
            var toDateSpan = new Span();
            toDateSpan.SetBinding(Span.TextProperty, "ToDateString");
            dateRangeText.Spans.Add(toDateSpan);
            var dateRangeLabel = new Label
            {
                FontSize = mediumFontSize,
                FormattedText = dateRangeText
            };
            datesRow.Children.Add(dateRangeLabel);
            content.Children.Add(datesRow);

            // Calendar
            CalendarWrapper = new StackLayout
            {
                Spacing = 0d,
                Margin = Device.Idiom == TargetIdiom.Tablet ? new Thickness(80d, 0d) : new Thickness(0d, 0d)
            };

            var monthHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
            monthHeader.SetOnAppTheme(VisualElement.BackgroundColorProperty, Color.FromHex("#0177BC"), Color.FromHex("#181818"));
            monthHeader.HeightRequest = 40d;

            var previousImage = new SvgCachedImage();
            previousImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "previous.svg", "dark_previous.svg");
            previousImage.Margin = new Thickness(10d, 0d);
            previousImage.VerticalOptions = LayoutOptions.CenterAndExpand;
            previousImage.HeightRequest = 30d;
            previousImage.Aspect = Aspect.AspectFit;
            var previousTap = new TapGestureRecognizer();
            previousTap.Tapped += PreviousMonth;
            previousImage.GestureRecognizers.Add(previousTap);
            monthHeader.Children.Add(previousImage);

            var monthLabel = new Label();
            monthLabel.SetBinding(Label.TextProperty, "MonthName");
            monthLabel.TextColor = Color.White;
            monthLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            monthLabel.FontAttributes = FontAttributes.Bold;
            monthHeader.Children.Add(monthLabel);

            var nextImage = new SvgCachedImage();
            nextImage.SetOnAppTheme<ImageSource>(CachedImage.SourceProperty, "next.svg", "dark_next.svg");
            nextImage.Margin = new Thickness(10d, 0d);
            nextImage.VerticalOptions = LayoutOptions.CenterAndExpand;
            nextImage.HeightRequest = 30d;
            nextImage.Aspect = Aspect.AspectFit;
            var nextTap = new TapGestureRecognizer();
            nextTap.Tapped += NextMonth;
            nextImage.GestureRecognizers.Add(nextTap);
            monthHeader.Children.Add(nextImage);
            CalendarWrapper.Children.Add(monthHeader);

            TimeOffCalendar = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            CalendarWrapper.Children.Add(TimeOffCalendar);
            content.Children.Add(CalendarWrapper);

            // All day and times
            var timeGrid = new Grid { Margin = new Thickness(20d, 0d) };
            timeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            timeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

            var allDayLabel = new Label();
            allDayLabel.SetBinding(Label.TextProperty, "LanguageStrings.ESS_AllDay");
            Grid.SetColumn(allDayLabel, 0);
            allDayLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUnitRequest", converter: notConverter));
            allDayLabel.FontSize = mediumFontSize;
            timeGrid.Children.Add(allDayLabel);

            var allDaySwitch = new Switch();
            allDaySwitch.SetBinding(Switch.IsToggledProperty, "AllDay");
            Grid.SetColumn(allDaySwitch, 1);
            allDaySwitch.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUnitRequest", converter: notConverter));
            allDaySwitch.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsMultiDay", converter: notConverter));
            timeGrid.Children.Add(allDaySwitch);

            var startTimeLabel = new Label();
            startTimeLabel.SetBinding(Label.TextProperty, "LanguageStrings.AtAGlance_StartTime");
            Grid.SetRow(startTimeLabel, 1);
            Grid.SetColumn(startTimeLabel, 0);
            startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUnitRequest", converter: notConverter));
            startTimeLabel.FontSize = mediumFontSize;
            timeGrid.Children.Add(startTimeLabel);

            StartTimePicker = new TimePicker();
            StartTimePicker.SetBinding(TimePicker.TimeProperty, "StartTime");
            Grid.SetRow(StartTimePicker, 1);
            Grid.SetColumn(StartTimePicker, 1);
            StartTimePicker.SetBinding(VisualElement.IsEnabledProperty, "TimePickerEnabled");
            StartTimePicker.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUnitRequest", converter: notConverter));
            timeGrid.Children.Add(StartTimePicker);

            var endTimeLabel = new Label();
            endTimeLabel.SetBinding(Label.TextProperty, "LanguageStrings.AtAGlance_EndTime");
            Grid.SetRow(endTimeLabel, 2);
            Grid.SetColumn(endTimeLabel, 0);
            endTimeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUnitRequest", converter: notConverter));
            endTimeLabel.FontSize = mediumFontSize;
            timeGrid.Children.Add(endTimeLabel);

            EndTimePicker = new TimePicker();
            EndTimePicker.SetBinding(TimePicker.TimeProperty, "EndTime");
            Grid.SetRow(EndTimePicker, 2);
            Grid.SetColumn(EndTimePicker, 1);
            EndTimePicker.SetBinding(VisualElement.IsEnabledProperty, "TimePickerEnabled");
            EndTimePicker.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUnitRequest", converter: notConverter));
            timeGrid.Children.Add(EndTimePicker);
            content.Children.Add(timeGrid);

            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(20d, 10d),
                HeightRequest = 1d,
                BackgroundColor = Color.FromHex("#A4A6A7")
            };
            content.Children.Add(separator);

            // Requested days
            DaysList = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate);
            DaysList.SetBinding(ListView.ItemsSourceProperty, "TimeOffRequestDays");
            DaysList.ItemSelected += TimeOffRequestDayRowSelected;
            DaysList.SetOnAppTheme(VisualElement.BackgroundColorProperty, Color.FromHex("#FFFFFF"), Color.FromHex("#0C0C0C"));
            DaysList.HasUnevenRows = true;
            DaysList.SeparatorVisibility = SeparatorVisibility.None;
            DaysList.Margin = new Thickness(20d, 0d);
            DaysList.SetBinding(VisualElement.HeightRequestProperty, "ListHeight");
            DaysList.SetBinding(VisualElement.MinimumHeightRequestProperty, "ListHeight");

            DaysList.ItemTemplate = new DataTemplate(() =>
            {
                var rowCell = new TimeOffRequestDayRowCell();
                rowCell.RequestTypeChanged += TimeOffRequestDayRowCell_RequestTypeChanged;
                return rowCell;
            });
            content.Children.Add(DaysList);

            // Notes
            var notesFrame = new Frame
            {
                StyleClass = new List<string> { "TextField" },
                HeightRequest = 75d,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var notesEditor = new Editor();
            notesEditor.SetBinding(Editor.TextProperty, "Notes");
            notesEditor.HorizontalOptions = LayoutOptions.FillAndExpand;
            notesEditor.VerticalOptions = LayoutOptions.FillAndExpand;
            notesEditor.StyleClass = new List<string> { "TextField" };
            notesEditor.SetBinding(Editor.PlaceholderProperty, "LanguageStrings.ESS_Notes");
            notesFrame.Content = notesEditor;
            content.Children.Add(notesFrame);

            // Send
            SendButton = new Button();
            SendButton.SetBinding(Button.TextProperty, "LanguageStrings.ESS_Send");
            SendButton.WidthRequest = 100d;
            SendButton.HorizontalOptions = LayoutOptions.CenterAndExpand;
            SendButton.StyleClass = new List<string> { "Primary" };
            SendButton.Clicked += SendButton_Clicked;
            content.Children.Add(SendButton);

            scroll.Content = content;
            Content = scroll;

            // Named elements
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("RequestTypePicker", RequestTypePicker);
            RequestTypePicker.StyleId = "RequestTypePicker";
            nameScope.RegisterName("CalendarWrapper", CalendarWrapper);
            CalendarWrapper.StyleId = "CalendarWrapper";
            nameScope.RegisterName("TimeOffCalendar", TimeOffCalendar);
            TimeOffCalendar.StyleId = "TimeOffCalendar";
            nameScope.RegisterName("StartTimePicker", StartTimePicker);
            StartTimePicker.StyleId = "StartTimePicker";
            nameScope.RegisterName("EndTimePicker", EndTimePicker);
            EndTimePicker.StyleId = "EndTimePicker";
            nameScope.RegisterName("DaysList", DaysList);
            DaysList.StyleId = "DaysList";
            nameScope.RegisterName("SendButton", SendButton);
            SendButton.StyleId = "SendButton";
        }
    }
}

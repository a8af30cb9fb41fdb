/*
 * A Xamarin.Forms content view whose constructor loads its XAML layout, plus plain auto-properties
 * of strings and flags kept beside it; setting one raises no change notification by itself.
 */
using Fenbero.services.Classes;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Schedule.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShiftView : ContentView
	{
		public ShiftView ()
		{
			// With XamlCompilation set to Compile, this builds the layout from XAML compiled at
			// build time; named XAML elements exist only after it runs.
			InitializeComponent();
        }

        public LanguageStrings LanguageStrings
        { get; }

        public string DateString
        { get; }

        public string StoreCodeName
        { get; }

        public string ShiftStart
        { get; }

        public string ShiftEnd
        { get; }

        public string TotalShiftDuration
        { get; }

        public bool TimeCardButtonVisible
        { get; }

        /// <summary>
        /// Unlike the get-only members above, these can be assigned from outside after
        /// construction.
        /// </summary>
        public bool AcknowledgeTimeCardVisible
        { get; set; }

        public bool TimeCardSectionVisible
        { get; set; }

        public string ScheduledInString
        { get; set; }

        public string ScheduledOutString
        { get; set; }

        public string ClockedInString
        { get; set; }

        public string ClockedOutString
        { get; set; }

        public string AcceptedInString
        { get; set; }

        public string AcceptedOutString
        { get; set; }

        /// <summary>
        /// Nullable, so besides true and false it can hold no value at all.
        /// </summary>
        public bool? AcknowledgeAnswer
        { get; set; }

        public string AcknowledgeNotes
        { get; set; }

        public string AcknowledgementComments
        { get; set; }

        public bool HasNotes
        { get; set; }
    }
}

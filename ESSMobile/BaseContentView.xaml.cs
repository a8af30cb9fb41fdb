/*
 * Wraps a page's content under a header that shows a title and a back button. Content and Body
 * both forward to an inner view. The header is bound to the view itself, so Title and
 * HeaderVisible changes refresh it, while back taps are routed by app version.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseContentView : ContentView
    {
        public Fenbero.services.Classes.LanguageStrings LanguageStrings { get { return App.Singleton.LanguageStrings; } }
        public ContentView Bar { get { return BarItemsView; } }

        /// <summary>
        /// Declared without override, so it hides ContentView.Content: through this type it swaps
        /// only the inner view and keeps the header.
        /// </summary>
        public View Content { get { return MainContentView.Content; } set { MainContentView.Content = value; } }
        public View Body { get { return MainContentView.Content; } set { MainContentView.Content = value; } }

        private bool headerVisible;
        public bool HeaderVisible { get { return headerVisible; } set { headerVisible = value; OnPropertyChanged(); } }

        private string title;
        public string Title { get { return title; } set { title = value; OnPropertyChanged(); } }

        /// <summary>
        /// Targets only the inner view so the header stays bound to this view; any exception from
        /// the assignment is discarded.
        /// </summary>
        public object BindingContext { get { return MainContentView.BindingContext; } set { try { MainContentView.BindingContext = value; } catch (Exception ex) { } } }

        public BaseContentView()
        {
            InitializeComponent();
            HeaderView.BindingContext = this;
            HeaderVisible = true;
        }

        public BaseContentView(string title)
        {
            Title = title;
            // Title is stored before the header exists; binding afterwards lets the header read
            // it.
            InitializeComponent();
            HeaderView.BindingContext = this;
            HeaderVisible = true;
        }

        public virtual void OnAppearing() { }

        protected virtual void TitleClicked() { }

        private void BackButtonClicked(object sender, EventArgs e)
        {
            // Version 3 or higher uses the tabbed page's back handling, and lower versions use the
            // main page.
            if (App.Singleton.Version >= 3)
            {
                App.Singleton.MainTabbedPage.BackClicked();
            }
            else
            {
                App.Singleton.MainPage.BackClicked();
            }
        }

        public void SetBackButtonVisible(bool visible)
        {
            BackButton.IsVisible = visible;
        }

        private void TitleClicked(object sender, EventArgs e)
        {
            // Forwards the tap to the virtual overload so subclasses can react.
            TitleClicked();
        }
    }
}

/*
 * Wraps a card layout whose properties forward to named child elements, so getting or setting
 * Body, the icon, the name, the arrow or BindingContext reads or writes those children directly.
 * Subclasses override Refresh and, when done, call RefreshCompleted to raise CardRefreshed. Taps
 * arrive at CardTapped and pass to the overridable CardClicked.
 */
using Fenbero.services.Classes;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Components.Landing.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseCard : ContentView
    {
        public View Body
        {
            get
            {
                return this.CardContent.Content;
            }
            set
            {
                this.CardContent.Content = value;
            }
        }

        public ImageSource ComponentIconImageSource
        {
            get
            {
                return this.ComponentIcon.Source;
            }
            set
            {
                this.ComponentIcon.Source = value;
            }
        }

        public string ComponentName
        {
            get
            {
                return this.ComponentNameLabel.Text;
            }
            set
            {
                this.ComponentNameLabel.Text = value;
            }
        }

        /// <summary>
        /// Hides the inherited property, so setting it through a BaseCard reference changes only
        /// the content area's context. Through a base-typed reference, the card's own inherited
        /// context is used instead.
        /// </summary>
        new public object BindingContext
        {
            get
            {
                return this.CardContent.BindingContext;
            }
            set
            {
                this.CardContent.BindingContext = value;
            }
        }

        protected bool ArrowVisible
        {
            get
            {
                return this.ArrowWrapper.IsVisible;
            }
            set
            {
                this.ArrowWrapper.IsVisible = value;
            }
        }

        public LanguageStrings LanguageStrings
        {
            get
            {
                return App.Singleton.LanguageStrings;
            }
        }

        public delegate void CardRefreshedDelegate(CardRefreshedEventArgs e);
        public event CardRefreshedDelegate CardRefreshed;

        public BaseCard()
        {
            this.InitializeComponent();
            // Because of the hiding property, this makes the card the content area's binding
            // context, so bindings in the body can reach members such as LanguageStrings.
            this.BindingContext = this;
        }

        public virtual void Refresh()
        { }

        /// <summary>
        /// The card is passed in explicitly, so it may differ from this instance.
        /// </summary>
        protected void RefreshCompleted(BaseCard card, bool hasData)
        {
            // With no subscribers this does nothing instead of throwing.
            this.CardRefreshed?.Invoke(new CardRefreshedEventArgs(card, hasData));
        }

        virtual protected void CardClicked()
        { }

        /// <summary>
        /// Matches the standard event handler signature and drops its arguments, so subclasses only
        /// override the parameterless CardClicked.
        /// </summary>
        private void CardTapped(object sender, EventArgs e)
        {
            this.CardClicked();
        }

        internal void SetIconImageSource(string source)
        {
            // The theme picks the image: for "icon.png", light theme shows "icon.png" and dark
            // theme shows "dark_icon.png".
            ComponentIcon
                .SetOnAppTheme<ImageSource>(Image.SourceProperty, source,
                    "dark_" + source);
        }
    }
}

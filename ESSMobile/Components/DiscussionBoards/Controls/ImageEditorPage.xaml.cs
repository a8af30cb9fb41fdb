/*
 * Code-behind for a page hosting an image editor, bound to itself so its XAML reads ImageStream
 * directly. The host supplies the image as a stream factory and a SaveClicked callback. When the
 * editor saves, the page awaits the produced stream and forwards it. The back handler closes the
 * page as a modal.
 */
using ESSMobile.Controls;
using ESSMobile.Controls.ImageEditor;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace ESSMobile.Components.DiscussionBoards.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ImageEditorPage : ContentPage
    {
        private Func<Stream> imageStream;
        public Action<Stream> SaveClicked { get; set; }
        public Func<Stream> ImageStream
        {
            get => this.imageStream;

            set
            {
                this.imageStream = value;
                // Notifies bindings so a newly assigned factory is picked up.
                this.OnPropertyChanged(nameof(ImageStream));
            }
        }

        public ImageEditorPage()
		{
			InitializeComponent();
            this.On<iOS>().SetUseSafeArea(true);
            BindingContext = this;
        }

        private async void ImageSaved(Func<Task<Stream>> streamFunc)
        {
            var imageStream = await streamFunc.Invoke();
            // With no SaveClicked handler attached, the awaited stream is not passed anywhere.
            SaveClicked?.Invoke(imageStream);
        }

        private async void BackClicked(object sender, EventArgs e)
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }
    }
}

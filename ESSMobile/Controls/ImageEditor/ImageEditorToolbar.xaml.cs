/*
 * Holds the editor's current mode, colour and shape and feeds them to an attached
 * ImageEditorControl through bindings whose source is this toolbar. Mode buttons switch a mode on
 * or back to None, and the other buttons call the control's methods directly. The XAML binds to
 * the toolbar itself, and each setter raises change notices for the read-only flags that depend on
 * it. Saving hands subscribers a deferred function that renders the control only when they await
 * it. The forwarding buttons use the field directly, so a control must be assigned before they are
 * tapped.
 */
using ESSMobile.Enums;
using Fenbero.services.Classes;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;

namespace ESSMobile.Controls.ImageEditor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageEditorToolbar
    {
        /// <summary>
        /// Subscribers receive a factory rather than a stream, so they decide when to render; each
        /// call to it renders again.
        /// </summary>
        public delegate void ImageSavedDelegate(Func<Task<Stream>> stream);
        public event ImageSavedDelegate ImageSaved;
        ImageEditType imageEditType;
        ImageEditorControl imageEditorControl;
        Xamarin.Forms.Color color;
        Shapes shape;

        public ImageEditType ImageEditType
        {
            get => imageEditType;
            set
            {
                imageEditType = value;
                // The flags below have no setters, so their only notices come from here; leaving
                // one out would leave that part of the XAML stale.
                OnPropertyChanged(nameof(ImageEditType));
                OnPropertyChanged(nameof(IsDefaultMode));
                OnPropertyChanged(nameof(IsTextMode));
                OnPropertyChanged(nameof(IsDrawingMode));
                OnPropertyChanged(nameof(IsShapeMode));
                OnPropertyChanged(nameof(TextButtonVisible));
                OnPropertyChanged(nameof(DrawingButtonVisible));
                OnPropertyChanged(nameof(ShapeButtonVisible));
                OnPropertyChanged(nameof(ColorPickerVisible));
            }
        }

        public Xamarin.Forms.Color Color
        {
            get => color;
            set
            {
                color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        public Shapes Shape
        {
            get => shape;
            set
            {
                shape = value;
                // The shape flags are refreshed here for the same reason as the mode flags.
                OnPropertyChanged(nameof(Shape));
                OnPropertyChanged(nameof(IsRectangle));
                OnPropertyChanged(nameof(IsCircle));
                OnPropertyChanged(nameof(IsTriangle));
            }
        }

        public bool IsDefaultMode => ImageEditType == ImageEditType.None;

        public bool IsTextMode => ImageEditType == ImageEditType.Text;

        public bool IsDrawingMode => ImageEditType == ImageEditType.Drawing;

        public bool IsShapeMode => ImageEditType == ImageEditType.Shape;

        /// <summary>
        /// In None all three mode buttons show; once a mode is active only its own button stays
        /// visible. For example, Drawing hides the Text and Shape buttons until Drawing is tapped
        /// again.
        /// </summary>
        public bool TextButtonVisible => IsDefaultMode || ImageEditType == ImageEditType.Text;

        public bool DrawingButtonVisible => IsDefaultMode || ImageEditType == ImageEditType.Drawing;

        public bool ShapeButtonVisible => IsDefaultMode || ImageEditType == ImageEditType.Shape;

        public bool ColorPickerVisible => !IsDefaultMode;

        public bool IsRectangle => Shape == Shapes.Rectangle;

        public bool IsCircle => Shape == Shapes.Circle;

        public bool IsTriangle => Shape == Shapes.Triangle;

        public LanguageStrings LanguageStrings => App.Singleton.LanguageStrings;


        public ImageEditorControl ImageEditorControl
        {
            get => imageEditorControl;
            set
            {
                imageEditorControl = value;
                // Assigning null keeps the old control's bindings in place.
                if (imageEditorControl != null)
                {
                    // Values set before assignment, such as the constructor's Black and Rectangle,
                    // reach the control as soon as these bindings attach. Later changes to the
                    // toolbar then keep flowing to it.
                    imageEditorControl.SetBinding(ImageEditorControl.ImageEditTypeProperty, new Xamarin.Forms.Binding(nameof(ImageEditType), source: this));
                    imageEditorControl.SetBinding(ImageEditorControl.ColorProperty, new Xamarin.Forms.Binding(nameof(Color), source: this));
                    imageEditorControl.SetBinding(ImageEditorControl.ShapeProperty, new Xamarin.Forms.Binding(nameof(Shape), source: this));
                }
            }
        }

        public ImageEditorToolbar()
        {
            InitializeComponent();
            // XAML bindings resolve against the toolbar's own properties rather than an external
            // view model.
            BindingContext = this;
            Color = Xamarin.Forms.Color.Black;
            Shape = Shapes.Rectangle;
        }

        /// <summary>
        /// Tapping the active mode returns to None, and tapping an inactive one selects it: Text
        /// then Text gives None.
        /// </summary>
        private void TextTapped(object sender, EventArgs e) => ImageEditType = ImageEditType == ImageEditType.Text ? ImageEditType.None : ImageEditType.Text;

        private void DrawTapped(object sender, EventArgs e) => ImageEditType = ImageEditType == ImageEditType.Drawing ? ImageEditType.None : ImageEditType.Drawing;

        private void ShapeTapped(object sender, EventArgs e) => ImageEditType = ImageEditType == ImageEditType.Shape ? ImageEditType.None : ImageEditType.Shape;

        private void SaveClicked(object sender, EventArgs e)
        {
            // With no subscriber nothing happens. The lambda reads ImageEditorControl when it
            // runs, so it renders whichever control is attached at that moment.
            ImageSaved?.Invoke(async () =>
            {
                return await ImageEditorControl.ToStreamAsync();
            });
        }

        private void FontSizeClicked(object sender, EventArgs e) => imageEditorControl.ToggleFontSize();

        private void LineSizeClicked(object sender, EventArgs e) => imageEditorControl.ToggleLineSize();

        private void ColorClicked(object sender, EventArgs e) => imageEditorControl.ToggleColorsPicker();

        private void UndoClicked(object sender, EventArgs e) => imageEditorControl.Undo();

        private void DeleteClicked(object sender, EventArgs e) => imageEditorControl.Delete();

        private void ResetClicked(object sender, EventArgs e) => imageEditorControl.Reset();

        /// <summary>
        /// The square button selects Shapes.Rectangle.
        /// </summary>
        private void SquareClicked(object sender, EventArgs e) => Shape = Shapes.Rectangle;

        private void CircleClicked(object sender, EventArgs e) => Shape = Shapes.Circle;

        private void TriangleClicked(object sender, EventArgs e) => Shape = Shapes.Triangle;
    }
}

/*
 * Wraps a CommunicationCategory for data binding. Only Name and BorderColor raise PropertyChanged,
 * so changing the border colour is how a bound view shows which tile is selected. The colour, font
 * colour and picture are fixed when the item is built.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DORLALIA.Services.Foundation.Communication;

namespace ESSMobile.Components.Communication.Classes
{
    /// <summary>
    /// A communication category as a tile of the carousel: its name, colour and picture, and the
    /// border that marks the selected one.
    /// </summary>
    public class CategoryCarouselItem : INotifyPropertyChanged
    {
        private string name;
        private string borderColor;

        public CategoryCarouselItem(CommunicationCategory category)
        {
            Category = category;
            // Copied once; a later change to the category's name does not reach the item.
            name = category.Name;
            // Light grey is the unselected look; setting BorderColor shows the selection.
            borderColor = "#E7E9EA";
            Color = category.Color;
            FontColor = "#FFFFFF";
            ImagePath = "communicationIcon.png";
        }

        public CommunicationCategory Category { get; }

        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged(); }
        }

        public string BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; OnPropertyChanged(); }
        }

        public string ImagePath { get; }

        public string Color { get; }

        public string FontColor { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters pass no argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

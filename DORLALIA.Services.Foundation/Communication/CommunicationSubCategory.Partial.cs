/*
 * Holds one communication subcategory: its parent category ID, name, background and font colours,
 * display order, a list of SoftAddName entries and the edited, moved, deleted and new flags. Both
 * constructors leave the soft-add list non-null, and ApplyDifferences and Clone rely on that when
 * they call AddRange. ApplyDifferences copies the editable values of another instance into this
 * one. Clone builds a copy that keeps the IDs, name, colours and soft-add entries, while every
 * other field takes the parameterless constructor's defaults.
 */
using DORLALIA.Services.Foundation.Administration;
using System;
using System.Collections.Generic;
using T4TS;

namespace DORLALIA.Services.Foundation.Communication
{
    [TypeScriptInterface]
    public class CommunicationSubCategory
    {
        private int communicationSubCategoryID = new Int32();

        public int CommunicationSubCategoryID
        {
            get { return this.communicationSubCategoryID; }
            set { this.communicationSubCategoryID = value; }
        }
        private int communicationCategoryID = new Int32();

        public int CommunicationCategoryID
        {
            get { return this.communicationCategoryID; }
            set { this.communicationCategoryID = value; }
        }
        private string name;

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        private string color;

        public string Color
        {
            get { return this.color; }
            set { this.color = value; }
        }
        private string fontColor;
        public string FontColor
        {
            get { return this.fontColor; }
            set { this.fontColor = value; }
        }
        private bool isEdited = new Boolean();

        public bool IsEdited
        {
            get { return this.isEdited; }
            set { this.isEdited = value; }
        }
        private List<SoftAddName> softAddNames;
        public List<SoftAddName> SoftAddNames
        {
            get
            {
                return softAddNames;
            }
            set
            {
                softAddNames = value;
            }
        }
        private short displayOrder = new Int16();

        public short DisplayOrder
        {
            get { return this.displayOrder; }
            set { this.displayOrder = value; }
        }
        private bool isMoved = new Boolean();

        public bool IsMoved
        {
            get { return this.isMoved; }
            set { this.isMoved = value; }
        }
        private bool isDeleted = new Boolean();

        public bool IsDeleted
        {
            get { return this.isDeleted; }
            set { this.isDeleted = value; }
        }
        private bool isNew = new Boolean();

        public bool IsNew
        {
            get { return this.isNew; }
            set { this.isNew = value; }
        }
      
        public CommunicationSubCategory()
        {
            // The IDs and display order start at -1 and the strings at null; only the soft-add
            // list gets a real value, an empty list.
            this.communicationSubCategoryID = -1;
            this.communicationCategoryID = -1;
            this.name = null;
            this.color = null;
            this.fontColor = null;
            this.isEdited = false;
            this.softAddNames = new List<SoftAddName>();
            this.displayOrder = -1;
            this.isMoved = false;
            this.isDeleted = false;
            this.isNew = false;
        }
      
        /// <summary>
        /// isEdited and fontColor are optional and default to false and black (#000000). The
        /// soft-add list always starts empty and must be filled after construction.
        /// </summary>
        public CommunicationSubCategory(int communicationSubCategoryID, int communicationCategoryID, string name, string color, short displayOrder, bool isMoved, bool isDeleted, bool isNew, bool isEdited = false, string fontColor = "#000000")
        {
            this.communicationSubCategoryID = communicationSubCategoryID;
            this.communicationCategoryID = communicationCategoryID;
            this.name = name;
            this.color = color;
            this.fontColor = fontColor;
            this.isEdited = isEdited;
            this.displayOrder = displayOrder;
            this.softAddNames = new List<SoftAddName>();
            this.isMoved = isMoved;
            this.isDeleted = isDeleted;
            this.isNew = isNew;
        }

        /// <summary>
        /// Only the name, colour, font colour and soft-add entries change; the IDs, display order
        /// and the edited, moved, deleted and new flags keep their current values. String !=
        /// compares by value, so a field is reassigned only when its text differs.
        /// </summary>
        public void ApplyDifferences(CommunicationSubCategory communicationSubCategoryToUpdate)
        {
            if (this.name != communicationSubCategoryToUpdate.Name)
            {
                this.name = communicationSubCategoryToUpdate.Name;
            }
            if (this.color != communicationSubCategoryToUpdate.Color)
            {
                this.color = communicationSubCategoryToUpdate.Color;
            }
            if (this.fontColor != communicationSubCategoryToUpdate.FontColor)
            {
                this.fontColor = communicationSubCategoryToUpdate.FontColor;
            }
            // Clearing the list before dropping the reference also empties it for any code that
            // still holds that instance, such as a reference read earlier from SoftAddNames.
            if (this.softAddNames != null)
            {
                this.softAddNames.Clear();
                this.softAddNames = null;
            }
            // The new list holds the source's elements but is a separate list object, so later
            // adds or removes on one list leave the other unchanged. AddRange throws
            // ArgumentNullException if the source's SoftAddNames is null.
            this.softAddNames = new List<SoftAddName>();
            this.softAddNames.AddRange(communicationSubCategoryToUpdate.SoftAddNames);
        }

        public CommunicationSubCategory Clone()
        {
            // The initializer runs after the parameterless constructor, so the copy's display
            // order is -1 and its edited, moved, deleted and new flags are false, whatever this
            // instance holds.
            CommunicationSubCategory communicationSubCategory = new CommunicationSubCategory
            {
                communicationSubCategoryID = this.communicationSubCategoryID,
                communicationCategoryID = this.communicationCategoryID,
                name = this.name,
                color = this.color,
                fontColor = this.fontColor,
                softAddNames = new List<SoftAddName>()
            };
            // This throws ArgumentNullException if this instance's SoftAddNames was set to null.
            communicationSubCategory.softAddNames.AddRange(this.softAddNames);            
            return communicationSubCategory;
        }
    }
}

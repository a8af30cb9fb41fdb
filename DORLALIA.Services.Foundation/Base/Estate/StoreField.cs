/*
 * Describes one configurable store field: its ID, database column name, a byte type code, a
 * required flag, a default value and caption as strings, a return type name and a display order.
 * The constructor sets the ID and display order to -1, the type to 0, required to false and every
 * string to null. After that, only the property setters change these values.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class that represents a row in the StoreField table
    /// </summary>
    [TypeScriptInterface]
    public class StoreField
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StoreField()
        {
            // Both storeFieldID and displayOrder start at -1, so an unpopulated instance reads -1
            // in each rather than the numeric default 0.
            storeFieldID = -1;
            dbFieldName = null;
            // Stays 0, the byte default; the class defines no meaning for the type codes.
            type = 0;
            isRequired = false;
            // DefaultValue is held as a string whatever Type says, and converting it is left to
            // the caller.
            defaultValue = null;
            caption = null;
            returnType = null;
            displayOrder = -1;
        }

        private int storeFieldID;
        /// <summary>
        /// StoreFieldID
        /// </summary>
        public int StoreFieldID
        {
            get
            {
                return storeFieldID;
            }
            set
            {
                storeFieldID = value;
            }
        }

        private string dbFieldName;
        /// <summary>
        /// DbFieldName
        /// </summary>
        public string DbFieldName
        {
            get
            {
                return dbFieldName;
            }
            set
            {
                dbFieldName = value;
            }
        }

        private byte type;
        /// <summary>
        /// Type
        /// </summary>
        public byte Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        private bool isRequired;
        /// <summary>
        /// IsRequired
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return isRequired;
            }
            set
            {
                isRequired = value;
            }
        }

        private string defaultValue;
        /// <summary>
        /// DefaultValue
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        private string caption;
        /// <summary>
        /// Caption
        /// </summary>
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }

        private string returnType;
        /// <summary>
        /// ReturnType
        /// </summary>
        public string ReturnType
        {
            get
            {
                return returnType;
            }
            set
            {
                returnType = value;
            }
        }

        /// <summary>
        /// Because this is a short starting at -1, sorting by it puts unpopulated fields before any
        /// with order 0 or more. For example, orders -1, 0, 2 sort in that sequence.
        /// </summary>
        private short displayOrder;
        /// <summary>
        /// DisplayOrder
        /// </summary>
        public short DisplayOrder
        {
            get
            {
                return displayOrder;
            }
            set
            {
                displayOrder = value;
            }
        }
    }
}

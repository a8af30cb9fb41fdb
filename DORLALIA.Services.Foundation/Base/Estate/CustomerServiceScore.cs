/*
 * Defines two row classes with the same shape, each pairing an integer ID with a database field
 * name and a display caption. Both constructors set the ID to -1 and both strings to null, so an
 * instance whose ID was never set reads -1, not 0. Neither class carries the TypeScriptInterface
 * attribute that most other records here use.
 */
using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Class that represents a row in the CustomerServiceScore table
    /// </summary>
    public class CSDField
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CSDField()
        {
            // Overrides the int default of 0 with -1, so an unassigned ID is visible as -1.
            this.csdFieldID = -1;
            // Null rather than an empty string, so callers must null-check before using the name
            // or caption.
            this.dbFieldName = null;
            this.caption = null;
        }

        private int csdFieldID;
        /// <summary>
        /// CSDFieldID
        /// </summary>
        public int CSDFieldID
        {
            get
            {
                return csdFieldID;
            }
            set
            {
                csdFieldID = value;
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
    }

    /// <summary>
    /// CustomerServiceScoresField
    /// </summary>
    public class CustomerServiceScoresField
    {
        /// <summary>
        /// constructor for CustomerServiceScore
        /// </summary>
        public CustomerServiceScoresField()
        {
            // Same defaults as CSDField: -1 for the ID and null for both strings.
            this.customerServiceScoresFieldID = -1;
            this.dbFieldName = null;
            this.caption = null;
        }

        private int customerServiceScoresFieldID;
        /// <summary>
        /// CustomerServiceScoresFieldID
        /// </summary>
        public int CustomerServiceScoresFieldID
        {
            get
            {
                return customerServiceScoresFieldID;
            }
            set
            {
                customerServiceScoresFieldID = value;
            }
        }

        /// <summary>
        /// Name and caption are set independently; nothing in the class keeps them consistent with
        /// each other.
        /// </summary>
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
    }
}

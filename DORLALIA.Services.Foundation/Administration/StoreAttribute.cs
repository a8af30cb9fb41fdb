using System.Collections.Generic;
using System.Linq;
using T4TS;

namespace DORLALIA.Services.Foundation.Administration
{
    /// <summary>
    /// Stores contained in a hierarchy tree. It has been modified to work in tree form and additionally 
    /// to activate store filters. This class has a parent-child relationship.
    /// </summary>
    /// <remarks>
    /// Should not be confused with Store
    /// </remarks>
    [TypeScriptInterface]
    public class StoreAttribute
    {
        /// <summary>
        /// The unique identifier of the store attribute.
        /// </summary>
        private int storeAttributeID;

        /// <summary>
        /// The id of the parent store attribute.
        /// </summary>
        private int? parentID;
        /// <summary>
        /// The name of the store attribute.
        /// </summary>
        private string name;
        /// <summary>
        /// Whether the store attribute has been edited or not.
        /// </summary>
        private bool isEdited;

        /// <summary>
        /// Whether this is a closed store group or not.
        /// </summary>
        bool isClosedStore;

        /// <summary>
        /// Value representing whether attribute is created by the system(true) or by Tenant(false)  
        /// </summary>
        private bool isSystemDefined;

        /// <summary>
        /// Storing a list of StoreID contained in S_StoreAttributeStoreXREF table for each level of stattribute.
        /// Most of these must be unique in S_StoreAttributeXRF table
        /// </summary>
        private List<int> storeIDs;

        /// <summary>
        /// StoreAttributes for every store attribute.
        /// </summary>
        private List<StoreAttribute> storeAttributes;

        /// <summary>
        /// Names shown for soft-add entries; both constructors start this as an empty list, so
        /// callers can add to it without a null check.
        /// </summary>
        private List<SoftAddName> softAddNames;

        /// <summary> 
        /// The unique identifier of the store attribute.
        /// </summary>
        public int StoreAttributeID
        {
            set
            {
                storeAttributeID = value;
            }
            get
            {
                return (storeAttributeID);
            }
        }
        /// <summary>
        /// The id of the parent store attribute.
        /// </summary>
        public int? ParentID
        {
            set
            {
                parentID = value;
            }
            get
            {
                return (parentID);
            }
        }
        /// <summary>
        /// The name of the store attribute.
        /// </summary>
        public string Name
        {
            set
            {
                name = value;
            }
            get
            {
                return (name);
            }
        }

        /// <summary>
        /// Whether the store attribute has been edited or not.
        /// </summary>
        public bool IsEdited
        {
            set
            {
                isEdited = value;
            }
            get
            {
                return (isEdited);
            }
        }

        /// <summary>
        /// Gets a reference to a list of store ID.
        /// </summary>
        public List<int> StoreIDs
        {
            // Returns the live list rather than a copy, so callers change this attribute's store
            // membership in place; there is no setter, so the list itself cannot be replaced.
            get
            {
                return (this.storeIDs);
            }

        }

        /// <summary>
        /// StoreAttributes for every store attribute.
        /// </summary>
        public List<StoreAttribute> StoreAttributes
        {
            // Child attributes forming the tree below this node; both constructors start it empty,
            // but the setter can replace it with null.
            get
            {
                return storeAttributes;
            }
            set
            {
                storeAttributes = value;
            }
        }

        /// <summary>
        /// Whether this is a closed store group or not.
        /// </summary>
        public bool IsClosedStore
        {
            set
            {
                isClosedStore = value;
            }
            get
            {
                return (isClosedStore);
            }
        }

        /// <summary>
        /// Verify whether is a store attribute is created in the System (system False) or System Admin perspective (System True).
        /// </summary>
        public bool IsSystemDefined
        {
            set
            {
                this.isSystemDefined = value;
            }
            get
            {
                return this.isSystemDefined;
            }
        }

        public List<SoftAddName> SoftAddNames
        {
            set { softAddNames = value; }
            get
            {
                return softAddNames;
            }
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public StoreAttribute()
        {
            // set a value to indicate that this attribute group does not exist in the S_StoreAttributeXRF. 
            // Please do not settle it to zero, as this unique identified may be compare to another id.
            this.storeAttributeID = -1;
            this.parentID = null;
            this.name = null;
            this.isEdited = false;
            isClosedStore = false;
            this.isSystemDefined = false;

            // initialise the list
            this.storeIDs = new List<int>();

            // initialise the store attributes
            this.storeAttributes = new List<StoreAttribute>();

            // initialise soft add names
            this.softAddNames = new List<SoftAddName>();
        }

        /// <summary>
        /// Builds an attribute with no store IDs and marked as not edited, by passing false and
        /// null to the full constructor.
        /// </summary>
        public StoreAttribute(int storeAttributeID, int? parentID, string name, bool isClosed, bool isSystemDefined)
          : this(storeAttributeID, parentID, name, false, null, isClosed, isSystemDefined)
        { }

        /// <summary>
        /// Full constructor; the child attribute list and soft-add names always start empty
        /// whatever is passed.
        /// </summary>
        public StoreAttribute(int storeAttributeID, int? parentID, string name, bool isEdited, List<int> storeIDs, bool isClosed, bool isSystemDefined)
        {
            this.storeAttributeID = storeAttributeID;
            this.parentID = parentID;
            this.name = name;
            this.isEdited = isEdited;
            isClosedStore = isClosed;
            this.isSystemDefined = isSystemDefined;

            // Store IDs are kept at every level; a null list gives an empty one.
            if (storeIDs != null)
                this.storeIDs = new List<int>(storeIDs.ToArray());
            else
                this.storeIDs = new List<int>();

            this.storeAttributes = new List<StoreAttribute>();

            this.softAddNames = new List<SoftAddName>();
        }
    }
}

using T4TS;

namespace DORLALIA.Services.Foundation.Base.Estate
{
    /// <summary>
    /// Represents a Country Code
    /// </summary>
    [TypeScriptInterface]
    public class CountryCode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CountryCode() { }

        /// <summary>
        /// Constructor
        /// </summary>
        ///<param name="code"/>
        ///<param name="name"/>
        public CountryCode(string code, string name)
        {
            // The values are stored exactly as given; the parameterless constructor leaves both as
            // null.
            this.code = code;
            this.name = name;
        }

        private string code;
        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        private string name;
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
    }
}

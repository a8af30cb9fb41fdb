/*
 * Holds one store's place in a ranking: a rank number, the store's code and name, and an actual
 * figure stored as a double. Unlike most neighbouring types, it carries no TypeScriptInterface
 * attribute.
 */
namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    public class TopStoreRanking
	{
        #region Fields (4)

        private int rankID;
        private string storeCode;
        private string storeName;
        private double actual;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// RankID starts at -1 and both strings at null, so a fresh instance has no rank or store
        /// until a caller fills them.
        /// </summary>
        public TopStoreRanking()
			: base()
		{
            this.rankID = -1;
            this.storeCode = null;
            this.storeName = null;
            this.actual = 0;
		}

        #endregion Constructors

        #region Properties (4)

        public int RankID
		{
			get { return this.rankID; }
			set { this.rankID = value; }
		}

        public string StoreCode
		{
			get { return this.storeCode; }
			set { this.storeCode = value; }
		}

        public string StoreName
		{
			get { return this.storeName; }
			set { this.storeName = value; }
		}

        public double Actual
        {
            get { return this.actual; }
            set { this.actual = value; }
        }

        #endregion Properties
    }
}

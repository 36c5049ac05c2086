/*
 * Represents one license token tied to an account, product, order, retailer and reseller user,
 * with a term in days and months, creation and change timestamps, issued and available flags, and
 * a Guid for the token itself. Each of the thirteen properties wraps a private field and is marked
 * as a required data member, so data-contract serialization reads and writes all of them. The
 * private fields themselves carry no attributes. No property validates or derives anything, and
 * the constructor leaves every field at its default, so the timestamps start at DateTime.MinValue
 * until they are set.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// Summary description for ResellerLicenseTokenEntity.
    /// </summary>
	[DataContract]
	[Serializable]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ResellerLicenseToken
	{
        public ResellerLicenseToken()
        {
        }

        private int _accountId;
        /// <summary>
        /// The term is held as separate day and month counts; nothing here combines them or checks
        /// their range.
        /// </summary>
        private int _termDay;
        private int _termMonth;
        private DateTime _alterTimestamp;
        /// <summary>
        /// Issued and Available are set independently, and no code here keeps the two consistent
        /// with each other.
        /// </summary>
        private bool _issued;
        private int _orderId;
        /// <summary>
        /// RetailerName sits beside RetailerId with no link enforced between them, and it is null
        /// until set.
        /// </summary>
        private string _retailerName;
        private int _retailerId;
        private DateTime _createTimestamp;
        private bool _available;
        private int _resellerUserId;
        private int _productId;
        private Guid _licenseTokenGuid;
        
		[DataMember(IsRequired=true)]
		public int AccountId
		{
           
            set { _accountId = value; }
			get { return _accountId;}
		}

        [DataMember(IsRequired = true)]
        public int TermDay
        {
            set { _termDay = value; }
            get { return _termDay; }
        }

        [DataMember(IsRequired = true)]
        public int TermMonth
        {
            set { _termMonth = value; }
            get { return _termMonth; }
        }

        [DataMember(IsRequired = true)]
        public DateTime AlterTimestamp
        {
            set { _alterTimestamp = value; }
            get { return _alterTimestamp; }
        }

        [DataMember(IsRequired = true)]
        public bool Issued
        {
            set { _issued = value; }
            get { return _issued; }
        }

        [DataMember(IsRequired = true)]
        public int OrderId
        {
            set { _orderId = value; }
            get { return _orderId; }
        }

        [DataMember(IsRequired = true)]
        public string RetailerName
        {
            set { _retailerName = value; }
            get { return _retailerName; }
        }

        [DataMember(IsRequired = true)]
        public int RetailerId
        {
            set { _retailerId = value; }
            get { return _retailerId; }
        }

        [DataMember(IsRequired = true)]
        public DateTime CreateTimestamp
        {
            set { _createTimestamp = value; }
            get { return _createTimestamp; }
        }

        [DataMember(IsRequired = true)]
        public bool Available
        {
            set { _available = value; }
            get { return _available; }
        }

        [DataMember(IsRequired = true)]
        public int ResellerUserId
        {
            set { _resellerUserId = value; }
            get { return _resellerUserId; }
        }

        [DataMember(IsRequired = true)]
        public int ProductId
        {
            set { _productId = value; }
            get { return _productId; }
        }

        [DataMember(IsRequired = true)]
        public Guid LicenseTokenGuid
        {
            set { _licenseTokenGuid = value; }
            get { return _licenseTokenGuid; }
        }
    }
}

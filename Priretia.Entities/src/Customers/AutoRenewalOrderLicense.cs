/*
 * Holds one license row for an auto-renewal order as a plain set of get/set properties over
 * private fields. No member has logic, checks or calls to another member. Every setter stores its
 * value unchanged, so whoever fills an instance decides whether pairs such as UpgradeProductId and
 * UpgradeProductName agree. Unset values read as zero for ids and counts, an empty string for
 * text, DateTime.MinValue for dates and 0.00M for money. The class attributes let binary,
 * data-contract and XML serializers handle it, with XML output placed in the schema namespace
 * given on XmlRoot.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// Serializable lets binary formatters copy the private fields. DataContractSerializer only
    /// takes members marked DataMember, and none of these members carries that mark. XmlSerializer
    /// works from the public read/write properties and writes the root element in the XmlRoot
    /// namespace.
    /// </summary>
    [Serializable()]
    [DataContract()]          
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class AutoRenewalOrderLicense
    {
        private int _accountId = 0;
        private int _licenseId = 0;
        private int _productId = 0;
        private string _productName = string.Empty;
        private int _upgradeProductId = 0;
        private string _upgradeProductName = string.Empty;
        private int _licenseCount = 0;
        /// <summary>
        /// DateTime.MinValue is what an unfilled instance reports, so a RenewalDate of 1 January
        /// 0001 means the field was never set.
        /// </summary>
        private DateTime _renewalDate = DateTime.MinValue;
        private int _orderId = 0;
        private DateTime _createTimestamp = DateTime.MinValue;
        private string _email = string.Empty;
        private int _customerId = 0;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        /// <summary>
        /// Held as long while the other ids are int, so it can take values above int.MaxValue
        /// (2147483647) that would overflow the other id fields.
        /// </summary>
        private long _cimCustomerProfileId = 0;
        private bool _isCreditCard = false;
        /// <summary>
        /// The 0.00M literal carries a scale of two, so a fresh Price prints as 0.00 rather than 0.
        /// Both values still compare equal to decimal zero.
        /// </summary>
        private decimal _price = 0.00M;
        private decimal _upgradePrice = 0.00M;
        private bool _isBaseLicense = false;

        public int AccountId
        {
            get
            {
                return this._accountId;
            }
            set
            {
                this._accountId = value;
            }
        }
        public int LicenseId
        {
            get
            {
                return this._licenseId;
            }
            set
            {
                this._licenseId = value;
            }
        }
        public int ProductId
        {
            get
            {
                return this._productId;
            }
            set
            {
                this._productId = value;
            }
        }
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            // The setter accepts null, so ProductName can return null even though the field starts
            // as an empty string.
            set
            {
                this._productName = value;
            }
        }
        public int UpgradeProductId
        {
            get
            {
                return this._upgradeProductId;
            }
            set
            {
                this._upgradeProductId = value;
            }
        }
        public string UpgradeProductName
        {
            get
            {
                return this._upgradeProductName;
            }
            set
            {
                this._upgradeProductName = value;
            }
        }
        public int LicenseCount
        {
            get
            {
                return this._licenseCount;
            }
            set
            {
                this._licenseCount = value;
            }
        }
        public DateTime RenewalDate
        {
            get
            {
                return this._renewalDate;
            }
            // The value is stored exactly as given, including its Kind; no conversion to UTC or
            // local time happens here.
            set
            {
                this._renewalDate = value;
            }
        }
        public int OrderId
        {
            get
            {
                return this._orderId;
            }
            set
            {
                this._orderId = value;
            }
        }
        public DateTime CreateTimestamp
        {
            get
            {
                return this._createTimestamp;
            }
            set
            {
                this._createTimestamp = value;
            }
        }
        public string Email
        {
            get
            {
                return this._email;
            }
            set
            {
                this._email = value;
            }
        }
        public int CustomerId
        {
            get
            {
                return this._customerId;
            }
            set
            {
                this._customerId = value;
            }
        }
        public string FirstName
        {
            get
            {
                return this._firstName;
            }
            set
            {
                this._firstName = value;
            }
        }
        public string LastName
        {
            get
            {
                return this._lastName;
            }
            set
            {
                this._lastName = value;
            }
        }
        public long CimCustomerProfileId
        {
            get
            {
                return this._cimCustomerProfileId;
            }
            set
            {
                this._cimCustomerProfileId = value;
            }
        }
        public bool IsCreditCard
        {
            get
            {
                return this._isCreditCard;
            }
            set
            {
                this._isCreditCard = value;
            }
        }
        public decimal Price
        {
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }
        public decimal UpgradePrice
        {
            get
            {
                return this._upgradePrice;
            }
            set
            {
                this._upgradePrice = value;
            }
        }
        public bool IsBaseLicense
        {
            get
            {
                return this._isBaseLicense;
            }
            set
            {
                this._isBaseLicense = value;
            }
        }
    }
}

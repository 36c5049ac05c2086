/*
 * Carries one auto-renewal job: the account and license it concerns, the current product, and four
 * sets of upgrade fields, each with its own id, name and price. It also holds the customer and
 * billing details, payment ids and processor, and an action plus a result value. All members are
 * get/set properties over private fields with no logic, so callers may set them in any order and
 * nothing here keeps them consistent. Besides the XML and data-contract attributes, it is marked
 * for Json.NET, and every public property carries JsonProperty. Unset values read as zero, an
 * empty string, 0.00M or DateTime.MinValue, except AccountType, which starts at WebWatcher.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Core;
using Priretia.Entities.Customers.Payment;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Priretia.Entities.Account;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// JsonObject in its default opt-out mode already includes public properties. The JsonProperty
    /// marks below make that explicit for each member, and they keep each member serialized if the
    /// class mode is switched to opt-in. DataContractSerializer only takes members marked
    /// DataMember, which none here carries.
    /// </summary>
    [Serializable()]
    [DataContract()]          
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [JsonObject]
    public class AutoRenewalTask
    {
        /// <summary>
        /// AccountType is the only field of these types given a starting value, so a new task
        /// reports WebWatcher until it is set. Action, ResultToUse, Processor and ClientType have
        /// no initializer and start at their type's default value.
        /// </summary>
        private AccountType _accountType = AccountType.WebWatcher;
        private AutoRenewalAction _action;
        private AutoRenewalResult _resultToUse;
        private int _accountId = 0;
        private int _licenseId = 0;
        private int _productsOrderedId = 0;
        private int _productId = 0;
        private string _productName = string.Empty;
        private int _upgradeProductId = 0;
        private string _upgradeProductName = string.Empty;
        /// <summary>
        /// Each upgrade tier's id, name and price are separate fields that nothing here links. A
        /// tier with id 5 and an empty name is stored as is, and zero or empty is only the default,
        /// not a marker this class checks.
        /// </summary>
        private int _secondaryUpgradeProductId = 0;
        private int _tertiaryUpgradeProductId = 0;
        private int _quaternaryUpgradeProductId = 0;       
        private string _secondaryUpgradeProductName = string.Empty;
        private string _tertiaryUpgradeProductName = string.Empty;
        private string _quaternaryUpgradeProductName = string.Empty;
        private int _licenseCount = 0;
        private DateTime _renewalDate = DateTime.MinValue;
        private int _orderId = 0;
        private DateTime _createTimestamp = DateTime.MinValue;
        /// <summary>
        /// A plain int with no bounds: it starts at 0, and negative values are stored unchanged.
        /// </summary>
        private int _daysBefore = 0;
        private string _email = string.Empty;
        private int _customerId = 0;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        /// <summary>
        /// Held as long while the other ids are int, so it can exceed int.MaxValue (2147483647).
        /// </summary>
        private long _cimCustomerProfileId = 0;
        private bool _isCreditCard = false;
        /// <summary>
        /// The base price and the four upgrade prices are independent decimals, each starting at
        /// 0.00M, which prints as 0.00. No total or comparison among them is computed in this
        /// class.
        /// </summary>
        private decimal _price = 0.00M;
        private decimal _upgradePrice = 0.00M;
        private decimal _secondaryUpgradePrice = 0.00M;
        private decimal _tertiaryUpgradePrice = 0.00M;
        private decimal _quaternaryUpgradePrice = 0.00M;
        /// <summary>
        /// Both ids start as empty strings; the setters also accept null, which Json.NET writes as
        /// a JSON null.
        /// </summary>
        private string _transactionId = string.Empty;
        private string _subscriptionId = string.Empty;
        private Processor _processor;
        /// <summary>
        /// Defaults to false; it is a flag independent of every price and date field here.
        /// </summary>
        private bool _isMonthly = false;
        private ClientType _clientType;

        /// <summary>
        /// JsonProperty with no arguments keeps the JSON name equal to the property name, Action in
        /// this case.
        /// </summary>
        [JsonProperty]
        public AutoRenewalAction Action
        {
            get
            {
                return this._action;
            }
            set
            {
                this._action = value;
            }
        }
        [JsonProperty]
        public AutoRenewalResult ResultToUse
        {
            get
            {
                return this._resultToUse;
            }
            set
            {
                this._resultToUse = value;
            }
        }
        [JsonProperty]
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
        /// <summary>
        /// The property shares its name with the AccountType type. C# still resolves the name to
        /// the type where a type is expected, as in the field initializer AccountType.WebWatcher.
        /// </summary>
        [JsonProperty]
        public AccountType AccountType
        {
            get
            {
                return this._accountType;
            }
            set
            {
                this._accountType = value;
            }
        }
        [JsonProperty]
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
        [JsonProperty]
        public int ProductsOrderedId
        {
            get
            {
                return this._productsOrderedId;
            }
            set
            {
                this._productsOrderedId = value;
            }
        }
        [JsonProperty]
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
        [JsonProperty]
        public string ProductName
        {
            get
            {
                return this._productName;
            }
            set
            {
                this._productName = value;
            }
        }
        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
        public int SecondaryUpgradeProductId
        {
            get
            {
                return this._secondaryUpgradeProductId;
            }
            set
            {
                this._secondaryUpgradeProductId = value;
            }
        }
        [JsonProperty]
        public string SecondaryUpgradeProductName
        {
            get
            {
                return this._secondaryUpgradeProductName;
            }
            set
            {
                this._secondaryUpgradeProductName = value;
            }
        }
        [JsonProperty]
        public int TertiaryUpgradeProductId
        {
            get
            {
                return this._tertiaryUpgradeProductId;
            }
            set
            {
                this._tertiaryUpgradeProductId = value;
            }
        }
        [JsonProperty]
        public string TertiaryUpgradeProductName
        {
            get
            {
                return this._tertiaryUpgradeProductName;
            }
            set
            {
                this._tertiaryUpgradeProductName = value;
            }
        }
        [JsonProperty]
        public int QuaternaryUpgradeProductId
        {
            get
            {
                return this._quaternaryUpgradeProductId;
            }
            set
            {
                this._quaternaryUpgradeProductId = value;
            }
        }
        [JsonProperty]
        public string QuaternaryUpgradeProductName
        {
            get
            {
                return this._quaternaryUpgradeProductName;
            }
            set
            {
                this._quaternaryUpgradeProductName = value;
            }
        }
        [JsonProperty]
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
        /// <summary>
        /// With Json.NET defaults, an unset RenewalDate (DateTime.MinValue, Kind Unspecified) is
        /// written as 0001-01-01T00:00:00, and that text reads back as the same value.
        /// </summary>
        [JsonProperty]
        public DateTime RenewalDate
        {
            get
            {
                return this._renewalDate;
            }
            set
            {
                this._renewalDate = value;
            }
        }
        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
        public int DaysBefore
        {
            get
            {
                return this._daysBefore;
            }
            set
            {
                this._daysBefore = value;
            }
        }
        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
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

        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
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
        [JsonProperty]
        public decimal SecondaryUpgradePrice
        {
            get
            {
                return this._secondaryUpgradePrice;
            }
            set
            {
                this._secondaryUpgradePrice = value;
            }
        }
        [JsonProperty]
        public decimal TertiaryUpgradePrice
        {
            get
            {
                return this._tertiaryUpgradePrice;
            }
            set
            {
                this._tertiaryUpgradePrice = value;
            }
        }
        [JsonProperty]
        public decimal QuaternaryUpgradePrice
        {
            get
            {
                return this._quaternaryUpgradePrice;
            }
            set
            {
                this._quaternaryUpgradePrice = value;
            }
        }
        [JsonProperty]
        public string TransactionId
        {
            get
            {
                return this._transactionId;
            }
            set
            {
                this._transactionId = value;
            }
        }
        [JsonProperty]
        public string SubscriptionId
        {
            get
            {
                return this._subscriptionId;
            }
            set
            {
                this._subscriptionId = value;
            }
        }
        /// <summary>
        /// The property is named after its own type, Processor from the Payment namespace, and
        /// starts at that type's default.
        /// </summary>
        [JsonProperty]
        public Processor Processor
        {
            get
            {
                return this._processor;
            }
            set
            {
                this._processor = value;
            }
        }
        [JsonProperty]
        public bool IsMonthly
        {
            get
            {
                return this._isMonthly;
            }
            set
            {
                this._isMonthly = value;
            }
        }
        /// <summary>
        /// Like Processor, it shares its name with its type and is never given a starting value.
        /// </summary>
        [JsonProperty]
        public ClientType ClientType
        {
            get
            {
                return this._clientType;
            }
            set
            {
                this._clientType = value;
            }
        }
    }
}

/*
 * Describes one queued auto-replenish order: the queue entry and order ids, the account and
 * customer it bills, and the product, license count, price and description to buy. It is a set of
 * get/set properties with no logic, and values pass through unchanged. Unset members read as zero,
 * an empty string, 0.00M or DateTime.MinValue; AccountType starts as WebWatcher. Like the renewal
 * types, it carries binary, data-contract and XML serialization attributes under the same schema
 * namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Priretia.Entities.Core;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// Binary serialization copies the private fields. XmlSerializer uses the public properties and
    /// this namespace. DataContractSerializer only takes members marked DataMember, which none here
    /// carries.
    /// </summary>
    [Serializable()]
    [DataContract()]          
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class AutoReplenishOrder
    {
        /// <summary>
        /// The queue id and the order id are separate fields, and the class does not require either
        /// to be set before the other.
        /// </summary>
        private int _autoReplenishQueueId = 0;
        private AccountType _accountType = AccountType.WebWatcher;
        private int _accountId = 0;
        private string _email = string.Empty;
        private int _customerId = 0;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        /// <summary>
        /// Held as long while the other ids are int, so it can exceed int.MaxValue.
        /// </summary>
        private long _cimCustomerProfileId = 0;
        private int _autoReplenishOrderId = 0;
        /// <summary>
        /// Has no initializer, so it reads as the AutoReplenishType default until assigned.
        /// </summary>
        private AutoReplenishType _autoReplenishType;
        private int _productId = 0;
        /// <summary>
        /// LicenseCount and Price are stored side by side and never combined here. A count of 3
        /// with a price of 30.00 stays exactly those two numbers; nothing in this class fixes
        /// whether the price is per license or for the whole order.
        /// </summary>
        private int _licenseCount = 0;
        private decimal _price = 0.00M;
        private string _productDescription = string.Empty;
        /// <summary>
        /// DateTime.MinValue means the timestamp was never set; the setter keeps the given value's
        /// Kind.
        /// </summary>
        private DateTime _createTimestamp = DateTime.MinValue;
        
        public int AutoReplenishQueueId
        {
            get
            {
                return this._autoReplenishQueueId;
            }
            set
            {
                this._autoReplenishQueueId = value;
            }
        }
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

        public int AutoReplenishOrderId
        {
            get
            {
                return this._autoReplenishOrderId;
            }
            set
            {
                this._autoReplenishOrderId = value;
            }
        }
        public AutoReplenishType AutoReplenishType
        {
            get
            {
                return this._autoReplenishType;
            }
            set
            {
                this._autoReplenishType = value;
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
        public string ProductDescription
        {
            get
            {
                return this._productDescription;
            }
            set
            {
                this._productDescription = value;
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
    }
}

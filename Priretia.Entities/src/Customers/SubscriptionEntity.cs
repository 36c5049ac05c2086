/*
 * Gathers one subscription line into a single object. It holds the account and its type, license,
 * products-ordered and order ids, and the current product with description and unit price. It also
 * holds an upgrade product, a partial product with its own price and month, and the order, renewal
 * and cancellation dates. Customer details follow, with flags for data storage, auto-replenish,
 * cancellation and monthly billing. All members are get/set properties over private fields with no
 * logic, so related values such as Cancelled and CancellationDate are set independently. Unset
 * values read as zero, an empty string, 0.00M, DateTime.MinValue or false; AccountType starts as
 * WebWatcher.
 */
namespace Priretia.Entities.Customers
{
    using System;
    using Priretia.Entities.Core;

    public class SubscriptionEntity
    {
        /// <summary>
        /// The only field with a non-default enum start; a new instance reports WebWatcher until
        /// AccountType is set.
        /// </summary>
        private AccountType _accountType = AccountType.WebWatcher; 
        private int _accountId = 0; 
        private int _licenseId = 0; 
        private int _productsOrderedId = 0;
        private int _orderId = 0; 
        private int _licenseCount = 0; 
        private int _productId = 0; 
        private string _productName = string.Empty; 
        private string _productDescription = string.Empty; 
        /// <summary>
        /// The upgrade slot has its own id, name, description and unit price. Nothing ties it to
        /// the current product, so an upgrade id of 0 with a non-empty name is stored as is.
        /// </summary>
        private int _upgradeProductId = 0; 
        private string _upgradeProductName = string.Empty; 
        private string _upgradeProductDescription = string.Empty; 
        /// <summary>
        /// The partial product is a third product slot, separate from the upgrade slot, with its
        /// own id, name, description and price.
        /// </summary>
        private int _partialProductId = 0; 
        private string _partialProductName = string.Empty;
        private string _partialProductDescription = string.Empty;
        /// <summary>
        /// The three prices start at 0.00M and are never summed or compared here. A unit price of
        /// 20.00 and a partial price of 5.00 stay two separate values.
        /// </summary>
        private decimal _unitPrice = 0.00M;
        private decimal _upgradeUnitPrice = 0.00M;
        private decimal _partialProductPrice = 0.00M;
        private DateTime _orderDate = DateTime.MinValue;
        private DateTime _renewalDate = DateTime.MinValue;
        private string _email = string.Empty;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        /// <summary>
        /// DateTime.MinValue also stands for no cancellation date. Because Cancelled is a separate
        /// bool, a true flag with a MinValue date, or a set date with a false flag, can both be
        /// stored.
        /// </summary>
        private DateTime _cancellationDate = DateTime.MinValue;
        private int _customerId = 0;
        /// <summary>
        /// Held as long while the other ids are int, so it can exceed int.MaxValue.
        /// </summary>
        private long _cimCustomerProfileId = 0;
        /// <summary>
        /// The four flags start false and nothing links them, so any combination of data storage,
        /// auto-replenish, cancelled and monthly is accepted.
        /// </summary>
        private bool _isDataStorage = false;
        private bool _isAutoReplenish = false;
        private bool _cancelled = false;
        private bool _isMonthly = false;
        /// <summary>
        /// A plain int starting at 0; nothing bounds it to a month range, so values such as 13 or
        /// −1 are kept.
        /// </summary>
        private int _partialProductMonth = 0;

        #region Properties
        /// <summary>
        /// This flag stays as set, with no link to the product, price or renewal fields.
        /// </summary>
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
         
        public DateTime CancellationDate
        {
            get
            {
                return this._cancellationDate;
            }
            set
            {
                this._cancellationDate = value;
            }
        }
        public bool Cancelled
        {
            get
            {
                return this._cancelled;
            }
            set
            {
                this._cancelled = value;
            }
        }
        public bool IsAutoReplenish
        {
            get
            {
                return this._isAutoReplenish;
            }
            set
            {
                this._isAutoReplenish = value;
            }
        }
        public bool IsDataStorage
        {
            get
            {
                return this._isDataStorage;
            }
            set
            {
                this._isDataStorage = value;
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
        /// <summary>
        /// Nothing here makes RenewalDate later than OrderDate; both dates are stored as set, and
        /// each defaults to DateTime.MinValue.
        /// </summary>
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
        public DateTime OrderDate
        {
            get
            {
                return this._orderDate;
            }
            set
            {
                this._orderDate = value;
            }
        }
        /// <summary>
        /// No check is made when this is set, so it need not fall in 1–12 and may be set without a
        /// PartialProductId.
        /// </summary>
        public int PartialProductMonth
        {
            get
            {
                return this._partialProductMonth;
            }
            set
            {
                this._partialProductMonth = value;
            }
        }
        public decimal PartialProductPrice
        {
            get
            {
                return this._partialProductPrice;
            }
            set
            {
                this._partialProductPrice = value;
            }
        }
        public decimal UpgradeUnitPrice
        {
            get
            {
                return this._upgradeUnitPrice;
            }
            set
            {
                this._upgradeUnitPrice = value;
            }
        }
        public decimal UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                this._unitPrice = value;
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
        /// <summary>
        /// The property shares its name with the AccountType type from the imported Core namespace,
        /// which C# allows; where a type is expected, the name still means the type.
        /// </summary>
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
            set
            {
                this._productName = value;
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
        public string UpgradeProductDescription
        {
            get
            {
                return this._upgradeProductDescription;
            }
            set
            {
                this._upgradeProductDescription = value;
            }
        }
        public int PartialProductId
        {
            get
            {
                return this._partialProductId;
            }
            set
            {
                this._partialProductId = value;
            }
        }
        public string PartialProductName
        {
            get
            {
                return this._partialProductName;
            }
            set
            {
                this._partialProductName = value;
            }
        }
        public string PartialProductDescription
        {
            get
            {
                return this._partialProductDescription;
            }
            set
            {
                this._partialProductDescription = value;
            }
        }
        #endregion
    }
}

/*
 * Bundles one licensed product line from an order with the customer and payment data tied to it.
 * This covers order, license and products-ordered ids, the count, product id, name, description
 * and unit price, the upsell and base-license flags, customer identity, a Guid identifier, and the
 * transaction id with its processor. Every member is a get/set property over a private field, with
 * no checks or derived values. Its product and flag fields match those of ShoppingCartItem, but
 * neither class copies from the other. It has no serialization attributes, so a binary formatter
 * refuses it, while XmlSerializer and Json.NET use their default handling of public properties.
 */
using System;
using Priretia.Entities.Customers.Payment;


namespace Priretia.Entities.Customers
{
    public class LicenseProduct
    {
        private int _accountId = 0;
        private int _orderId = 0;
        private int _licenseId = 0;
        private int _productsOrderedId = 0;
        private int _licenseCount = 0;
        private int _productId = 0;
        private string _productName = string.Empty;
        private string _productDescription = string.Empty;
        /// <summary>
        /// No line total is kept: UnitPrice and LicenseCount are stored apart. A unit price of
        /// 19.99 with a count of 3 stays as those two numbers, and any product of them is for
        /// callers to compute.
        /// </summary>
        private decimal _unitPrice = 0.00M;
        /// <summary>
        /// The two flags are independent and both start false; nothing stops an item from being
        /// marked both upsell and base license.
        /// </summary>
        private bool _isUpsell = false;
        private bool _isBaseLicense = false;
        private string _email = string.Empty;
        /// <summary>
        /// Starts as Guid.Empty, and no member assigns another value, so the identifier is only
        /// what a caller sets.
        /// </summary>
        private Guid _identifier = Guid.Empty;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private int _customerId = 0;
        /// <summary>
        /// Held as long while the other ids are int, so it can exceed int.MaxValue.
        /// </summary>
        private long _cimCustomerProfileId = 0;
        private string _transactionId = string.Empty;
        /// <summary>
        /// Has no initializer, so it reads as the Processor type's default until assigned.
        /// </summary>
        private Processor _processor;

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

        public Guid Identifier
        {
            get
            {
                return this._identifier;
            }
            set
            {
                this._identifier = value;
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
        public bool IsUpsell
        {
            get
            {
                return this._isUpsell;
            }
            set
            {
                this._isUpsell = value;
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
    }
}

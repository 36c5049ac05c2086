/*
 * Represents one line in a shopping cart: the account and customer it belongs to, the product with
 * its name, description and unit price, the license count, the upsell and base-license flags, and
 * a Guid identifier. Properties only read and write private fields; there are no checks, totals or
 * serialization attributes.
 */
using System;

namespace Priretia.Entities.Customers
{
    public class ShoppingCartItem
    {
        private int _accountId = 0;
        private int _customerId = 0;
        private int _licenseCount = 0;
        private int _productId = 0;
        private string _productName = string.Empty;
        private string _productDescription = string.Empty;
        /// <summary>
        /// No line total is kept; a unit price of 9.99 with a LicenseCount of 2 stays as those two
        /// values.
        /// </summary>
        private decimal _unitPrice = 0.00M;
        /// <summary>
        /// Both flags start false and are independent, so an item can be set to upsell and base
        /// license at once.
        /// </summary>
        private bool _isUpsell = false;
        private bool _isBaseLicense = false;
        /// <summary>
        /// Starts as Guid.Empty, and nothing here assigns a new identifier, so it holds only what a
        /// caller sets.
        /// </summary>
        private Guid _identifier = Guid.Empty;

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

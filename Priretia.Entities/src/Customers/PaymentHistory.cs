/*
 * Records one payment outcome for a license. It holds the account, license and products-ordered
 * ids it belongs to, the product, price, license count and order id that resulted, the payment
 * date, the transaction id and an auto-renewal result. It is only properties over fields, with no
 * logic and no serialization attributes. Setters store values unchanged, and unset values read as
 * zero, an empty string, 0.00M or DateTime.MinValue.
 */
using System;

namespace Priretia.Entities.Customers
{
    public class PaymentHistory
    {
        private int _accountId = 0;
        private int _licenseId = 0;
        private int _productsOrderedId = 0;
        /// <summary>
        /// The New-prefixed fields hold only the values after the payment; this type keeps no
        /// earlier product, price or count beside them to compare against.
        /// </summary>
        private string _newProductName = string.Empty;
        private int _newProductId = 0;
        private decimal _newPrice = 0.00M;
        private int _newLicenseCount = 0;
        private int _newOrderId = 0;
        /// <summary>
        /// DateTime.MinValue means the payment date was never set.
        /// </summary>
        private DateTime _paymentDate = DateTime.MinValue;
        private string _transactionId = string.Empty;
        /// <summary>
        /// Starts at the value 0 of AutoRenewalResult. Despite the Id suffix, the member holds that
        /// AutoRenewalResult value itself, not a separate number.
        /// </summary>
        private AutoRenewalResult _autoRenewalResultId = 0;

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

        public AutoRenewalResult AutoRenewalResultId
        {
            get
            {
                return this._autoRenewalResultId;
            }
            set
            {
                this._autoRenewalResultId = value;
            }
        }

        public DateTime PaymentDate
        {
            get
            {
                return this._paymentDate;
            }
            set
            {
                this._paymentDate = value;
            }
        }



        public int NewOrderId
        {
            get
            {
                return this._newOrderId;
            }
            set
            {
                this._newOrderId = value;
            }
        }
        public decimal NewPrice
        {
            get
            {
                return this._newPrice;
            }
            set
            {
                this._newPrice = value;
            }
        }
        public int NewLicenseCount
        {
            get
            {
                return this._newLicenseCount;
            }
            set
            {
                this._newLicenseCount = value;
            }
        }
        public string NewProductName
        {
            get
            {
                return this._newProductName;
            }
            set
            {
                this._newProductName = value;
            }
        }
        public int NewProductId
        {
            get
            {
                return this._newProductId;
            }
            set
            {
                this._newProductId = value;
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

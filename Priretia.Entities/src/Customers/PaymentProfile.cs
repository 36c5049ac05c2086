/*
 * Holds the card and billing details for one customer payment profile. These are the account,
 * customer and payment-profile ids, card number, CVV, cardholder name, company, billing address
 * and phone, and expiry month and year. Each member is a get/set property with no parsing,
 * formatting or checks, so format and range depend entirely on the code that fills and reads it.
 * Unlike the auto-renewal types, it has no serialization attributes.
 */
using System;

namespace Priretia.Entities.Customers
{
    public class PaymentProfile
    {
        private int _accountId = 0;
        private int _customerId = 0;
        /// <summary>
        /// Held as long while the account and customer ids are int, so it can exceed int.MaxValue.
        /// </summary>
        private long _customerPaymentProfileId = 0;
        /// <summary>
        /// The card number and CVV are kept as strings, so leading zeros and any spacing survive
        /// exactly as set; the getters return the stored text unchanged.
        /// </summary>
        private string _cardNumber = String.Empty;
        private string _cvv = String.Empty;
        private string _company = String.Empty;
        private string _cardHolderFirstName = String.Empty;
        private string _cardHolderLastName = String.Empty;
        /// <summary>
        /// Billing fields are free text starting empty; none is required, and the setters accept
        /// null.
        /// </summary>
        private string _billingStreetAddress = String.Empty;
        private string _billingCity = String.Empty;
        private string _billingState = String.Empty;
        private string _billingZip = String.Empty;
        private string _billingCountry = String.Empty;
        private string _billingPhone = String.Empty;
        /// <summary>
        /// Expiry parts are separate ints starting at 0, which is not a valid month. Nothing limits
        /// ExpirationMonth to 1–12, and ExpirationYear holds whatever number is set, so a two-digit
        /// year and a four-digit year are both stored as given.
        /// </summary>
        private int _expirationYear = 0;
        private int _expirationMonth = 0;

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
        public long CustomerPaymentProfileId
        {
            get
            {
                return this._customerPaymentProfileId;
            }
            set
            {
                this._customerPaymentProfileId = value;
            }
        }
        public string CardNumber
        {
            get
            {
                return this._cardNumber;
            }
            set
            {
                this._cardNumber = value;
            }
        }
        public string CVV
        {
            get
            {
                return this._cvv;
            }
            set
            {
                this._cvv = value;
            }
        }
        public string Company
        {
            get
            {
                return this._company;
            }
            set
            {
                this._company = value;
            }
        }
        public string CardHolderFirstName
        {
            get
            {
                return this._cardHolderFirstName;
            }
            set
            {
                this._cardHolderFirstName = value;
            }
        }
        public string CardHolderLastName
        {
            get
            {
                return this._cardHolderLastName;
            }
            set
            {
                this._cardHolderLastName = value;
            }
        }
        public string BillingStreetAddress
        {
            get
            {
                return this._billingStreetAddress;
            }
            set
            {
                this._billingStreetAddress = value;
            }
        }
        public string BillingCity
        {
            get
            {
                return this._billingCity;
            }
            set
            {
                this._billingCity = value;
            }
        }
        public string BillingState
        {
            get
            {
                return this._billingState;
            }
            set
            {
                this._billingState = value;
            }
        }
        public string BillingZip
        {
            get
            {
                return this._billingZip;
            }
            set
            {
                this._billingZip = value;
            }
        }
        public string BillingCountry
        {
            get
            {
                return this._billingCountry;
            }
            set
            {
                this._billingCountry = value;
            }
        }
        public string BillingPhone
        {
            get
            {
                return this._billingPhone;
            }
            set
            {
                this._billingPhone = value;
            }
        }
        public int ExpirationYear
        {
            get
            {
                return this._expirationYear;
            }
            set
            {
                this._expirationYear = value;
            }
        }
        public int ExpirationMonth
        {
            get
            {
                return this._expirationMonth;
            }
            set
            {
                this._expirationMonth = value;
            }
        }
    }
}

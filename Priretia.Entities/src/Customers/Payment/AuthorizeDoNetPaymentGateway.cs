using System;

namespace Priretia.Entities.Customers.Payment
{

	/// <summary>
	/// <para>Representaion of Authorize.net response as described in section 2.1.4 of
	/// the Simplified Direct Post Implementation Guide and decrypted hash object
	/// apparently not described in the Payment Gateway Document Suite</para>
	/// </summary>
	[Serializable()]
	public class AuthorizeDoNetPaymentGatewayResponse
	{
            /// <summary>
            /// Response code denoting approved, declined, etc:
            /// 1 = approved,
            /// 2 = declined,
            /// 3 = error, or
            /// 4 = held
            /// </summary>
            [MemberOrder(0)]
            public string ResponseCode;

            /// <summary>
            /// Indicates the specific subcode of approved, held, declined, etc.
            /// </summary>
            [MemberOrder(1)]
            public string ResponseSubcode;

            /// <summary>
            /// Reason code for the associated ResponseCode
            /// </summary>
            [MemberOrder(2)]
            public string ResponseReasonCode;

            /// <summary>
            /// Textual description of the ResponseReasonCode
            /// </summary>
            [MemberOrder(3)]
            public string ResponseReasonText;

            /// <summary>
            /// Six-digit approval code provided by the issuing bank. This field will be populated only for successful zero dollar transactions and approved transactions.
            /// </summary>
            [MemberOrder(4)]
            public string AuthorizationCode;

            /// <summary>
            /// AVS result from the gateway. It keeps position 5 among the ordered members.
            /// </summary>
            [MemberOrder(5)]
            public string AvsResponse;

            /// <summary>
			/// Unique 64-bit transaction identifier assigned by the gateway
            /// </summary>
            [MemberOrder(6)]
            public string TransactionID;

            /// <summary>
            /// <para>Invoice number submitted in the original payment request</para>
            /// </summary>
            [MemberOrder(7)]
            public string InvoiceNumber;

            /// <summary>
            /// Order description. It keeps position 8 among the ordered members.
            /// </summary>
            [MemberOrder(8)]
            public string Description;
            
            /// <summary>
            /// Original payment request amount.
            /// </summary>
            [MemberOrder(9)]
            public string Amount;
            
            /// <summary>
			/// <para>Payment method used to apply the charge. If the transaction
			/// was rejected by the Merchant Service Provider for incomplete payment
			/// information, this returns a value of N/A.</para>
			/// <para>CC = credit card or DC = debit card</para>
            /// </summary>
            [MemberOrder(10)]
            public string Method;
            
            /// <summary>
            /// <para>Type of transaction performed. If the transaction was
			/// rejected by the Merchant Service Provider for incomplete
			/// payment information, this returns a value of N/A.</para>
			/// <para>auth_capture, auth_only, credit, or void</para>
            /// </summary>
            [MemberOrder(11)]
            public string TransactionType;

            /// <summary>
			/// Merchant assigned ID associated with the printed receipt.
			/// Does not populate a value of PayPal customer ID.
            /// </summary>
            [MemberOrder(12)]
            public string CustomerID;

            /// <summary>
            /// Billing First Name
            /// </summary>
            [MemberOrder(13)]
            public string FirstName;

            /// <summary>
            /// Billing Last Name
            /// </summary>
            [MemberOrder(14)]
            public string LastName;

            /// <summary>
            /// Billing Company
            /// </summary>
            [MemberOrder(15)]
            public string Company;

            /// <summary>
            /// Billing Address
            /// </summary>
            [MemberOrder(16)]
            public string Address;

            /// <summary>
            /// Billing City
            /// </summary>
            [MemberOrder(17)]
            public string City;

            /// <summary>
            /// Billing State
            /// </summary>
            [MemberOrder(18)]
            public string State;

            /// <summary>
            /// Billing Zip, Postal Code
            /// </summary>
            [MemberOrder(19)]
            public string ZipCode;

            /// <summary>
            /// Billing Country
            /// </summary>
            [MemberOrder(20)]
            public string Country;

            /// <summary>
            /// Billing Phone
            /// </summary>
            [MemberOrder(21)]
            public string Phone;

            /// <summary>
            /// Billing Fax
            /// </summary>
            [MemberOrder(22)]
            public string Fax;

            /// <summary>
            /// Email address associated with the order
            /// </summary>
            [MemberOrder(23)]
            public string EmailAddress;

            /// <summary>
            /// Shipping First Name
            /// </summary>
            [MemberOrder(24)]
            public string ShipToFirstName;

            /// <summary>
            /// Shipping Last Name
            /// </summary>
            [MemberOrder(25)]
            public string ShipToLastName;

            /// <summary>
            /// Shipping Company
            /// </summary>
            [MemberOrder(26)]
            public string ShipToCompany;

            /// <summary>
            /// Shipping Address
            /// </summary>
            [MemberOrder(27)]
            public string ShipToAddress;

            /// <summary>
            /// Shipping City
            /// </summary>
            [MemberOrder(28)]
            public string ShipToCity;

            /// <summary>
            /// Shipping State
            /// </summary>
            [MemberOrder(29)]
            public string ShipToState;
            
            /// <summary>
            /// Shipping Zip, Postal Code
            /// </summary>
            [MemberOrder(30)]
            public string ShipToZipCode;

            /// <summary>
            /// Shipping Country
            /// </summary>
            [MemberOrder(31)]
            public string ShipToCountry;
            
            /// <summary>
            /// Tax amount charged
            /// </summary>
            [MemberOrder(32)]
            public string Tax;

            /// <summary>
            /// Duty amount charged
            /// </summary>
            [MemberOrder(33)]
            public string Duty;
            
            /// <summary>
            /// Freight amount charged
            /// </summary>
            [MemberOrder(34)]
            public string Freight;
            
            /// <summary>
            /// Indicates whether the customer was tax exempt
            /// </summary>
            [MemberOrder(35)]
            public string TaxExempt;
            
            /// <summary>
            /// Purchase Order Number
            /// </summary>
            [MemberOrder(36)]
            public string PurchaseOrderNumber;
            
            /// <summary>
            /// <para>The 128-bit hash value you have established to ensure receipt of the POST data and authentication of the response from Authorize.Net. MD5 is used.</para>
            /// <para>See Merchant Security for details on how to customize the MD5 Hash.</para>
            /// </summary>
            [MemberOrder(37)]
            public string MD5Hash;

            /// <summary>
			/// Code printed on the back of the card used to check for possible
			/// fraud. For important information about how to set the Card Code
			/// field, including a chart explaining the types of responses received,
			/// see the Card Code (CCV) Authentication Guide.
            /// </summary>
            [MemberOrder(38)]
            public string CardCodeResponse;
            
            /// <summary>
			/// Indicator used to show if Authentication-Verification is active
			/// on a Payment Gateway account. Normal merchants will not see this
			/// field. For important information about how to integrate the
			/// Cardholder Authentication field, including a list of the possible
			/// values, see the Cardholder Authentication Verification Value
			/// Guide.
            /// </summary>
            [MemberOrder(39)]
            public string CardholderAuthenticationVerificationResponse;

            /// <summary>
			/// The original transaction ID for a funding transaction.
			/// This value is blank or NULL for funding transactions.
			/// If the RecurringBilling field = 1, filter on this
			/// field to show only the RecurringBilling transactions from a single script.
            /// </summary>
            [MemberOrder(42)]
            public string SplitTenderID;
            
            /// <summary>
			/// The authorization or capture request.
			/// This DataType is used only when including split tender data
			/// in your request (see Chapter 4 of AIM Guide).
            /// </summary>
            [MemberOrder(43)]
            public string RequestedAmount;
            
            /// <summary>
			/// For a prepaid card, this is the remaining available balance
			/// on the card. See Separate/Partial Authorizations.
            /// </summary>
            [MemberOrder(44)]
            public string BalanceOnCard;
	}
	
	/// <summary>
	/// Class that represents a gateway response to a credit card
	/// transaction with additional fields:
	/// </summary>
	[Serializable()]
	public class AuthorizeDoNetPaymentGatewayCimResponse : AuthorizeDoNetPaymentGatewayResponse
	{
		
		/// <summary>
		/// Positions 50 and 51 are left after the base fields (0–44). The Aim subclass uses 40 and
		/// 41 for the same two names.
		/// </summary>
		[MemberOrder(50)]
		public string AccountNumber;  //New to Account CIM
		[MemberOrder(51)]
		public string CardType;  //New to Account CIM

		/// <summary>
		/// Instantiates a new AuthorizeDoNetPaymentGatewayCimResponse object.
		/// </summary>
		public AuthorizeDoNetPaymentGatewayCimResponse()
		{
		}
	}

    //added new class for ANET AIM integration
	/// <summary>
	/// Class that represents a gateway response to a credit card
	/// transaction with additional fields:
	/// </summary>
	[Serializable()]
	public class AuthorizeDoNetPaymentGatewayAimResponse : AuthorizeDoNetPaymentGatewayResponse
	{
		
		/// <summary>
		/// Positions 40 and 41 fill the gap the base class leaves before SplitTenderID at 42, so
		/// these two fields sort between CardholderAuthenticationVerificationResponse and
		/// SplitTenderID.
		/// </summary>
		[MemberOrder(40)]
        public string AccountNumber;  
        [MemberOrder(41)]
        public string CardType;  

		/// <summary>
		/// Instantiates a new AuthorizeDoNetPaymentGatewayAimResponse object.
		/// </summary>
		public AuthorizeDoNetPaymentGatewayAimResponse()
		{
		}
	}
}

using System;

namespace Priretia.Entities.Customers
{
	/// <summary>
	/// A collection of header information drawn from a signed apple receipt.
	/// </summary>
	[Serializable()]
	public class ITunesSubscription
	{
		/// <summary>
		/// Ties the subscription to an account. The other fields carry the header values of one
		/// receipt.
		/// </summary>
		private int _accountId;
		/// <summary>
		/// Strings start empty rather than null, so reading them before assignment needs no null
		/// check.
		/// </summary>
		private string _originalTransactionId = string.Empty;
		private int _orderId;
		private int _productId;
		private string _itunesInAppProductId = string.Empty;
		private string _appStoreReceipt = string.Empty;
		/// <summary>
		/// Stored as raw long values. The units are not converted here, so keep them the same
		/// wherever they are written and read.
		/// </summary>
		private long _purchaseTimestamp;
		private long _expirationTimestamp;
		private long _cancellationTimestamp;
		/// <summary>
		/// DateTime.MinValue marks a timestamp that has not been set.
		/// </summary>
		private DateTime _createTimestamp = DateTime.MinValue;
		private DateTime _alterTimestamp = DateTime.MinValue;
		/// <summary>
		/// -9999 marks "not set", which keeps a never-filled value apart from a real code such as
		/// 0. The next three fields use the same marker.
		/// </summary>
		private int _expirationIntent = -9999;
		private int _subscriptionRetryFlag = -9999;
		private int _cancellationReason = -9999;
		private int _autoRenewStatus = -9999;

		/// <summary>
		/// Gets or sets the account identifier.
		/// </summary>
		/// <value>The account identifier.</value>
		public int AccountId
		{
			get { return this._accountId; }
			set { _accountId = value; }
		}

		/// <summary>
		/// Gets or sets the original transaction identifier.
		/// </summary>
		/// <value>The original transaction identifier.</value>
		public string OriginalTransactionId
		{
			get { return this._originalTransactionId; }
			set { _originalTransactionId = value; }
		}

		/// <summary>
		/// Gets or sets the order identifier.
		/// </summary>
		/// <value>The order identifier.</value>
		public int OrderId
		{
			get { return this._orderId; }
			set { _orderId = value; }
		}

		/// <summary>
		/// Gets or sets the product identifier.
		/// </summary>
		/// <value>The product identifier.</value>
		public int ProductId
		{
			get { return this._productId; }
			set { _productId = value; }
		}

		/// <summary>
		/// Gets or sets the itunes in app product identifier.
		/// </summary>
		/// <value>The itunes in app product identifier.</value>
		public string ItunesInAppProductId
		{
			get { return this._itunesInAppProductId; }
			set { _itunesInAppProductId = value; }
		}

		/// <summary>
		/// Gets or sets the app store receipt.
		/// </summary>
		/// <value>The app store receipt.</value>
		public string AppStoreReceipt
		{
			get { return this._appStoreReceipt; }
			set { _appStoreReceipt = value; }
		}

		/// <summary>
		/// Gets or sets the purchase timestamp.
		/// </summary>
		/// <value>The purchase timestamp.</value>
		public long PurchaseTimestamp
		{
			get { return this._purchaseTimestamp; }
			set { _purchaseTimestamp = value; }
		}

		/// <summary>
		/// Gets or sets the expiration timestamp.
		/// </summary>
		/// <value>The expiration timestamp.</value>
		public long ExpirationTimestamp
		{
			get { return this._expirationTimestamp; }
			set { _expirationTimestamp = value; }
		}
		
		/// <summary>
		/// Gets or sets the cancellation timestamp.
		/// </summary>
		/// <value>The cancellation timestamp.</value>
		public long CancellationTimestamp
		{
			get { return this._cancellationTimestamp; }
			set { _cancellationTimestamp = value; }
		}
        
		/// <summary>
		///Gets or sets the create timestamp.
		/// </summary>
		/// <value>The create timestamp.</value>
		public DateTime CreateTimestamp
		{
			get { return this._createTimestamp; }
			set { _createTimestamp = value; }
		}
        
		/// <summary>
		///Gets or sets the alter timestamp.
		/// </summary>
		/// <value>The alter timestamp.</value>
		public DateTime AlterTimestamp
		{
			get { return this._alterTimestamp; }
			set { _alterTimestamp = value; }
		}

		/// <summary>
		/// Gets or sets the expiration intent.
		/// </summary>
		/// <value>The expiration intent.</value>
		public int ExpirationIntent
		{
			// This holds -9999 until it is assigned. Check for that marker before treating the
			// value as a code.
			get { return this._expirationIntent; }
			set { _expirationIntent = value; }
		}

		/// <summary>
		/// Gets or sets the subscription retry flag.
		/// </summary>
		/// <value>The subscription retry flag.</value>
		public int SubscriptionRetryFlag
		{
			get { return this._subscriptionRetryFlag; }
			set { _subscriptionRetryFlag = value; }
		}

		/// <summary>
		/// Gets or sets the cancellation reason.
		/// </summary>
		/// <value>The cancellation reason.</value>
		public int CancellationReason
		{
			get { return this._cancellationReason; }
			set { _cancellationReason = value; }
		}
	   
		/// <summary>
		/// Gets or sets the auto renew status.
		/// </summary>
		/// <value>The auto renew status.</value>
		public int AutoRenewStatus
		{
			// -9999 here means the renew status was never filled in.
			get { return this._autoRenewStatus; }
			set { _autoRenewStatus = value; }
		}
	}
}

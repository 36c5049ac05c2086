using System;

namespace Priretia.Entities.Customers
{
	/// <summary>
	/// A collection of header information drawn from a signed apple receipt.
	/// </summary>
	[Serializable()]
	public class ITunesSubscriptionTransaction
	{
		/// <summary>
		/// Strings default to empty. OriginalTransactionId groups the transactions that
		/// TransactionId tells apart.
		/// </summary>
		private string _originalTransactionId = string.Empty;
		private string _transactionId = string.Empty;
		private int _orderId;
		private int _productId;
		private string _itunesInAppProductId = string.Empty;
		private string _appStoreReceipt = string.Empty;
		/// <summary>
		/// Raw long timestamps with no conversion. Keep their units the same as ITunesSubscription.
		/// </summary>
		private long _purchaseTimestamp;
		private long _expirationTimestamp;
		private long _cancellationTimestamp;
		/// <summary>
		/// DateTime.MinValue means the row timestamps have not been assigned.
		/// </summary>
		private DateTime _createTimestamp = DateTime.MinValue;
		private DateTime _alterTimestamp = DateTime.MinValue;
		/// <summary>
		/// -9999 marks "not set" for this field and the three after it, so a missing value is never
		/// mistaken for a real code such as 0.
		/// </summary>
		private int _expirationIntent = -9999;
		private int _subscriptionRetryFlag = -9999;
		private int _cancellationReason = -9999;
		private int _autoRenewStatus = -9999;

		/// <summary>
		/// Gets or sets the original transaction identifier.
		/// </summary>
		/// <value>The original transaction id.</value>
		public string OriginalTransactionId
		{
			get { return this._originalTransactionId; }
			set { _originalTransactionId = value; }
		}
		
		/// <summary>
		/// Gets or sets the transaction identifier.
		/// </summary>
		/// <value>The transaction identifier.</value>
		public string TransactionId
		{
			get { return this._transactionId; }
			set { _transactionId = value; }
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
			// -9999 until assigned, as with the other code fields.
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
			// -9999 means the renew status is absent.
			get { return this._autoRenewStatus; }
			set { _autoRenewStatus = value; }
		}
	}
}

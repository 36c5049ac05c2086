using System;

namespace Priretia.Entities.Customers
{
	/// <summary>
	/// A map between a "product" and an itunes in-app product ID.
	/// </summary>
	[Serializable()]
	public class ProductITunesInAppProduct
	{
		/// <summary>
		/// Together with CustomerId, this links a product to an in-app product ID per customer
		/// account.
		/// </summary>
		private int _productId;
		private string _itunesInAppProductId;
		private int _customerId;
		/// <summary>
		/// Defaults to zero, so an unpriced mapping reads as 0.00.
		/// </summary>
		private decimal _price = 0.00M;

		/// <summary>
		/// The bill product identifier tied to the in-app product.
		/// </summary>

		public int ProductId
		{
			get { return this._productId; }
			set { _productId = value; }
		}

		/// <summary>
		/// The itunes in-app product identifier
		/// </summary>

		public string ITunesInAppProductId
		{
			get { return this._itunesInAppProductId; }
			set { _itunesInAppProductId = value; }
		}

		/// <summary>
		/// The customer account that owns this itunes in-app product relationship.
		/// </summary>

		public int CustomerId
		{
			get { return this._customerId; }
			set { this._customerId = value; }
		}

		/// <summary>
		/// Gets or sets the price of the product.
		/// </summary>
		/// <value>The price.</value>
		public decimal Price
		{
			get { return _price; }
			set { _price = value; }
		}
	}
}

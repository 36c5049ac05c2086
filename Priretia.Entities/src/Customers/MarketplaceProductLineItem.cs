/*
 * Records one ordered product line as a product id, a unit price, a per-unit discount and a
 * quantity, held in plain get/set properties with no validation and no derived totals.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Priretia.Entities.Customers
{
	public class MarketplaceProductLineItem
	{
        private int _ProductId;
        private decimal _UnitPrice;
        /// <summary>
        /// Kept apart from UnitPrice; nothing here subtracts one from the other, so callers combine
        /// the values themselves.
        /// </summary>
        private decimal _UnitDiscount;
        private int _Quantity;
		public MarketplaceProductLineItem()
		{
		}

        public int ProductId
        {
            set { _ProductId = value; }
            get { return _ProductId; }
        }

        public decimal UnitPrice
        {
            set { _UnitPrice = value; }
            get { return _UnitPrice; }
        }

        public decimal UnitDiscount
        {
            set { _UnitDiscount = value; }
            get { return _UnitDiscount; }
        }

        public int Quantity
        {
            set { _Quantity = value; }
            get { return _Quantity; }
        }
	}
}

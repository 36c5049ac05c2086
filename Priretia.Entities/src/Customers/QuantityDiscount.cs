/*
 * Describes one quantity band of a product discount: a from/until quantity range with both a fixed
 * price amount and a percentage, stored in unchecked properties.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Priretia.Entities.Customers
{
	public class QuantityDiscount
	{
		public QuantityDiscount()
		{
		}

        /// <summary>
        /// Nothing checks that QuantityFrom is not above QuantityUntil or says whether the bounds
        /// are inclusive; the code that applies the band decides that.
        /// </summary>
        private int _QuantityFrom;
        private int _QuantityUntil;
        private decimal _PriceToDiscount;
        private decimal _PercentageToDiscount;

        public int QuantityFrom
        {
            set { _QuantityFrom = value; }
            get { return _QuantityFrom; }
        }

        public int QuantityUntil
        {
            set { _QuantityUntil = value; }
            get { return _QuantityUntil; }
        }

        public decimal PriceToDiscount
        {
            set { _PriceToDiscount = value; }
            get { return _PriceToDiscount; }
        }

        public decimal PercentageToDiscount
        {
            set { _PercentageToDiscount = value; }
            get { return _PercentageToDiscount; }
        }
	}
}

/*
 * Extends Product with an order line's id, quantity and renewal details; its own members carry no
 * data-member attributes, and none of them is validated.
 */
using System;

namespace Priretia.Entities
{
    [Serializable]
    public class ProductOrdered : Product
    {
        private int _productOrderedId;
        private int _quantity;
        /// <summary>
        /// Kept as a string, so nothing here parses the date or checks its format.
        /// </summary>
        private string _nextRenewalDate;
        private int _renewalMonth;
        /// <summary>
        /// A decimal like the inherited prices, with no relation to UnitPrice or ListPrice enforced
        /// here.
        /// </summary>
        private decimal _renewalRate;

        public int ProductOrderedId
        {
            get { return _productOrderedId; }
            set { _productOrderedId = value; }
        }

        public string NextRenewalDate
        {
            get { return _nextRenewalDate; }
            set { _nextRenewalDate = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        
        public int RenewalMonth
        {
            get { return _renewalMonth; }
            set { _renewalMonth = value; }
        }

        public decimal RenewalRate
        {
            get { return _renewalRate; }
            set { _renewalRate = value; }
        }
    }
}

/*
 * Extends Product with a purchase quantity and timestamp; the timestamp stays DateTime.MinValue
 * until set, and neither value is checked.
 */
using System;

namespace Priretia.Entities
{
    [Serializable]
    public class PurchasedProduct : Product
    {
        private int _quantity;
        private DateTime _purchaseTimestamp;

        public DateTime PurchaseTimestamp
        {
            get { return _purchaseTimestamp; }
            set { _purchaseTimestamp = value; }
        }
        
        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
    }
}

/*
 * Describes one quantity tier for a product: a QuantityFrom–QuantityUntil range, a unit price, a
 * per-unit discount and a flag for reading that discount as a percentage. It only stores these
 * values, and no member here picks a tier for a quantity or applies the discount. The class
 * therefore fixes neither whether the range ends are inclusive nor the scale a percentage uses.
 */
using System;

namespace Priretia.Entities.Customers
{
    [Serializable()]
    public class ProductQuantityDiscount
    {
        private int _productId = 0;
        /// <summary>
        /// These decimals have no initializer and start at decimal's default 0, which prints as 0,
        /// not 0.00 as the 0.00M fields elsewhere do.
        /// </summary>
        private decimal _unitPrice;
        /// <summary>
        /// Nothing orders the bounds, so QuantityFrom 10 with QuantityUntil 5 is stored as given.
        /// </summary>
        private int _quantityFrom = 0;
        private int _quantityUntil = 0;
        private decimal _discountPerUnit;
        private bool _isPercentage = false;

        public int ProductId
        {
            get
            {
                return this._productId;
            }
            set
            {
                this._productId = value;
            }
        }

        public decimal UnitPrice
        {
            get
            {
                return this._unitPrice;
            }
            set
            {
                this._unitPrice = value;
            }
        }

        public int QuantityFrom
        {
            get
            {
                return this._quantityFrom;
            }
            set
            {
                this._quantityFrom = value;
            }
        }

        public int QuantityUntil
        {
            get
            {
                return this._quantityUntil;
            }
            set
            {
                this._quantityUntil = value;
            }
        }

        public decimal DiscountPerUnit
        {
            get
            {
                return this._discountPerUnit;
            }
            set
            {
                this._discountPerUnit = value;
            }
        }

        public bool IsPercentage
        {
            get
            {
                return this._isPercentage;
            }
            set
            {
                this._isPercentage = value;
            }
        }
    }
}

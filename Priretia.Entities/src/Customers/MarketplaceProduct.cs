/*
 * Holds a marketplace product as a plain mutable record: an id, two text fields, a price, a list
 * of quantity discounts, four platform flags and three billing-period flags. Each property only
 * reads or writes its backing field, with no checks, so nothing keeps the flags consistent or the
 * price non-negative. Unlike the response types beside it, it has no serialization attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Priretia.Entities.Customers
{
	public class MarketplaceProduct
	{
		public MarketplaceProduct()
		{
		}

        private int _ProductId;
        private string _Description;
        private string _Detail;
        private Decimal _Price;
        /// <summary>
        /// Left null by the constructor, so a caller must assign a list before reading Discounts or
        /// adding to it, or the access fails with a null reference.
        /// </summary>
        private List<QuantityDiscount> _Discounts;
        /// <summary>
        /// The platform flags are independent of one another, so any number of them may be true at
        /// once.
        /// </summary>
        private bool _IsPC;
        private bool _IsMAC;
        private bool _IsAndroid;
        private bool _IsiOS;
        private bool _Annual;
        private bool _Quarterly;
        private bool _Monthly;

        public bool IsPC
        {
            set { _IsPC = value; }
            get { return _IsPC; }
        }

        public bool IsMAC
        {
            set { _IsMAC = value; }
            get { return _IsMAC; }
        }

        public bool IsAndroid
        {
            set { _IsAndroid = value; }
            get { return _IsAndroid; }
        }

        public bool IsiOS
        {
            set { _IsiOS = value; }
            get { return _IsiOS; }
        }

        public bool Annual
        {
            set { _Annual = value; }
            get { return _Annual; }
        }

        public bool Quarterly
        {
            set { _Quarterly = value; }
            get { return _Quarterly; }
        }

        public bool Monthly
        {
            set { _Monthly = value; }
            get { return _Monthly; }
        }

        public int ProductId
        {
            set { _ProductId = value; }
            get { return _ProductId; }
        }

        public string Description
        {
            set { _Description = value; }
            get { return _Description; }
        }

        public string Detail
        {
            set { _Detail = value; }
            get { return _Detail; }
        }

        public decimal Price
        {
            set { _Price = value; }
            get { return _Price; }
        }

        public List<QuantityDiscount> Discounts
        {
            set { _Discounts = value; }
            get { return _Discounts; }
        }
	}
}

/*
 * Describes a product with an id, SKU, name, unit and list prices and a reseller user id. It
 * builds on IdNameObject, so it also carries that class's Id, Name and Value fields. Every member
 * declared here is an optional data member, so a contract payload may omit any of them.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Product : IdNameObject
    {
        /// <summary>
        /// ProductId is separate from the inherited Id field, and nothing here keeps the two in
        /// step.
        /// </summary>
        private int _productId;
        private string _sku;
        private string _productName;
        /// <summary>
        /// Prices use decimal so that currency amounts keep exact base-ten digits without binary
        /// rounding.
        /// </summary>
        private decimal _unitPrice;
        private decimal _listPrice;
        private int _resellerUserId;


        [DataMember(IsRequired = false)]
        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }
        
        [DataMember(IsRequired = false)]
        public string Sku
        {
            get { return _sku; }
            set { _sku = value; }
        }

        [DataMember(IsRequired = false)]
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        [DataMember(IsRequired = false)]
        public decimal UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        [DataMember(IsRequired = false)]
        public decimal ListPrice
        {
            get { return _listPrice; }
            set { _listPrice = value; }
        }
        
        [DataMember(IsRequired = false)]
        public int ResellerUserId
        {
            get { return _resellerUserId; }
            set { _resellerUserId = value; }
        }
    }
}

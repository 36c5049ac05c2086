/*
 * Links a renewal order to the order it renews, together with the transaction id, subscription id
 * and transaction time for that renewal. It is a property bag with no logic, and it carries
 * binary, data-contract and XML attributes under the same schema namespace as the other renewal
 * types.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Customers
{
    [Serializable()]
    [DataContract()]          
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class PaypalOrderRenewal
    {
        private int _orderId = 0;
        /// <summary>
        /// Zero is the unset value for both order ids, and the class does not check whether OrderId
        /// and OriginalPaypalOrderId differ.
        /// </summary>
        private int _originalPaypalOrderId = 0;
        private string _transactionId = string.Empty;
        private string _subscriptionId = string.Empty;
        /// <summary>
        /// DateTime.MinValue means no timestamp was set; a stored value keeps its Kind unchanged.
        /// </summary>
        private DateTime _transactionTimestamp = DateTime.MinValue;

        public int OrderId
        {
            get
            {
                return this._orderId;
            }
            set
            {
                this._orderId = value;
            }
        }
        public int OriginalPaypalOrderId
        {
            get
            {
                return this._originalPaypalOrderId;
            }
            set
            {
                this._originalPaypalOrderId = value;
            }
        }
        public string TransactionId
        {
            get
            {
                return this._transactionId;
            }
            set
            {
                this._transactionId = value;
            }
        }
        public string SubscriptionId
        {
            get
            {
                return this._subscriptionId;
            }
            set
            {
                this._subscriptionId = value;
            }
        }
        public DateTime TransactionTimestamp
        {
            get
            {
                return this._transactionTimestamp;
            }
            set
            {
                this._transactionTimestamp = value;
            }
        }
    }
}

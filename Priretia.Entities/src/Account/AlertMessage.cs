/*
 * Carries one alert's text, numeric id and an up-sell flag as a plain data object; each property
 * reads and writes its backing field directly with no validation, so an empty or null text and any
 * id pass through unchanged.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account {
    /// <summary>
    /// AlertMessage Object
    /// </summary>    
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class AlertMessage {
        protected string _messageText;
        protected int _messageId;
        protected bool _isUpSellMessage;
    
        /// <summary>
        /// Optional data member: a payload without MessageText deserializes with the field left
        /// null.
        /// </summary>
        [DataMember]
        public string MessageText {
            get {
                return _messageText;
            }
            set {
                _messageText = value;
            }
        }

        [DataMember]
        public int MessageId {
            get {
                return _messageId;
            }
            set {
                _messageId = value;
            }
        }


        [DataMember]
        public bool IsUpSellMessage {
            get {
                return _isUpSellMessage;
            }
            set {
                _isUpSellMessage = value;
            }
        }
    }
}

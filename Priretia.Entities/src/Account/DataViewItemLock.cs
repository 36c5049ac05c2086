/*
 * Pairs a data view with the id of one item in it as a serializable value holder; both properties
 * store what they are given, so a null view or any long id is accepted.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account {
    /// <summary>
    /// DataViewItemLock Object
    /// </summary>    
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DataViewItemLock {
        protected Priretia.Entities.Monitors.DataView _dataView;
        protected long _itemId;

        [DataMember]
        public Priretia.Entities.Monitors.DataView DataView {
            get {
                return _dataView;
            }
            set {
                _dataView = value;
            }
        }

        /// <summary>
        /// Not a required member, so a payload without ItemId deserializes it as 0.
        /// </summary>
        [DataMember]
        public long ItemId {
            get {
                return _itemId;
            }
            set {
                _itemId = value;
            }
        }
    }
}

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// Data record for one captured mobile message. It has no Eval override, so rule tests use the
	/// base MetaData behaviour.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
	public class MobileMessageMetaData : MetaData
	{
        private String _From;
        private String _To;
        private String _Body;
        private MobileMessageType _Type;
        private int _StorageLocationId;
        /// <summary>
        /// Patterns is kept as a single string. Nothing in this class parses or fills it.
        /// </summary>
        private String _Patterns;
        /// <summary>
        /// Sent is carried as a string, not a DateTime, so no date comparison is made on it here.
        /// </summary>
        private String _Sent;
        private String _MobileMessageTypeName;
        private Boolean _Deleted;
        private Boolean _TriggeredAlert;

        #region public properties.

        /// <summary>
        /// The captured from.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String From
        {
            get { return _From; }
            set { _From = value; }
        }

        /// <summary>
        /// The captured to.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String To
        {
            get { return _To; }
            set { _To = value; }
        }

        /// <summary>
        /// The captured body.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        /// <summary>
        /// The captured sent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Sent
        {
            get { return _Sent; }
            set { _Sent = value; }
        }

        /// <summary>
        /// The captured type value.
        /// </summary>
        [DataMember()]
        public MobileMessageType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// The captured file storage id value.
        /// </summary>
        [DataMember()]
        public virtual int StorageLocationId
        {
            get { return _StorageLocationId; }
            set { _StorageLocationId = value; }
        }

        /// <summary>
        /// The captured patterns value.
        /// </summary>
        [DataMember()]
        public virtual String Patterns
        {
            get { return _Patterns; }
            set { _Patterns = value; }
        }

        /// <summary>
        /// The captured type name value.
        /// </summary>
        [DataMember()]
        public virtual String MobileMessageTypeName
        {
            get { return _MobileMessageTypeName; }
            set { _MobileMessageTypeName = value; }
        }

        /// <summary>
        /// Gets a value indicating if the message location was deleted.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Boolean Deleted
        {
            get { return _Deleted; }
            set { _Deleted = value; }
        }

        /// <summary>
        /// Gets a value indicating if the message alert was triggered.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Boolean TriggeredAlert
        {
            get { return _TriggeredAlert; }
            set { _TriggeredAlert = value; }
        }


        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static MobileMessageMetaData Convert(MetaData metaData)
        {
            // A direct cast, so a MetaData of another type throws InvalidCastException and null
            // returns null.
            return (MobileMessageMetaData)metaData;
        }
        #endregion
    }
	#endregion
}

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// Data record for one captured mobile photo, with MobilePhotoFilter registered as a known type
	/// for serialization.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
    [KnownType(typeof(MobilePhotoFilter))]
	public class MobilePhotoMetaData : MetaData
	{
		private string _properties;
        private string _filename;
        private string _computerName;
        /// <summary>
        /// DataSize is an int, so it cannot hold a size above Int32.MaxValue.
        /// </summary>
        private int _datasize;
        /// <summary>
        /// This Timestamp is a separate field from the base capture timestamp, and the two are not
        /// synchronised here.
        /// </summary>
        private DateTime _timestamp;
        private int _storageLocationId;
        private String _PhotoSourceName;
        private int _PhotoSourceId;
        private String _Patterns;

        #region public properties.

        /// <summary>
        /// The data size value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int DataSize
        {
            get { return _datasize; }
            set { _datasize = value; }
        }

        /// <summary>
        /// The storage location id value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int StorageLocationId
        {
            get { return _storageLocationId; }
            set { _storageLocationId = value; }
        }

        /// <summary>
        /// The properties value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        /// <summary>
        /// The computer name value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String ComputerName
        {
            get { return _computerName; }
            set { _computerName = value; }
        }

        /// <summary>
        /// The filename value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// The timestamp value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// The source name value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String PhotoSourceName
        {
            get { return _PhotoSourceName; }
            set { _PhotoSourceName = value; }
        }

        /// <summary>
        /// The source id value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int PhotoSourceId
        {
            get { return _PhotoSourceId; }
            set { _PhotoSourceId = value; }
        }

        /// <summary>
        /// The captured patterns.
        /// </summary>
        [DataMember()]
        public virtual String Patterns
        {
            get { return _Patterns; }
            set { _Patterns = value; }
        }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static MobilePhotoMetaData Convert(MetaData metaData)
        {
            // A direct cast, so a MetaData of another type throws InvalidCastException and null
            // returns null.
            return (MobilePhotoMetaData)metaData;
        }
        #endregion
    }
	#endregion
}

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// Data record for one policy incident, with IncidentFilter registered as a known type for
	/// serialization. It has no Eval override.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
    [KnownType(typeof(IncidentFilter))]
	public class IncidentMetaData : MetaData
	{
        private Guid _Guid;
        private int _ViolationCount;
        private String _OverrideStatus;
        /// <summary>
        /// Severity and the statuses are free strings. No set of values is enforced in this class.
        /// </summary>
        private String _Severity;
        private String _IncidentStatus;
        /// <summary>
        /// Holds a full path and file name as given. The class does no path checks.
        /// </summary>
        private String _Filename;
        private String _PolicyType;
        private int _StorageLocationId;

        #region public properties.
        
        /// <summary>
        /// The captured guid value.
        /// </summary>
        [DataMember()]
        public virtual Guid Guid
        {
            get { return _Guid; }
            set { _Guid = value; }
        }

        /// <summary>
        /// The captured violation count value.
        /// </summary>
        [DataMember()]
        public int ViolationCount
        {
            get { return _ViolationCount; }
            set { _ViolationCount = value; }
        }

        /// <summary>
        /// The captured status value.
        /// </summary>
        [DataMember()]
        public String OverrideStatus
        {
            get { return _OverrideStatus; }
            set { _OverrideStatus = value; }
        }

        /// <summary>
        /// The captured severity value.
        /// </summary>
        [DataMember()]
        public String Severity
        {
            get { return _Severity; }
            set { _Severity = value; }
        }

        /// <summary>
        /// The captured incident status (Violation, Accepted).
        /// </summary>
        [DataMember()]
        public String IncidentStatus
        {
            get { return _IncidentStatus; }
            set { _IncidentStatus = value; }
        }

        /// <summary>
        /// The captured full path and name of the avf file.
        /// </summary>
        [DataMember()]
        public String Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        /// <summary>
        /// The captured policy type.
        /// </summary>
        [DataMember()]
        public String PolicyType
        {
            get { return _PolicyType; }
            set { _PolicyType = value; }
        }

        /// <summary>
        /// The captured storage location id value.
        /// </summary>
        [DataMember()]
        public virtual int StorageLocationId
        {
            get { return _StorageLocationId; }
            set { _StorageLocationId = value; }
        }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static IncidentMetaData Convert(MetaData metaData)
        {
            // A direct cast, so a MetaData of another type throws InvalidCastException and null
            // returns null.
            return (IncidentMetaData) metaData;
        }
        #endregion
    }
	#endregion
}

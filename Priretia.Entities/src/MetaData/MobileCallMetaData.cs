using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// Data record for one captured mobile call. It has no Eval override, so rule tests fall to the
	/// base MetaData behaviour.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
	public class MobileCallMetaData : MetaData
	{
        private Int32 _duration;        
        private String _Type;
        private String _DurationString;
        /// <summary>
        /// Holds the participants as one comma-delimited string, for example "alice,bob". It is not
        /// split anywhere in this class.
        /// </summary>
        private String _Participants;

        #region public properties.

        /// <summary>
        /// The captured type value.
        /// </summary>
        [DataMember()]
        public virtual String Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// The captured duration string value.
        /// </summary>
        [DataMember()]
        public virtual String DurationString
        {
            get { return _DurationString; }
            set { _DurationString = value; }
        }

        /// <summary>
        /// The captured duration value.
        /// </summary>
        [DataMember()]
        public virtual Int32 Duration
        {
            // Duration is stored as an integer next to DurationString. The class keeps no link
            // between the two values.
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// The captured participants. A comma delimited string 
        /// of participants.
        /// </summary>
        [DataMember()]
        public virtual String Participants
        {
            get { return _Participants; }
            set { _Participants = value; }
        }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static MobileCallMetaData Convert(MetaData metaData)
        {
            // A direct cast, so a MetaData of another record type throws InvalidCastException and
            // null returns null.
            return (MobileCallMetaData)metaData;
        }

        #endregion
    }
	#endregion
}

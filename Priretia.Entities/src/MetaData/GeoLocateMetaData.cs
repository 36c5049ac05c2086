using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
    #region type declaration.
    /// <summary>
    /// Data record for one captured location. It is serialized both as a WCF data contract and as
    /// XML under the shared schema namespace; DataFilter is registered as a known type.
    /// </summary>
    [Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
    [KnownType(typeof(DataFilter))]
    public class GeoLocateMetaData : MetaData
    {
        /// <summary>
        /// The captured latitude value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double Latitude { get; set; }

        /// <summary>
        /// The captured longitude value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double Longitude { get; set; }

        /// <summary>
        /// The captured uncertainty value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int Uncertainty { get; set; }

        /// <summary>
        /// The captured ip address value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String IpAddress { get; set; }

        /// <summary>
        /// The captured street number value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String StreetNumber { get; set; }

        /// <summary>
        /// The captured address value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Address { get; set; }

        /// <summary>
        /// The captured city value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String City { get; set; }

        /// <summary>
        /// The captured state value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String State { get; set; }

        /// <summary>
        /// The captured postal code value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Zip { get; set; }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The meta data.</param>
        /// <returns></returns>
        public static GeoLocateMetaData Convert(MetaData metaData)
        {
            // A direct cast, so a MetaData that is not a GeoLocateMetaData throws
            // InvalidCastException. A null input returns null.
            return (GeoLocateMetaData)metaData;
        }

        /// <summary>
        /// Location records take no part in alert rules. Every field, operator and value yields
        /// false, so a rule tested against this record never matches.
        /// </summary>
        public override bool Eval(string strField, string strOperator, string strValue)
        {
            return false;
        }
    }
    #endregion
}

/*
 * Address parts from reverse geocoding, held as string fields in a struct. Every field is a
 * required data member, so data contract deserialization fails when any one of them is absent from
 * the input.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Priretia.Entities.GeoLocation
{
    /// <summary>
    /// Specifies a full address from a geocoded coordinate pair.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public struct GeoAddress
    {
        [DataMember(IsRequired = true)]
        public string StreetNumber;

        [DataMember(IsRequired = true)]
        public string Country;

        [DataMember(IsRequired = true)]
        public string Address;

        [DataMember(IsRequired = true)]
        public string City;

        [DataMember(IsRequired = true)]
        public string State;

        [DataMember(IsRequired = true)]
        public string Zip;
    }
}

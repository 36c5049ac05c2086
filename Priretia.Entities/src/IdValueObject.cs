/*
 * Pairs an integer id with a string value; the id defaults to 0 and the value to null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class IdValueObject
    {
        [DataMember(IsRequired = true)]
        public int Id = 0;
        [DataMember(IsRequired = true)]
        public string Value;
    }
}

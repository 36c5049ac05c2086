/*
 * Pairs an integer id with a name and an optional integer Value, which is the only member not
 * marked required; Product and TwoIdNameObject extend this class.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class IdNameObject
    {
        [DataMember(IsRequired = true)]
        public int Id = 0;
        [DataMember(IsRequired = true)]
        public string Name;
        [DataMember(IsRequired = false)]
        public int Value = 0;
    }
}

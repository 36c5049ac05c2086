/*
 * Pairs a string id with a name, for keys that are not integers; both fields start null and both
 * are required.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class NonIntIdNameObject
    {
        [DataMember(IsRequired = true)]
        public string Id;
        [DataMember(IsRequired = true)]
        public string Name;
    }
}

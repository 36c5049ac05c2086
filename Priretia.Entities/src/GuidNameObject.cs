/*
 * Pairs a Guid with a name; the Guid starts as Guid.Empty and the name as null, and both are
 * required data members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GuidNameObject
    {
        [DataMember(IsRequired = true)]
        public Guid GUID = Guid.Empty;
        [DataMember(IsRequired = true)]
        public string Name;
    }
}

/*
 * Extends IdNameObject with a second required integer id, Id2, which defaults to 0.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class TwoIdNameObject : IdNameObject
    {
        [DataMember(IsRequired = true)]
        public int Id2 = 0;
    }
}

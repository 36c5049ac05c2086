/*
 * Wraps any payload type with an error code and description. The new() constraint lets
 * specializedResponse start as a fresh instance, and the name pattern "ResponseOf{0}" gives each
 * closed type its own contract name, for example ResponseOfProduct.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract(Name = "ResponseOf{0}")]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GenericResponse<T> where T : new()
    {
        [DataMember(IsRequired = true)]
        public int errorCode = 0;
        [DataMember(IsRequired = true)]
        public string errorDescription = string.Empty;
        [DataMember(IsRequired = true)]
        public T specializedResponse = new T();
    }
}

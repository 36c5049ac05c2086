/*
 * Broad category of captured web content, with None as zero for content in no category; each
 * member carries EnumMember, so data-contract serialization writes it by name.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Monitors
{
    [Serializable]
    [XmlRoot( Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd" )]
    [DataContract]
    public enum WebContentType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Webmail = 1,

        [EnumMember]
        WebMessage = 2,

        [EnumMember]
        WebChat = 3
    }
}

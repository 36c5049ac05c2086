/*
 * Two states of an agent's connection, Lost (1) and Reconnected (2); no member is zero, so a
 * default-initialized value matches neither name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum DeadAgentStatus
    {
        [EnumString("Lost")]
        [EnumMember]
        Lost = 1,

        [EnumString("Reconnected")]
        [EnumMember]
        Reconnected = 2
    }
}

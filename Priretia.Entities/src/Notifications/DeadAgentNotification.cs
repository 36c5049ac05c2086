using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// The computers of one account that stopped checking in, and who is told about them.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DeadAgentNotification
    {
        private List<DeadAgent> _deadAgents = new List<DeadAgent>();

        [DataMember] public int AccountId { get; set; }
        [DataMember] public string Recipients { get; set; }
        [DataMember] public string ConnectWiseCompanyId { get; set; }

        [DataMember]
        public List<DeadAgent> DeadAgents
        {
            get { return _deadAgents; }
            set { _deadAgents = value; }
        }
    }

    /// <summary>
    /// A computer that stopped checking in. Threshold is in days.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DeadAgent
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public int Threshold { get; set; }
        [DataMember] public DeadAgentStatus Status { get; set; }
        [DataMember] public DateTime LastCheckin { get; set; }
        [DataMember] public int UtcOffset { get; set; }
    }
}

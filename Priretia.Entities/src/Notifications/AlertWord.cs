using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// One row of an alert-word summary: a keyphrase of a group found in a user's data.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class AlertWord
    {
        public AlertWord(string keyphraseText, string keyphraseGroupName, string dataType, int occurrences, string computerName, string logonName)
        {
            KeyphraseText = keyphraseText;
            KeyphraseGroupName = keyphraseGroupName;
            DataType = dataType;
            Occurrences = occurrences;
            ComputerName = computerName;
            LogonName = logonName;
        }

        [DataMember] public string KeyphraseText { get; set; }
        [DataMember] public string KeyphraseGroupName { get; set; }
        [DataMember] public string DataType { get; set; }
        [DataMember] public int Occurrences { get; set; }
        [DataMember] public string ComputerName { get; set; }
        [DataMember] public string LogonName { get; set; }
    }
}

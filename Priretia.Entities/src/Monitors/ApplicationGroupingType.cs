/*
 * Ways to group application records, with None at 0 as the default. The serializers write member
 * names.
 */
using System;

namespace Priretia.Entities.Monitors
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum ApplicationGroupingType
    {
        [System.Runtime.Serialization.EnumMember]
        None = 0,

        [System.Runtime.Serialization.EnumMember]
        Date = 1,

        [System.Runtime.Serialization.EnumMember]
        Bookmark = 2,

        [System.Runtime.Serialization.EnumMember]
        Group = 3,

        [System.Runtime.Serialization.EnumMember]
        Logon = 4,

        [System.Runtime.Serialization.EnumMember]
        Computer = 5,
        
        [System.Runtime.Serialization.EnumMember]
        Application = 6,

        /// <summary>
        /// LogonId is 14, not 7; codes 7 through 13 are not assigned in this enum.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        LogonId = 14
    }
}

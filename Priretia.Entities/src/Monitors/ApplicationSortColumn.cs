/*
 * Sort columns for application records, numbered 0 through 10, with GroupName at 0 as the value an
 * unset field takes. Each EnumString label repeats its member name except IsCategorized.
 */
using System;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Specifies the column Name and ApplicationGroupEntity that a list 
    /// of ApplicationEntities should be sorted by.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum ApplicationSortColumn
    {
        [System.Runtime.Serialization.EnumMember]
        [EnumString("GroupName")]
        GroupName = 0,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("ComputerName")]
        ComputerName = 1,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("ComputerAlias")]
        ComputerAlias = 2,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("LogonAlias")]
        LogonAlias = 3,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("StartTime")]
        StartTime = 4,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("EndTime")]
        EndTime = 5,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("Duration")]
        Duration = 6,

        /// <summary>
        /// This member is labeled "Bookmark", not "IsCategorized", so a lookup by display string
        /// finds it under "Bookmark" while the serializers write "IsCategorized".
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Bookmark")]
        IsCategorized = 7,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("ExecutableName")]
        ExecutableName = 8,

        [System.Runtime.Serialization.EnumMember]
        [EnumString("LogonName")]
        LogonName = 9,

        /// <summary>
        /// ActiveTime is the highest code; a lookup by its label finds it under "ActiveTime".
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("ActiveTime")]
        ActiveTime = 10
    }
}

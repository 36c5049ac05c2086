using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// Exposes the data content available to a view in PriretiaApi.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public enum UserOverviewDataView
    {
        /// <summary>
        /// Specifies a View of email events.
        /// </summary>
        [EnumString("Emails")]
        [XmlEnum]
        [EnumMember]
        Email = 1,

        /// <summary>
        /// Specifies a View of instant message events.
        /// </summary>
        [EnumString("IMs & Chats")]
        [XmlEnum]
        [EnumMember]
        InstantMessage = 2,

        /// <summary>
        /// Specifies a View of keystroke events.
        /// </summary>
        [EnumString("Keystrokes")]
        [XmlEnum]
        [EnumMember]
        Keystroke = 3,

        /// <summary>
        /// Specifies a View of URL capture and website events.
        /// </summary>
        [EnumString("Web Activity - Websites")]
        [XmlEnum]
        [EnumMember]
        Website = 4,
        
        /// <summary>
        /// Specifies a View of application events.
        /// </summary>
        [EnumString("Applications")]
        [XmlEnum]
        [EnumMember]
        Application = 6,
        
        /// <summary>
        /// Specifies a View of printing events.
        /// </summary>
        [EnumString("Printed Documents")]
        [XmlEnum]
        [EnumMember]
        Printing = 12,

        /// <summary>
        /// Specifies a View of file actions.
        /// </summary>
        [EnumString("File Tracking - SONAR Enterprise Only")]
        [XmlEnum]
        [EnumMember]
        FileAction = 14,

        /// <summary>
        /// Specifies a View of logon events.
        /// </summary>
        [EnumString("Logon Event - SONAR Enterprise Only")]
        [XmlEnum]
        [EnumMember]
        LogonEvent = 15
    }
}

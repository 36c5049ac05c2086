using System;

namespace Priretia.Entities
{
    #region APA-77 - Dashboard API Management UI Enhancement

    /// <summary>
    /// Enumeration to determine the category of a Dashboard widget.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum DashboardWidgetCategory
    {
        /// <summary>
        /// Unknown category
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Unknown")]
        Unknown = 0,

        /// <summary>
        /// Dashboard Alert Words metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Alert Words")]
        AlertWords = 1,

        /// <summary>
        /// Dashboard Websites metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Websites")]
        Websites = 2,

        /// <summary>
        /// Dashboard Emails metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Emails")]
        Emails = 3,

        /// <summary>
        /// Dashboard Instant Messages metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Instant Messages")]
        InstantMessages = 4,

        /// <summary>
        /// Dashboard Keystrokes metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Keystrokes")]
        Keystrokes = 5,

        /// <summary>
        /// Dashboard Screenshots metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Screenshots")]
        Screenshots = 6,

        /// <summary>
        /// Dashboard Programs metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Programs")]
        Programs = 7,

        /// <summary>
        /// Dashboard DLP metrics
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("DLP")]
        DLP = 8,

        /// <summary>
        /// Dashboard Search Performed
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Search Performed")]
        SearchPerformed = 9, 
            
        /// <summary>
        /// Dashboard printed documents
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Printed Documents")]
        PrintedDocuments = 11,

        /// <summary>
        /// Dashboard mobile messages
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Mobile Messages")]
        MobileMessages = 12,

        /// <summary>
        /// Dashboard Calls
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Calls")]
        Calls = 13,

        /// <summary>
        /// Dashboard Photo Captures
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Photos")]
        Photos = 14,

        /// <summary>
        /// Dashboard File Actions
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("File Trackings")]
        FileActions = 15
    }

    /// <summary>
    /// Enumeration to determine the display mode of a Dashboard widget.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum DashboardWidgetType
    {
        /// <summary>
        /// Unknown widget type
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Unknown")]
        Unknown = 0,

        /// <summary>
        /// Table
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Table")]
        Table = 1,

        /// <summary>
        /// Bar
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Bar")]
        Bar = 2,

        /// <summary>
        /// Line
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Line")]
        Line = 3,

        /// <summary>
        /// Pie (GraphType='Doughnut')
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Pie")]
        Pie = 4
    }

    #endregion
}

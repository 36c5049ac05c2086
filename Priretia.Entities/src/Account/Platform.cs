using System;

namespace Priretia.Entities.Account
{
    /// <summary>
    /// Values are grouped by hundreds: 1xx are computer operating systems and 2xx are mobile ones.
    /// New entries should follow that split if code tests the range.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum Platform
    {
        /// <summary>
        /// No known platform: outside both the 1xx and the 2xx range.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Unsupported = 0,
        /// <summary>
        /// Computer OSs
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Windows = 101,
        /// <summary>
        /// Computer operating system.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Mac = 102,
        [System.Runtime.Serialization.EnumMember]
        Linux = 103,
        [System.Runtime.Serialization.EnumMember]
        ChromeOS = 104,
        /// <summary>
        /// Mobile/Device OSs
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        BlackBerry = 201,
        /// <summary>
        /// Mobile operating system; iOSApp (204) is kept apart from iOS (203).
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Android = 202,
        [System.Runtime.Serialization.EnumMember]
        iOS = 203,
        [System.Runtime.Serialization.EnumMember]
        iOSApp = 204
    }

    /// <summary>
    /// All is 0, so an unset value acts as no filter.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum OperatingSystemType
    {
        /// <summary>
        /// All OS Types
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        All = 0,

        /// <summary>
        /// Windows 2000
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Windows2000 = 1,

        /// <summary>
        /// Windows XP
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        WindowsXP = 2,

        /// <summary>
        /// Windows Vista
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        WindowsVista = 3
    }
}

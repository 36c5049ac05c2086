using System;

namespace Priretia.Entities.Account
{
    /// <summary>
    /// Report the reason for an action or status of order for a computer under the order
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum ComputerLicenseStatus
    {
        /// <summary>
        /// Default for an unset value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Unknown = 0,

        /// <summary>
        /// Only Licensed and Unlicensed are defined; code should not assume every computer is one
        /// of the two, since 0 is possible.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Licensed = 1,

        [System.Runtime.Serialization.EnumMember]
        Unlicensed = 2
    }
}

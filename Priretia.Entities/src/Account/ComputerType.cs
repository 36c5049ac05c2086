/*
 * Device-kind values with All at 0, so an unset value selects every device. MobileDevice is the
 * only member with an EnumString label; the others fall back to having none.
 */
using System;

namespace Priretia.Entities.Account
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum ComputerType
    {
        /// <summary>
        /// All Devices
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        All = 0,

        /// <summary>
        /// Computer
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        Computer = 1,

        /// <summary>
        /// MobileDevice
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("Mobile Device")]
        MobileDevice = 2        
    }
}

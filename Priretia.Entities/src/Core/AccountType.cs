/*
 * Account kinds by integer code, starting at 0. The first member is therefore also the value an
 * unset field takes.
 */
using System;

namespace Priretia.Entities.Core
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum AccountType
    {
        [System.Runtime.Serialization.EnumMember]
        WebWatcherEnterprise = 0,
        [System.Runtime.Serialization.EnumMember]
        WebWatcher = 1,
        /// <summary>
        /// Sonar is the only member with an EnumString label, and that label differs from its name,
        /// so the displayed text and the serialized name differ for this value.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        [EnumString("InterGuard")]
        Sonar = 2,
        [System.Runtime.Serialization.EnumMember]
        LaptopCop = 3,
        [System.Runtime.Serialization.EnumMember]
        Utilities = 4,
        [System.Runtime.Serialization.EnumMember]
        FraudInvestigation = 5,
        [System.Runtime.Serialization.EnumMember]
        WebWatcherMobile = 6,
        [System.Runtime.Serialization.EnumMember]
        BlockSmart = 7
    }
}

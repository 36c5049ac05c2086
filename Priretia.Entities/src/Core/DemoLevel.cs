/*
 * Demo mode levels. None at 0 is what an unset value reads as; Normal and Restricted follow at 1
 * and 2.
 */
using System;

namespace Priretia.Entities.Core
{
    [Serializable]
    [System.Xml.Serialization.XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [System.Runtime.Serialization.DataContract]
    public enum DemoLevel
    {
        [System.Runtime.Serialization.EnumMember]
        None = 0,
        [System.Runtime.Serialization.EnumMember]
        Normal = 1,
        [System.Runtime.Serialization.EnumMember]
        Restricted = 2
    }
}

/*
 * Names the role a user holds, for data-contract and XML serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;
 
namespace Priretia.Entities.User
{
    [XmlRootAttribute(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract()]
    [Serializable()]
    public enum UserRole
    {
        [EnumMember()]
        Administrator = 0x1,
        [EnumMember()]
        Manager = 0x2,
        /// <summary>
        /// This is not a flags set: Limited equals Administrator | Manager, so compare roles by
        /// equality.
        /// </summary>
        [EnumMember()]
        Limited = 0x3,
    }
}

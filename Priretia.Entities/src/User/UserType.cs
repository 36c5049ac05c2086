/*
 * Marks a user as Normal or TestDrive, for data-contract and XML serialization.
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
    public enum UserType
    {
        /// <summary>
        /// Normal is zero, so an unset UserType field reads as Normal.
        /// </summary>
        [EnumMember()]
        Normal = 0x0,
        [EnumMember()]
        TestDrive = 0x1,
    }
}

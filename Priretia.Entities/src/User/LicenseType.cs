/*
 * Lists licensable features as single-bit flags, so one integer can hold any combination of them
 * for data-contract and XML serialization.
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
    [Flags]
    public enum LicenseType
    {
        /// <summary>
        /// None has no bits set, so test for it by equality, since a bitwise AND with zero is
        /// always zero.
        /// </summary>
        [EnumMember()]
        None = 0x0,

        /// <summary>
        /// Each member doubles the last, from 0x1 up to LogonEvent at 0x8000, and members combine
        /// by bitwise OR, for example Keystroke | Website gives 0x5.
        /// </summary>
        [EnumMember()]
        Keystroke = 0x1,
        [EnumMember()]
        Screenshot = 0x2,
        [EnumMember()]
        Website = 0x4,
        [EnumMember()]
        Reserved1 = 0x8,
        [EnumMember()]
        Application = 0x10,
        [EnumMember()]
        Email = 0x20,
        [EnumMember()]
        InstantMessage = 0x40,
        [EnumMember()]
        Reporting = 0x80,
        [EnumMember()]
        Computer = 0x100,
        [EnumMember()]
        WebsiteBlockSmart = 0x200,
        [EnumMember()]
        FileTracking = 0x400,
        [EnumMember()]
        WebsiteCapture = 0x800,
        [EnumMember()]
        WebsiteBlock = 0x1000,
        [EnumMember()]
        Printing = 0x2000,
        [EnumMember()]
        NetworkBandwidth = 0x4000,
        [EnumMember()]
        LogonEvent = 0x8000,
    }
}

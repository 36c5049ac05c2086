/*
 * Carries a policy's descriptive and audit data as public required data contract fields. It
 * extends IdNameObject with account and group ids, type, timestamps, user names, flags, severity,
 * version number and description.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class PolicyMetaData : IdNameObject
    {
        [DataMember(IsRequired = true)]
        public int AccountId;

        [DataMember(IsRequired = true)]
        public int GroupId;

        [DataMember(IsRequired = true)]
        public string TypeName;

        [DataMember(IsRequired = true)]
        public DateTime CreateTimestamp;

        [DataMember(IsRequired = true)]
        public string CreateUserName;

        [DataMember(IsRequired = true)]
        public string ModifyUserName;

        [DataMember(IsRequired = true)]
        public DateTime ModifyTimestamp;

        [DataMember(IsRequired = true)]
        public bool Enabled;

        [DataMember(IsRequired = true)]
        public string Message;

        /// <summary>
        /// IsOverridable and Overritable are two separate fields serialized independently; nothing
        /// here keeps them in agreement.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsOverridable;

        [DataMember(IsRequired = true)]
        public long ResponseFlags;

        [DataMember(IsRequired = true)]
        public int VersionNumber;

        [DataMember(IsRequired = true)]
        public PolicyType Type;

        [DataMember(IsRequired = true)]
        public PolicyAction Actions;

        [DataMember(IsRequired = true)]
        public bool Overritable;

        /// <summary>
        /// The field shares its name with the Severity type, and Severity is also its serialized
        /// member name.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Severity Severity;

        [DataMember(IsRequired = true)]
        public string Description;
    }
}

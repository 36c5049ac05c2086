/*
 * Defines a settings policy as public data contract fields on top of IdNameObject: enabled state,
 * description, flags, type, severity, actions, device restriction, conditions, group ids, override
 * flag, user names, modification time and notification settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Notifications;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Policy : IdNameObject
	{
		[DataMember(IsRequired = true)]
		public bool Enabled;

		[DataMember(IsRequired = true)]
		public string Description;

        [DataMember(IsRequired = true)]
        public long ResponseFlags;
		
		[DataMember(IsRequired = true)]
		public PolicyType Type;

		/// <summary>
		/// The lowercase field name severity is the serialized member name, so renaming it changes
		/// the contract.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Severity severity;

		[DataMember(IsRequired = true)]
		public PolicyAction Actions;

        [DataMember(IsRequired = true)]
        public long RemovableDeviceAccessRestriction;

		/// <summary>
		/// Holds Condition from this namespace, not the Reporting one; this list and Groups start
		/// null.
		/// </summary>
		[DataMember(IsRequired = true)]
		public List<Condition> Conditions;

		[DataMember(IsRequired = true)]
		public List<int> Groups;

		[DataMember(IsRequired = true)]
		public bool Overritable;

		[DataMember(IsRequired = true)]
		public string CreateUserName;

		[DataMember(IsRequired = true)]
		public string ModifyUserName;

        [DataMember(IsRequired = true)]
        public DateTime ModifyTimestamp;

		[DataMember(IsRequired = true)]
		public NotificationFrequency NotificationFrequency;

		[DataMember(IsRequired = true)]
		public string NotificationRecipients;
	}
}

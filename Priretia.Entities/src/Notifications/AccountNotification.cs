/*
 * Holds one account-level notification record as a flat transfer object: eleven private fields,
 * each exposed through a plain get/set property with no validation or side effects. Every property
 * is a required data member, so the type is shaped for exchange through DataContractSerializer and
 * shares its XML namespace with the other notification entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities.Core;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Notifications
{
	/// <summary>
	/// This class contains the attributes necessary to build an email 
	/// for the Account Notification queue. It is completely separate from the 
	/// Notification Queue
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class AccountNotification
	{
		/// <summary>
		/// No field has an initializer, so a new instance starts with null strings, Guid.Empty,
		/// zero ids, Active false and both timestamps at DateTime.MinValue until a caller assigns
		/// them.
		/// </summary>
		private Guid _accountNotificationGuid;
		private string _accountNotificationName;
		private int _accountId;
		private int _accountNotificationTypeId;
		/// <summary>
		/// The type and the frequency are each stored as an id and a name with separate setters,
		/// and nothing here keeps a name in step with its id.
		/// </summary>
		private string _accountNotificationTypeName;
		private bool _active;
		private string _settings;
		private int _notificationFrequencyId;
		private string _notificationFrequencyName;
		private DateTime _createTimestamp;
		private DateTime _lastNotifiedTimestamp;

		/// <summary>
		/// IsRequired makes DataContractSerializer throw when it reads a payload that lacks this
		/// member; the same holds for every property below.
		/// </summary>
		[DataMember(IsRequired=true)]
		public Guid AccountNotificationGuid { get { return _accountNotificationGuid; } set { _accountNotificationGuid = value; } }
		[DataMember(IsRequired = true)]
		public string AccountNotificationName { get { return _accountNotificationName; } set { _accountNotificationName = value; } }
		[DataMember(IsRequired = true)]
		public int AccountId { get { return _accountId; } set { _accountId = value; } }
		[DataMember(IsRequired = true)]
		public int AccountNotificationTypeId { get { return _accountNotificationTypeId; } set { _accountNotificationTypeId = value; } }
		[DataMember(IsRequired = true)]
		public string AccountNotificationTypeName { get { return _accountNotificationTypeName; } set { _accountNotificationTypeName = value; } }
		[DataMember(IsRequired = true)]
		public bool Active { get { return _active; } set { _active = value; } }
		[DataMember(IsRequired = true)]
		public string Settings { get { return _settings; } set { _settings = value; } }
		[DataMember(IsRequired = true)]
		public int NotificationFrequencyId { get { return _notificationFrequencyId; } set { _notificationFrequencyId = value; } }
		[DataMember(IsRequired = true)]
		public string NotificationFrequencyName { get { return _notificationFrequencyName; } set { _notificationFrequencyName = value; } }
		[DataMember(IsRequired = true)]
		public DateTime CreateTimestamp { get { return _createTimestamp; } set { _createTimestamp = value; } }
		[DataMember(IsRequired = true)]
		public DateTime LastNotifiedTimestamp { get { return _lastNotifiedTimestamp; } set { _lastNotifiedTimestamp = value; } }
	}
}

/*
 * Carries one queued account notification email as a mutable set of properties over private
 * fields, with initial values that let a fresh instance be read without null checks on its
 * strings. The class is marked [DataContract] but no member has [DataMember], so
 * DataContractSerializer writes none of its values, while XmlSerializer uses the public read-write
 * properties and [Serializable] binary formatting uses the fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Priretia.Entities.Core;

namespace Priretia.Entities.Notifications
{
	/// <summary>
	/// This class contains the attributes necessary to build an email for the
	/// Account Notify Queue.  It is completely seperate from the Notification Queue
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class AccountNotificationQueue
	{
		#region Private Members
		/// <summary>
		/// Guid.Empty, zero, String.Empty and DateTime.MinValue are the starting values until
		/// assigned, and AccountType starts as WebWatcher.
		/// </summary>
		private Guid _accountNotificationQueueGuid = Guid.Empty;
		private Guid _accountNotificationGuid = Guid.Empty;
		private int _accountId = 0;
		private AccountType _accountType = AccountType.WebWatcher;
		private String _recipients = String.Empty;
		private String _trigger = String.Empty;
		private	String _information = String.Empty;
		private DateTime _createTimestamp = DateTime.MinValue;
		/// <summary>
		/// With no initializer this enum field starts at the enum's zero value, unlike the other
		/// fields here.
		/// </summary>
		private AccountNotificationType _accountNotificationType;
		#endregion // Private Members
		#region Properties
		public Guid AccountNotificationQueueGuid { get { return _accountNotificationQueueGuid; } set { _accountNotificationQueueGuid = value; } }
		public Guid AccountNotificationGuid { get { return _accountNotificationGuid; } set { _accountNotificationGuid = value; } }
		public int AccountId { get { return _accountId; } set { _accountId = value; } }
		public AccountType AccountType { get { return _accountType; } set{_accountType = value;} }
		public String Recipients { get { return _recipients; } set { _recipients = value; } }
		public string Trigger { get { return _trigger; } set { _trigger = value; } }
		public String Information { get { return _information; } set { _information = value; } }
		public AccountNotificationType AccountNotificationType { get{return _accountNotificationType;} set{_accountNotificationType = value;} }
		public DateTime CreateTimestamp { get { return _createTimestamp; } set { _createTimestamp = value; } }
		#endregion // Properties
	}
}

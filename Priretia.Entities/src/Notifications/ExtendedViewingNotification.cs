/*
 * Describes one extended-viewing notification for an account: the account and its notification, an
 * email address with first and last name, and a count of items of one DataType together with
 * DaysBefore and a recorded-data timestamp. All members are plain get/set properties over
 * initialized private fields; as in AccountNotificationQueue, no member carries [DataMember], so
 * DataContractSerializer output holds none of them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Priretia.Entities.Monitors;
using Priretia.Entities.Core;

namespace Priretia.Entities.Notifications
{
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ExtendedViewingNotification
	{
		#region Private Member
		private int _accountId = 0;
		private AccountType _accountType = AccountType.WebWatcher;
		private String _accountNotificationName = string.Empty;
		private Guid _accountNotificationGuid = Guid.Empty;
		/// <summary>
		/// The type starts as ExtendedViewing, so a new instance is already tagged for this kind of
		/// notification without the caller setting it.
		/// </summary>
		private AccountNotificationType _accountNotificationType = AccountNotificationType.ExtendedViewing;
		private string _email = string.Empty;
		private string _firstName = string.Empty;
		private string _lastName = string.Empty;
		/// <summary>
		/// DaysBefore and NumOfItems start at zero and accept any int, including negatives; nothing
		/// in this class bounds them.
		/// </summary>
		private int _daysBefore = 0;
		private DateTime _recordedDataTimestamp = DateTime.MinValue;
		private DataType _dataType = DataType.Application;
		private int _numOfItems = 0;
		#endregion

		public int AccountId { get { return _accountId; } set { _accountId = value; } }
		public AccountType AccountType { get { return _accountType; } set { _accountType = value; } }
		public String AccountNotificationName { get { return _accountNotificationName; } set { _accountNotificationName = value; } }
		public Guid AccountNotificationGuid { get { return _accountNotificationGuid; } set { _accountNotificationGuid = value; } }
		public AccountNotificationType AccountNotificationType { get { return _accountNotificationType; } set { _accountNotificationType = value; } }
		public String Email { get { return _email; } set { _email = value; } }
		public String FirstName { get { return _firstName; } set { _firstName = value; } }
		public String LastName { get { return _lastName; } set { _lastName = value; } }
		public int DaysBefore { get { return _daysBefore; } set { _daysBefore = value; } }
		public DateTime RecordedDataTimestamp { get { return _recordedDataTimestamp; } set { _recordedDataTimestamp = value; } }
		public DataType DataType { get { return _dataType; } set { _dataType = value; } }
		public int NumOfItems { get { return _numOfItems; } set { _numOfItems = value; } }
	}
}

/*
 * Gathers, for one account and email address, a count per DataType in ExpiringItems next to a
 * recorded-data timestamp; ExtendedViewingNotification instead holds one DataType with a single
 * NumOfItems.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Priretia.Entities.Monitors;
using Priretia.Entities.Core;

namespace Priretia.Entities.Notifications
{
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ExtendedViewingNotificationTask
	{
		#region Private Member
		private int _accountId = 0;
		private AccountType _accountType = AccountType.WebWatcher;
		private string _email = string.Empty;
		private DateTime _recordedDataTimestamp = DateTime.MinValue;
		/// <summary>
		/// Starts as an empty dictionary rather than null so counts can be added at once; Add with
		/// a DataType already present throws, and the setter swaps the whole dictionary.
		/// </summary>
		private Dictionary<DataType, int> _expiringItems = new Dictionary<DataType, int>();
		#endregion

		public int AccountId { get{return _accountId;} set{_accountId = value;} }
		public AccountType AccountType { get{return _accountType;} set{_accountType = value;} }
		public String Email { get{return _email;} set{_email = value;} }
		public DateTime RecordedDataTimestamp { get{return _recordedDataTimestamp;} set{_recordedDataTimestamp = value;} }
		public Dictionary<DataType, int> ExpiringItems { get { return _expiringItems; } set { _expiringItems = value; } }
	}
}

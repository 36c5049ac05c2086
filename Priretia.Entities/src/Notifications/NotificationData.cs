using System;
using System.Collections.Generic;

namespace Priretia.Entities.Notifications
{
	/// <summary>
	/// This class holds values gathered during the processing of a notification request. 
	/// The properties of this data are used throughout the notification process to build 
	/// the subject, body, and contain the results of any SQL statments.
	/// </summary>
	/// <example>
	/// We need the name of the setting to know what the email subject should be.
	/// To get the name we need to query the database for it, and since the name can be
	/// altered we need to query the database for it at that particular time.
	/// </example>
	[Serializable]
	public class NotificationData
	{
		#region Private Members
		/// <summary>
		/// Empty Guids and an empty name mean the setting has not been loaded yet.
		/// </summary>
		private Guid _notificationGuid = Guid.Empty;
		private Guid _settingGuid = Guid.Empty;
		private string _settingName = String.Empty;
		private DateTime _sentUtcTimestamp = DateTime.MinValue;
		/// <summary>
		/// The window defaults to MinValue through MaxValue, so an unset window covers all time
		/// rather than nothing.
		/// </summary>
		private DateTime _startUtcTimestamp = DateTime.MinValue;
		private DateTime _endUtcTimestamp = DateTime.MaxValue;
		private DateTime _startLocalTimestamp = DateTime.MinValue;
		private DateTime _endLocalTimestamp = DateTime.MaxValue;
		/// <summary>
		/// Defaults to real-time delivery by SMTP until the setting being processed says otherwise.
		/// </summary>
		private NotificationFrequency _frequency = NotificationFrequency.RealTime;
		private NotificationDeliveryMethod _deliveryMethod = NotificationDeliveryMethod.Smtp;
		/// <summary>
		/// Starts empty, so there are no items until a query result is added.
		/// </summary>
		private List<DataItem> _dataItems = new List<DataItem>();
		/// <summary>
		/// These counters start at zero. Each is filled only for the notification type it belongs
		/// to.
		/// </summary>
		private int _emailCount;
		private int _instantMessageCount;
		private int _keystrokeCount;
		private int _websiteCount;
		private int _incidentCount;
		private int _mobileMessageCount;
		#endregion // Private Members
		#region Properties
		/// <summary>
		/// This class carries only [Serializable] and no data contract or XML root, unlike the
		/// settings classes.
		/// </summary>
		public Guid NotificationGuid { get { return _notificationGuid; } set { _notificationGuid = value; } }
		public Guid SettingGuid { get { return _settingGuid; } set { _settingGuid = value; } }
		public String SettingName { get { return _settingName; } set { _settingName = value; } }
		public DateTime SentUtcTimestamp { get { return _sentUtcTimestamp; } set { _sentUtcTimestamp = value; } }
		public DateTime StartUtcTimestamp { get { return _startUtcTimestamp; } set { _startUtcTimestamp = value; } }
		public DateTime EndUtcTimestamp { get { return _endUtcTimestamp; } set { _endUtcTimestamp = value; } }
		public DateTime StartLocalTimestamp { get { return _startLocalTimestamp; } set { _startLocalTimestamp = value; } }
		public DateTime EndLocalTimestamp { get { return _endLocalTimestamp; } set { _endLocalTimestamp = value; } }
		public NotificationFrequency Frequency { get { return _frequency; } set { _frequency = value; } }
		public NotificationDeliveryMethod DeliveryMethod { get { return _deliveryMethod; } set { _deliveryMethod = value; } }
		
		/// <summary>
		/// Normalized DataItems returned for a particular SQL statment
		/// </summary>
		public List<DataItem> DataItems{ get { return _dataItems; } set { _dataItems = value; } }

		/* All of these are specific to a particular notification type */
		public int EmailCount { get { return _emailCount; } set { _emailCount = value; } }
		public int InstantMessageCount { get { return _instantMessageCount; } set { _instantMessageCount = value; } }
		public int KeystrokeCount { get { return _keystrokeCount; } set { _keystrokeCount = value; } }
		public int WebsiteCount { get { return _websiteCount; } set { _websiteCount = value; } }
		public int IncidentCount { get { return _incidentCount; } set { _incidentCount = value; } }
		public int MobileMessageCount { get { return _mobileMessageCount; } set { _mobileMessageCount = value; } }
		#endregion // Properties
	}
}

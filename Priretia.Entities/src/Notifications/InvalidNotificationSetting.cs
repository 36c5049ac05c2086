/*
 * Defines the concrete notification settings that extend NotificationSetting, each adding the
 * criteria one kind of notification needs: pattern sets, policies, blocked site categories,
 * dashboard widgets, export or report date ranges, idle time or user behavior options. A
 * constructor that sets the inherited _settingType does it one of two ways: a parameterless
 * constructor writes a fixed value, or a constructor takes a NotificationSettingType from the
 * caller so one class can serve several types. Overloads taking recipients and a template pass
 * them to the base constructor. Every added property is a required data member, and all classes
 * share one XmlRoot namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Notifications
{
	/// <summary>
	/// This notification setting is used ONLY when an error occurs during processing in the WCF service.
	/// By design this notification setting is never saved. And thus should not require an Id;
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class InvalidNotificationSetting : NotificationSetting
	{
		/// <summary>
		/// The parameterless base constructor runs first, then the type is forced to Unknown,
		/// overriding whatever the base assigned.
		/// </summary>
		public InvalidNotificationSetting()
		{
			_settingType = NotificationSettingType.Unknown;
		}
		/// <summary>
		/// These overloads defer entirely to the base constructor and set no _settingType here, so
		/// the type is whatever NotificationSetting gives it; the same holds for every
		/// recipient/template overload in this file.
		/// </summary>
		public InvalidNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template)
			: base(recipients, template)
		{
		}
		public InvalidNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template, NotificationPriority priority)
			: base(recipients, template, priority)
		{
		}
	}

	/// <summary>
	/// This notification setting is used to watch for terms that exist in a user's pattern set.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class PatternSetNotificationSetting : NotificationSetting
	{
		/// <summary>
		/// Starts as an empty list, so a new setting holds no pattern sets until some are added;
		/// the public setter can still replace the list, including with null.
		/// </summary>
		private List<Settings.PatternSet> _patternSets = new List<Settings.PatternSet>();

		[DataMember(IsRequired = true)]
		public List<Settings.PatternSet> PatternSets { get { return _patternSets; } set { _patternSets = value; } }

		/// <summary>
		/// Pattern-set settings are tagged AlertWordCategory, so code that branches on the setting
		/// type must test for that value to reach this class.
		/// </summary>
		public PatternSetNotificationSetting()
		{
			_settingType = NotificationSettingType.AlertWordCategory;
		}
		public PatternSetNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template)
			: base(recipients, template)
		{
		}
		public PatternSetNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template, NotificationPriority priority)
			: base(recipients, template, priority)
		{
		}
	}

	/// <summary>
	/// This notification setting is used to notifiy recipients when somebody views sensitive informaiton.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class DlpNotificationSetting : NotificationSetting
	{
		private List<Settings.Policy> _policies = new List<Settings.Policy>();

		[DataMember(IsRequired = true)]
		public List<Settings.Policy> Policies { get { return _policies; } set { _policies = value; } }

		/// <summary>
		/// There is no parameterless constructor: the caller picks the NotificationSettingType, so
		/// this one class can back several setting types and no default is assumed.
		/// </summary>
		public DlpNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
		public DlpNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template)
			: base(recipients, template)
		{
		}
		public DlpNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template, NotificationPriority priority)
			: base(recipients, template, priority)
		{
		}
	}

	/// <summary>
	/// This notification setting is used to notifiy recipients when somebody visits blocked a web site category.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class WebsiteNotificationSetting : NotificationSetting
	{
		private List<Settings.WebsiteBlockCategory> _blockCategories = new List<Settings.WebsiteBlockCategory>();

		[DataMember(IsRequired = true)]
		public List<Settings.WebsiteBlockCategory> BlockCategories { get { return _blockCategories; } set { _blockCategories = value; } }

		/// <summary>
		/// Tags the instance as Website after the base constructor has run.
		/// </summary>
		public WebsiteNotificationSetting()
		{
			_settingType = NotificationSettingType.Website;
		}
		public WebsiteNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template)
			: base(recipients, template)
		{
		}
		public WebsiteNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template, NotificationPriority priority)
			: base(recipients, template, priority)
		{
		}
	}

	/// <summary>
	/// This notification setting is used to send notifications with statistics about a user's behavior.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class DashboardNotificationSetting : NotificationSetting
	{
		private List<DashboardWidgetSetting> _dashboardWidgetSettings = new List<DashboardWidgetSetting>();

		[DataMember(IsRequired = true)]
		public List<DashboardWidgetSetting> DashboardWidgetSettings { get { return _dashboardWidgetSettings; } set { _dashboardWidgetSettings = value; } }

		/// <summary>
		/// Field initializers run before the base constructor, so the widget list already exists
		/// when this body sets the Dashboard type.
		/// </summary>
		public DashboardNotificationSetting()
		{
			_settingType = NotificationSettingType.Dashboard;
		}
		public DashboardNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template)
			: base(recipients, template)
		{
		}
		public DashboardNotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template, NotificationPriority priority)
			: base(recipients, template, priority)
		{
		}
	}

	/// <summary>
	/// This notification setting notifies the recpient that Recorded Data was exported
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ExportNotificationSetting : NotificationSetting
	{
		private List<Monitors.DataViewEntity> _dataViewEntities = new List<Monitors.DataViewEntity>();
		/// <summary>
		/// Defaults are report type Detail and both dates at DateTime.MinValue, so FromDate equals
		/// ToDate until a caller sets them; nothing here orders the two dates.
		/// </summary>
		private Reporting.ReportType _reportType = Reporting.ReportType.Detail;
		/// <summary>
		/// Seperate is the one flag in these settings that starts true; a caller wanting the other
		/// behavior must set it false.
		/// </summary>
		private bool _seperate = true;
		private DateTime _fromDate = DateTime.MinValue;
		private DateTime _toDate = DateTime.MinValue;

		[DataMember(IsRequired = true)]
		public List<Monitors.DataViewEntity> DataViewEntities { get { return _dataViewEntities; } set { _dataViewEntities = value; } }

		[DataMember(IsRequired = true)]
		public Reporting.ReportType ReportType { get { return _reportType; } set { _reportType = value; } }

		[DataMember(IsRequired = true)]
		public bool Seperate { get { return _seperate; } set { _seperate = value; } }

		[DataMember(IsRequired = true)]
		public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

		[DataMember(IsRequired = true)]
		public DateTime ToDate { get { return _toDate; } set { _toDate = value; } }

		/// <summary>
		/// This is the only constructor, so every export setting starts with the Export type and
		/// its base state comes from the parameterless base constructor.
		/// </summary>
		public ExportNotificationSetting()
		{
			_settingType = NotificationSettingType.Export;
		}
	}

	/// <summary>
	/// This notification setting allows a user/administrator to schedule a report to be emailed.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class AdvancedReportNotificationSetting : NotificationSetting
	{
		/// <summary>
		/// Both dates start at DateTime.MinValue and are not checked against each other.
		/// </summary>
		private DateTime _fromDate = DateTime.MinValue;
		private DateTime _toDate = DateTime.MinValue;
		/// <summary>
		/// Condition has no initializer, so it stays null until assigned even though it is a
		/// required member; DataContractSerializer then writes it as a nil element rather than
		/// leaving it out.
		/// </summary>
		private Reporting.Condition _condition;

        [DataMember(IsRequired = true)]
		public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

        [DataMember(IsRequired = true)]
		public DateTime ToDate { get { return _toDate; } set { _toDate = value; } }

        [DataMember(IsRequired = true)]
		public Reporting.Condition Condition { get { return _condition; } set { _condition = value; } }

		/// <summary>
		/// The caller supplies the type, so scheduled advanced reports can use more than one
		/// NotificationSettingType.
		/// </summary>
		public AdvancedReportNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
	}

	/// <summary>
	/// Combines a list of data views with a report type and a date range, like
	/// ExportNotificationSetting but without the Seperate flag and with the type chosen by the
	/// caller.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class UserOverviewReportNotificationSetting : NotificationSetting
	{
		private List<Monitors.DataViewEntity> _dataViewEntities = new List<Monitors.DataViewEntity>();
		private Reporting.ReportType _reportType = Reporting.ReportType.Detail;
		private DateTime _fromDate = DateTime.MinValue;
		private DateTime _toDate = DateTime.MinValue;

		[DataMember(IsRequired = true)]
		public List<Monitors.DataViewEntity> DataViewEntities { get { return _dataViewEntities; } set { _dataViewEntities = value; } }

		[DataMember(IsRequired = true)]
		public Reporting.ReportType ReportType { get { return _reportType; } set { _reportType = value; } }

		[DataMember(IsRequired = true)]
		public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

		[DataMember(IsRequired = true)]
		public DateTime ToDate { get { return _toDate; } set { _toDate = value; } }

		public UserOverviewReportNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
	}

	/// <summary>
	/// Adds a single IdleTime object to the base setting; the constructor takes the type from the
	/// caller.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class IdleTimeReportNotificationSetting : NotificationSetting
	{
		/// <summary>
		/// Created eagerly so IdleTime is never null on a new instance, though the setter accepts
		/// null.
		/// </summary>
		private IdleTime _idleTime = new IdleTime();

		[DataMember(IsRequired = true)]
		public IdleTime IdleTime { get { return _idleTime; } set { _idleTime = value; } }

		public IdleTimeReportNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
	}

	/// <summary>
	/// Pairs activity report sections with summary sections over one FromDate to ToDate range.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ReportNotificationSetting : NotificationSetting
	{
		private List<Reporting.ActivityReportSection> _activityReportSections = new List<Reporting.ActivityReportSection>();
		/// <summary>
		/// Summary sections reuse the DataViewEntity type that the export and user-overview
		/// settings use for their data views.
		/// </summary>
		private List<Monitors.DataViewEntity> _summaryReportSections = new List<Monitors.DataViewEntity>();
		private DateTime _fromDate = DateTime.MinValue;
		private DateTime _toDate = DateTime.MinValue;

		[DataMember(IsRequired = true)]
		public List<Reporting.ActivityReportSection> ActivityReportSections { get { return _activityReportSections; } set { _activityReportSections = value; } }

		[DataMember(IsRequired = true)]
		public List<Monitors.DataViewEntity> SummaryReportSections { get { return _summaryReportSections; } set { _summaryReportSections = value; } }

		[DataMember(IsRequired = true)]
		public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

		[DataMember(IsRequired = true)]
		public DateTime ToDate { get { return _toDate; } set { _toDate = value; } }

		public ReportNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
	}

	/// <summary>
	/// Carries the chosen user behavior report options and a date range; the type is passed in by
	/// the caller.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class UserBehaviorReportNotificationSetting : NotificationSetting
	{
		private List<Reporting.NotificationUserBehaviorReportOption> _userBehaviorReports = new List<Reporting.NotificationUserBehaviorReportOption>();
		private DateTime _fromDate = DateTime.MinValue;
		private DateTime _toDate = DateTime.MinValue;

		[DataMember(IsRequired = true)]
		public List<Reporting.NotificationUserBehaviorReportOption> UserBehaviorReports { get { return _userBehaviorReports; } set { _userBehaviorReports = value; } }

		[DataMember(IsRequired = true)]
		public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

		[DataMember(IsRequired = true)]
		public DateTime ToDate { get { return _toDate; } set { _toDate = value; } }

		public UserBehaviorReportNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
	}

	/// <summary>
	/// Same shape as UserBehaviorReportNotificationSetting, but its list holds frequency options
	/// instead of report options.
	/// </summary>
	[Serializable]
	[DataContract]
	[XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class UserBehaviorFrequencyNotificationSetting : NotificationSetting
	{
		private List<Reporting.NotificationUserBehaviorFrequencyOption> _userBehaviorFrequencies = new List<Reporting.NotificationUserBehaviorFrequencyOption>();
		private DateTime _fromDate = DateTime.MinValue;
		private DateTime _toDate = DateTime.MinValue;

		[DataMember(IsRequired = true)]
		public List<Reporting.NotificationUserBehaviorFrequencyOption> UserBehaviorFrequencies { get { return _userBehaviorFrequencies; } set { _userBehaviorFrequencies = value; } }

		[DataMember(IsRequired = true)]
		public DateTime FromDate { get { return _fromDate; } set { _fromDate = value; } }

		[DataMember(IsRequired = true)]
		public DateTime ToDate { get { return _toDate; } set { _toDate = value; } }

		/// <summary>
		/// As in every caller-typed class here, there is no default type: an instance carries
		/// exactly the NotificationSettingType passed in.
		/// </summary>
		public UserBehaviorFrequencyNotificationSetting(NotificationSettingType settingType)
		{
			_settingType = settingType;
		}
	}
}

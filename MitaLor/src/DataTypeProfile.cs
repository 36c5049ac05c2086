/*
 * Holds the display settings of one recorded data view: the sort, the grouping in use with the
 * groupings it may switch to, and the visible column list. One constructor restores these from an
 * XML node that carries sort and dir attributes, an optional grouping element and cols/col
 * entries; the other builds the view's defaults from fixed tables. Both set the view before
 * building the grouping choices, and build the choices before a current grouping is picked,
 * because each step reads what the previous one set. The column and grouping objects are created
 * with this profile as their parent, and this profile's Changed only forwards to its own parent,
 * so their edits all land in one shared flag.
 */
using System;
using AwarenessTechnologies.WebWatcher;
using System.Xml;

namespace MitaLor
{
    public class DataTypeProfile : IProfile
    {
        private SortData _sort;
        /// <summary>
        /// Ordered names of the visible columns. They come from the XML cols/col entries or from
        /// the per-view table in ConstructVisibleColumns, and the field stays null when the view
        /// has no case there.
        /// </summary>
        private DataTypeColumns _visibleColumns;
		private DataTypeColumns _visibleColumnsSocial;
		/// <summary>
		/// Decides which branch every switch below takes, so it must be assigned before
		/// initGroupingInformation runs.
		/// </summary>
		private RecordedDataView _view;
		private IProfile _parent;
		private GroupingInformation _groupingInformation;

		/// <summary>
		/// Restores a saved profile from XML. The node must have sort and dir attributes. Direction
		/// counts as ascending only when dir is exactly "asc", so "ASC" or "desc" both give
		/// descending.
		/// </summary>
		public DataTypeProfile( IProfile parent, RecordedDataView view, XmlNode dataTypeNode )
        {
            _parent = parent;
			_sort = new SortData(this, dataTypeNode.Attributes["sort"].Value, dataTypeNode.Attributes["dir"].Value == "asc");
			_view = view;
			// Builds the allowed groupings for _view, which was assigned just above. Its
			// CurrentValue assignment already raises the shared Changed flag.
			initGroupingInformation();
			XmlNode groupingNode = dataTypeNode.SelectSingleNode("grouping");
			if(groupingNode != null)
			{
				// Enum.Parse accepts a member name or a numeric string and throws on anything
				// else. The CurrentGrouping setter keeps only groupings listed in
				// AvailableGroupings, so a saved id that this view does not allow leaves the
				// initial grouping in place. For example, a saved EmailType on a Print view stays
				// CaptureDate.
				_groupingInformation.CurrentGrouping = (Grouping)Enum.Parse(typeof(Grouping), groupingNode.Attributes["id"].Value);
				_groupingInformation.CurrentValue = groupingNode.Attributes["value"].Value;
				// Both setters above, and the one in initGroupingInformation, set the parent's
				// flag to true; setting it back to false here makes a freshly loaded profile read
				// as unchanged. The else branch leaves the flag true.
				this.Changed = false;
			}
			else
			{
				loadGroupingDefaults();
			}
			// Reads column names in document order. A node without cols/col children gives an
			// empty list, and building it leaves the flag untouched.
			XmlNodeList visibleColumnNodes = dataTypeNode.SelectNodes("cols/col");
			string [] visibleColumns = new string[visibleColumnNodes.Count];
			for(int index = 0; index < visibleColumnNodes.Count; index++)
			{
				visibleColumns[index] = visibleColumnNodes[index].Attributes["name"].Value;
			}
			_visibleColumns = new DataTypeColumns(this, visibleColumns);
		}

		/// <summary>
		/// Picks the starting grouping for each view. Each choice must already be in
		/// AvailableGroupings, which initGroupingInformation fills, or the setter ignores it
		/// without error. For example, ActiveWindow moves from CaptureDate to ExecutableName only
		/// because its case in initGroupingInformation added ExecutableName. A view with no case
		/// here keeps the grouping passed to the GroupingInformation constructor.
		/// </summary>
		private void loadGroupingDefaults()
		{
			switch (_view)
			{
				case RecordedDataView.Emails:
				case RecordedDataView.EmailsGrid:
				case RecordedDataView.EmailsSocial:
				case RecordedDataView.EmailsSocialGrid:
				case RecordedDataView.EmailsSummary:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.InstantMessages:
				case RecordedDataView.InstantMessagesGrid:
				case RecordedDataView.InstantMessagesSocial:
				case RecordedDataView.InstantMessagesSocialGrid:
				case RecordedDataView.SocialComm:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.ActiveWindow:
					_groupingInformation.CurrentGrouping  = Grouping.ExecutableName;
					break;
				case RecordedDataView.ApplicationActivity:
				case RecordedDataView.ApplicationActivityGrid:
				case RecordedDataView.ApplicationActivityTrackerGrid:
				case RecordedDataView.ApplicationActivityUpload:
				case RecordedDataView.FocusActivityGrid:
				case RecordedDataView.FocusActivitySocial:
				case RecordedDataView.FocusActivitySocialGrid:
					_groupingInformation.CurrentGrouping = Grouping.ApplicationName;
					break;
				case RecordedDataView.Bookmark:
				case RecordedDataView.BookmarkGrid:
				case RecordedDataView.BookmarkSocial:
				case RecordedDataView.BookmarkSocialGrid:
				case RecordedDataView.BookmarkSummary:
				case RecordedDataView.BookmarkTrackerGrid:
				case RecordedDataView.BookmarkUpload:
				case RecordedDataView.BookmarkFocusGrid:
				case RecordedDataView.BookmarkDetail:
					_groupingInformation.CurrentGrouping = Grouping.BookmarkType;
					break;
				case RecordedDataView.ActiveTimeUpload:
					_groupingInformation.CurrentGrouping = Grouping.ExecutableName;
					break;
				case RecordedDataView.PolicyViolations:
					_groupingInformation.CurrentGrouping = Grouping.PolicyTypeName;
					break;
				case RecordedDataView.SearchTerms:
					_groupingInformation.CurrentGrouping = Grouping.ApplicationName;
					break;
				case RecordedDataView.SocialCommReportMail:
				case RecordedDataView.SocialCommReportMailGrid:
				case RecordedDataView.SocialCommReportMailSocial:
				case RecordedDataView.SocialCommReportMailSocialGrid:						
				case RecordedDataView.SocialCommReportMailSummary:
				case RecordedDataView.SocialCommReportMailUpload:
				case RecordedDataView.SocialCommReportMailTrackerGrid:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.SocialCommReportExchange:
						_groupingInformation.CurrentGrouping = Grouping.Cluster;
					break;
				case RecordedDataView.Phone:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.Photos:
				case RecordedDataView.PhotosGrid:
				case RecordedDataView.PhotosUpload:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.Print:
				case RecordedDataView.PrintGrid:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.FileActivity:
				case RecordedDataView.FileActivityGrid:
				case RecordedDataView.FileActivityUpload:
				case RecordedDataView.FileActivityTrackerGrid:
				case RecordedDataView.FileActivitySocial:
				case RecordedDataView.FileActivitySocialGrid:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
				case RecordedDataView.EventLog:
					_groupingInformation.CurrentGrouping = Grouping.Logon;
					break;
			}
		}

		/// <summary>
		/// Creates a default profile for a view that is not loaded from XML, and sets the parent's
		/// flag at once so the new profile is reported as a change. The order matters: _view must
		/// be set before the two grouping helpers, and initGroupingInformation must run before
		/// loadGroupingDefaults.
		/// </summary>
		public DataTypeProfile( IProfile parent, RecordedDataView view )
        {
            _parent = parent;
            _parent.Changed = true;
			_view = view;
			// Creates the sort with no saved values; the XML constructor passes the sort attribute
			// and the direction instead.
			_sort = new SortData(this);
			initGroupingInformation();
			loadGroupingDefaults();
			ConstructVisibleColumns(view);
        }

		/// <summary>
		/// Fills _visibleColumns from a fixed list for each view, in the order given. Related views
		/// share a case and so get the same columns. SocialCommReportExchange gets an empty list,
		/// and a view with no case leaves the field null.
		/// </summary>
		private void ConstructVisibleColumns(RecordedDataView view)
		{
			switch(view)
			{
				case RecordedDataView.Emails:
				case RecordedDataView.EmailsGrid:
				case RecordedDataView.EmailsSocial:
				case RecordedDataView.EmailsSocialGrid:
				case RecordedDataView.EmailsSummary:
					_visibleColumns = new DataTypeColumns(this, 
					    "CaptureTimestamp",
						"LogonName",
						"From",
						"To",
						"HasAttachments",
						"Subject",
						"AlertItems",
						"EmailTypeName",
						"BookmarkId");
					break;
				case RecordedDataView.InstantMessages:
				case RecordedDataView.InstantMessagesGrid:
				case RecordedDataView.InstantMessagesSocial:
				case RecordedDataView.InstantMessagesSocialGrid:
				case RecordedDataView.SocialComm:
					_visibleColumns = new DataTypeColumns (this,
					    "StartTime",
						"LogonName",
						"Participants",
						"AlertItems",
						"InstantMessageTypeId",
						"BookmarkId");
					break;
				case RecordedDataView.ActiveWindow:
					_visibleColumns = new DataTypeColumns (this, "CaptureTimestamp", "LogonName", "ExecutableName", "WindowTitle", "KeystrokeCount", "AlertItems", "BookmarkId");
					break;
				case RecordedDataView.ApplicationActivity:
				case RecordedDataView.ApplicationActivityGrid:
				case RecordedDataView.ApplicationActivityTrackerGrid:
				case RecordedDataView.ApplicationActivityUpload:
				case RecordedDataView.FocusActivityGrid:
				case RecordedDataView.FocusActivitySocial:
				case RecordedDataView.FocusActivitySocialGrid:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "LogonName", "WindowTitle", "Duration", "BookmarkId", "ActiveTime");
					break;
				case RecordedDataView.Bookmark:
				case RecordedDataView.BookmarkGrid:
				case RecordedDataView.BookmarkSocial:
				case RecordedDataView.BookmarkSocialGrid:
				case RecordedDataView.BookmarkSummary:
				case RecordedDataView.BookmarkTrackerGrid:
				case RecordedDataView.BookmarkUpload:
				case RecordedDataView.BookmarkFocusGrid:
				case RecordedDataView.BookmarkDetail:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "LogonName", "ScreenshotCount", "BookmarkId");
					break;
				case RecordedDataView.ActiveTimeUpload:
					_visibleColumns = new DataTypeColumns(this, "ActiveTime", "LogonName", "StartTime", "ExecutableName", "BookmarkId");
					break;
				case RecordedDataView.PolicyViolations:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "PolicySeverityName", "PolicyTypeName", "PoliciesViolated", "LogonName", "ComputerName", "PolicyIncidentStatusDisplay", "BookmarkId");
					break;
				case RecordedDataView.SearchTerms:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "LogonName", "DomainName", "SearchTerm", "BookmarkId");
					break;
				case RecordedDataView.SocialCommReportMail:
				case RecordedDataView.SocialCommReportMailGrid:
				case RecordedDataView.SocialCommReportMailSocial:
				case RecordedDataView.SocialCommReportMailSocialGrid:						
				case RecordedDataView.SocialCommReportMailSummary:
				case RecordedDataView.SocialCommReportMailUpload:
				case RecordedDataView.SocialCommReportMailTrackerGrid:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "Sender", "Recipient", "Sent", "AlertItems", "BookmarkId");
					break;
				case RecordedDataView.SocialCommReportExchange:
					_visibleColumns = new DataTypeColumns(this);
					break;
				case RecordedDataView.Phone:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "ComputerName", "Participants", "Duration", "CallTypeName", "BookmarkId");
					break;
				case RecordedDataView.Photos:
				case RecordedDataView.PhotosGrid:
				case RecordedDataView.PhotosUpload:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "ComputerName", "OriginalFilename", "Properties", "PhotoSourceName", "BookmarkId");
					break;
				case RecordedDataView.Print:
				case RecordedDataView.PrintGrid:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "ComputerName", "PrinterName", "DocumentName", "BookmarkId");
					break;
				case RecordedDataView.FileActivity:
				case RecordedDataView.FileActivityGrid:
				case RecordedDataView.FileActivityUpload:
				case RecordedDataView.FileActivityTrackerGrid:
				case RecordedDataView.FileActivitySocial:
				case RecordedDataView.FileActivitySocialGrid:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "ComputerName", "FileActionTypeName", "SourceFilename", "TargetFilename", "AlertItems", "BookmarkId");
					break;
				case RecordedDataView.EventLog:
					_visibleColumns = new DataTypeColumns(this, "CaptureTimestamp", "ComputerName", "LogonEventTypeName", "IPAddress", "RemoteHost", "BookmarkId");
					break;
			}
		}

		public RecordedDataView View
		{
			get { return _view; }
		}
        /// <summary>
        /// Builds the GroupingInformation for _view. Most views start at CaptureDate with
        /// DefaultGroupings plus extras for that view. The mail-report, Phone and Photos views
        /// start at Logon with the shorter AlternateGroupings, and the Exchange and file-activity
        /// views use lists of their own. The List&lt;Grouping&gt; constructor copies the array, so
        /// the Add calls extend only that instance's list and not the local arrays.
        /// </summary>
        private void initGroupingInformation()
		{
			// These arrays are rebuilt on each call. The initial grouping passed with them must be
			// one of their entries, or the setter rejects it and the grouping stays at the enum's
			// zero value.
			Grouping[] DefaultGroupings = new Grouping[] 
			{
				Grouping.Logon, Grouping.Department, Grouping.Category, Grouping.CaptureDate, Grouping.Cluster
			};
			Grouping[] AlternateGroupings = new Grouping[] 
			{
				Grouping.Logon, Grouping.Department, Grouping.Category
			};
			switch (_view)
			{
				case RecordedDataView.Emails:
				case RecordedDataView.EmailsGrid:
				case RecordedDataView.EmailsSocial:
				case RecordedDataView.EmailsSocialGrid:
				case RecordedDataView.EmailsSummary:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.EmailType);
					break;
				case RecordedDataView.InstantMessages:
				case RecordedDataView.InstantMessagesGrid:
				case RecordedDataView.InstantMessagesSocial:
				case RecordedDataView.InstantMessagesSocialGrid:
				case RecordedDataView.SocialComm:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.InstantMessageTypeId);
					break;
				case RecordedDataView.ActiveWindow:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.ExecutableName);
					break;
				case RecordedDataView.ApplicationActivity:
				case RecordedDataView.ApplicationActivityGrid:
				case RecordedDataView.ApplicationActivityTrackerGrid:
				case RecordedDataView.ApplicationActivityUpload:
				case RecordedDataView.FocusActivityGrid:
				case RecordedDataView.FocusActivitySocial:
				case RecordedDataView.FocusActivitySocialGrid:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.ApplicationName);
					_groupingInformation.AvailableGroupings.Add(Grouping.WindowTitle);
					break;
				case RecordedDataView.Bookmark:
				case RecordedDataView.BookmarkGrid:
				case RecordedDataView.BookmarkSocial:
				case RecordedDataView.BookmarkSocialGrid:
				case RecordedDataView.BookmarkTrackerGrid:
				case RecordedDataView.BookmarkSummary:
				case RecordedDataView.BookmarkUpload:
				case RecordedDataView.BookmarkFocusGrid:
				case RecordedDataView.BookmarkDetail:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.BookmarkType);
					_groupingInformation.AvailableGroupings.Add(Grouping.BookmarkUserName);
					break;
				case RecordedDataView.ActiveTimeUpload:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.ExecutableName);
					break;
				case RecordedDataView.PolicyViolations:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.PolicyId);
					_groupingInformation.AvailableGroupings.Add(Grouping.PolicyTypeName);
					_groupingInformation.AvailableGroupings.Add(Grouping.PolicySeverityName);
					break;
				case RecordedDataView.SearchTerms:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.ApplicationName);
					_groupingInformation.AvailableGroupings.Add(Grouping.WindowTitle);
					break;
				case RecordedDataView.SocialCommReportMail:
				case RecordedDataView.SocialCommReportMailGrid:
				case RecordedDataView.SocialCommReportMailSocial:
				case RecordedDataView.SocialCommReportMailSocialGrid:						
				case RecordedDataView.SocialCommReportMailSummary:
				case RecordedDataView.SocialCommReportMailUpload:
				case RecordedDataView.SocialCommReportMailTrackerGrid:
					_groupingInformation = new GroupingInformation(this, Grouping.Logon, AlternateGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.SentDate);
					_groupingInformation.AvailableGroupings.Add(Grouping.Recipient);
					_groupingInformation.AvailableGroupings.Add(Grouping.Sender);
					break;
				case RecordedDataView.Phone:
					_groupingInformation = new GroupingInformation(this, Grouping.Logon, AlternateGroupings);
					break;
				case RecordedDataView.Photos:
				case RecordedDataView.PhotosGrid:
				case RecordedDataView.PhotosUpload:
					_groupingInformation = new GroupingInformation(this, Grouping.Logon, AlternateGroupings);
					break;
				case RecordedDataView.Print:
				case RecordedDataView.PrintGrid:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.PrinterName);
					break;
				case RecordedDataView.SocialCommReportExchange:
					_groupingInformation = new GroupingInformation(this, Grouping.Cluster, new Grouping[] {Grouping.Cluster, Grouping.Logon});
					break;
				case RecordedDataView.FileActivity:
				case RecordedDataView.FileActivityGrid:
				case RecordedDataView.FileActivityUpload:
				case RecordedDataView.FileActivityTrackerGrid:
				case RecordedDataView.FileActivitySocial:
				case RecordedDataView.FileActivitySocialGrid:
					// SourceFilename is offered as a grouping only for the file-activity views.
					_groupingInformation = new GroupingInformation(this, Grouping.Logon, new Grouping[] {Grouping.Cluster, Grouping.Logon, Grouping.SourceFilename});
					break;
				case RecordedDataView.EventLog:
					_groupingInformation = new GroupingInformation(this, Grouping.CaptureDate, DefaultGroupings);
					_groupingInformation.AvailableGroupings.Add(Grouping.IPAddress);
					break;
			}
			// Every view that reaches this line must have matched a case above; otherwise
			// _groupingInformation is still null and this assignment throws. Because the object's
			// parent is this profile, the setter also sets the shared Changed flag to true.
			_groupingInformation.CurrentValue = string.Empty;
		}

		/// <summary>
		/// Returns the live object, so callers who change CurrentGrouping or CurrentValue on it
		/// also set the shared flag.
		/// </summary>
		public GroupingInformation GroupingInformation
		{
			get { return _groupingInformation; }
		}
		
		public SortData Sort
		{
			get { return _sort; }
		}

        /// <summary>
        /// Returns the live list, so edits made through it mark the profile changed via
        /// DataTypeColumns.
        /// </summary>
        public DataTypeColumns VisibleColumns
        {
            get { return _visibleColumns; }
        }

		public DataTypeColumns VisibleColumnsSocial
		{
			get { return _visibleColumnsSocial; }
		}
        /// <summary>
        /// Has no flag of its own: reads and writes go straight to the parent, so the column and
        /// grouping objects that hold this profile as their parent all feed one shared flag.
        /// </summary>
        public bool Changed
        {
            get
            {
                return _parent.Changed;
            }
            set
            {
                _parent.Changed = value;
            }
        }
    }
}

/*
 * Carries a flat set of dashboard figures as one serializable object. It groups license counts,
 * recent activity, return-on-investment numbers, and notification, alert-word and report totals.
 * Nothing is computed here: each property only reads and writes its backing field, so whatever
 * builds the panel fills in every value. The fields are protected, so subclasses can set them
 * directly.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{

    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class InterguardPanel
    {
        /// <summary>
        /// Each license counter is a separate int. Nothing here checks that installed plus
        /// not-installed equals the total.
        /// </summary>
        protected int _totalLicenses;
        protected int _installedLicenses;
        protected int _notInstalledLicenses;
        protected int _activeUsersLastHours;

        /// <summary>
        /// The ROI inputs mix types. Employee count and staff cost are ints, while time wasted,
        /// waste reduction and total cost are doubles, so only the doubles keep fractional values.
        /// </summary>
        protected int _interguardROINumOfEmployees;
        protected int _interguardROIAvgStaffCost;
        protected double _interguardROIAvgTimeWasted;
        protected double _interguardROIWasteReduction;
        /// <summary>
        /// The total annual cost is stored, not derived; this class does not compute it from the
        /// other ROI fields.
        /// </summary>
        protected double _interguardROITotalAnnualCost;

        /// <summary>
        /// The notification, alert-word and report counters are all zero until set.
        /// </summary>
        protected int _numOfNotification;
        protected int _numOfNotificationLastHours;
        protected int _numOfAlertWordCategories;
        protected int _numOfAutomatedReports;
        protected int _numOfReportRecipients;



        /// <summary>
        /// The properties are declared roughly in reverse field order. DataMember sets no Order, so
        /// data-contract serialization writes them alphabetically whatever their order in the
        /// source.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int NumOfReportRecipients
        {
            get { return _numOfReportRecipients; }
            set { _numOfReportRecipients = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfAutomatedReports
        {
            get { return _numOfAutomatedReports; }
            set { _numOfAutomatedReports = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfAlertWordCategories
        {
            get { return _numOfAlertWordCategories; }
            set { _numOfAlertWordCategories = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfNotificationLastHours
        {
            get { return _numOfNotificationLastHours; }
            set { _numOfNotificationLastHours = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfNotification
        {
            get { return _numOfNotification; }
            set { _numOfNotification = value; }
        }

        /// <summary>
        /// The ROI properties pass values through unchanged, so any rounding or currency handling
        /// belongs to the code that fills them.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double InterguardROITotalAnnualCost
        {
            get { return _interguardROITotalAnnualCost; }
            set { _interguardROITotalAnnualCost = value; }
        }
        [DataMember(IsRequired = true)]
        public double InterguardROIWasteReduction
        {
            get { return _interguardROIWasteReduction; }
            set { _interguardROIWasteReduction = value; }
        }
        [DataMember(IsRequired = true)]
        public double InterguardROIAvgTimeWasted
        {
            get { return _interguardROIAvgTimeWasted; }
            set { _interguardROIAvgTimeWasted = value; }
        }
        [DataMember(IsRequired = true)]
        public int InterguardROIAvgStaffCost
        {
            get { return _interguardROIAvgStaffCost; }
            set { _interguardROIAvgStaffCost = value; }
        }
        [DataMember(IsRequired = true)]
        public int InterguardROINumOfEmployees
        {
            get { return _interguardROINumOfEmployees; }
            set { _interguardROINumOfEmployees = value; }
        }

        [DataMember(IsRequired = true)]
        public int ActiveUsersLastHours
        {
            get { return _activeUsersLastHours; }
            set { _activeUsersLastHours = value; }
        }
        [DataMember(IsRequired = true)]
        public int NotInstalledLicenses
        {
            get { return _notInstalledLicenses; }
            set { _notInstalledLicenses = value; }
        }
        [DataMember(IsRequired = true)]
        public int InstalledLicenses
        {
            get { return _installedLicenses; }
            set { _installedLicenses = value; }
        }
        [DataMember(IsRequired = true)]
        public int TotalLicenses
        {
            get { return _totalLicenses; }
            set { _totalLicenses = value; }
        }
    }
}

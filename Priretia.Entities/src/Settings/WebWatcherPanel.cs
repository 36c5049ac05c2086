/*
 * Holds one summary of monitored activity as plain counters and most-frequent values. It covers
 * calls, texts, websites, photos, email, instant messages, screenshots, notifications and alert
 * words. Nothing is computed here; each property wraps one protected field, so the producer sets
 * every value. Each string starts as string.Empty and each count as zero, so a newly built panel
 * reads as an empty summary instead of holding nulls.
 */
using System.Runtime.Serialization;

namespace Priretia.Entities.Settings
{
    public class WebWatcherPanel
    {
        /// <summary>
        /// Several counts pair by name with a string field below. The string names the top item and
        /// the matching Times field says how often it occurred; for example, a number called 7
        /// times gives MostFrequentlyCalledNumberTimes = 7.
        /// </summary>
        protected int _numOfCallsMadeReceived;
        protected int _mostFrequentlyCalledNumberTimes;
        protected int _numOfTextMessagesSentReceived;
        protected int _mostFrequentlyTextedNumberTimes;
        /// <summary>
        /// Website figures come in two sets, the plain ones and the PcMac ones. They are kept
        /// separately, and no relation between them is enforced.
        /// </summary>
        protected int _numOfWebsitesVisited;
        protected int _numOfPhotosTakenSaved;
        protected int _numOfWebsitesVisitedPcMac;
        /// <summary>
        /// Counted apart from NumOfWebsitesVisited; nothing here requires it to be the smaller of
        /// the two.
        /// </summary>
        protected int _numOfBlockedWebsitesVisited;
        protected int _numOfEmailsSentReceived;
        protected int _numOfIMConversations;
        protected int _numOfSmartCameraScreenshotsTaken;
        protected int _numOfAlertWordScreenshots;
        protected int _numOfNotifications;
        protected int _numOfNotificationLastHours;
        protected int _numOfAlertWordCategories;
        protected int _numOfAlertWordsRecorded;

        /// <summary>
        /// SummaryDate is text, not a DateTime. Its format is whatever the producer writes, and no
        /// parsing happens here.
        /// </summary>
        protected string _summaryDate = string.Empty;
        /// <summary>
        /// Starting at string.Empty means a consumer sees an empty string, not null, for any field
        /// never set. A setter can still store null.
        /// </summary>
        protected string _mostFrequentlyCalledNumber = string.Empty;
        protected string _mostFrequentlyTextedNumber = string.Empty;
        protected string _mostFrequentlyVisitedWebsite = string.Empty;
        protected string _mostFrequentlyVisitedCategory = string.Empty;
        protected string _mostFrequentlyVisitedWebsitePcMac = string.Empty;
        protected string _mostFrequentlyVisitedCategoryPcMac = string.Empty;
        protected string _mostFrequentIMParticipant = string.Empty;
        protected string _mostFrequentSmartCameraTrigger = string.Empty;
        protected string _mostFrequentlyRecordedAlertWord = string.Empty;

        [DataMember(IsRequired = true)]
        public string SummaryDate
        {
            get { return _summaryDate; }
            set { _summaryDate = value; }
        }
        /// <summary>
        /// The top alert word and the total recorded count are set independently. An empty word
        /// with a nonzero total is possible.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string MostFrequentlyRecordedAlertWord
        {
            get { return _mostFrequentlyRecordedAlertWord; }
            set { _mostFrequentlyRecordedAlertWord = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfAlertWordsRecorded
        {
            get { return _numOfAlertWordsRecorded; }
            set { _numOfAlertWordsRecorded = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfAlertWordCategories
        {
            get { return _numOfAlertWordCategories; }
            set { _numOfAlertWordCategories = value; }
        }
        /// <summary>
        /// Holds only a count. The span of hours it covers is decided by the producer and is not
        /// stored in this class.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int NumOfNotificationLastHours
        {
            get { return _numOfNotificationLastHours; }
            set { _numOfNotificationLastHours = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfNotifications
        {
            get { return _numOfNotifications; }
            set { _numOfNotifications = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfAlertWordScreenshots
        {
            get { return _numOfAlertWordScreenshots; }
            set { _numOfAlertWordScreenshots = value; }
        }
        /// <summary>
        /// The trigger text and the screenshot count are set separately, so a count can be present
        /// without any trigger named.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string MostFrequentSmartCameraTrigger
        {
            get { return _mostFrequentSmartCameraTrigger; }
            set { _mostFrequentSmartCameraTrigger = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfSmartCameraScreenshotsTaken
        {
            get { return _numOfSmartCameraScreenshotsTaken; }
            set { _numOfSmartCameraScreenshotsTaken = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentIMParticipant
        {
            get { return _mostFrequentIMParticipant; }
            set { _mostFrequentIMParticipant = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfIMConversations
        {
            get { return _numOfIMConversations; }
            set { _numOfIMConversations = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfEmailsSentReceived
        {
            get { return _numOfEmailsSentReceived; }
            set { _numOfEmailsSentReceived = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfBlockedWebsitesVisited
        {
            get { return _numOfBlockedWebsitesVisited; }
            set { _numOfBlockedWebsitesVisited = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentlyVisitedCategoryPcMac
        {
            get { return _mostFrequentlyVisitedCategoryPcMac; }
            set { _mostFrequentlyVisitedCategoryPcMac = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentlyVisitedWebsitePcMac
        {
            get { return _mostFrequentlyVisitedWebsitePcMac; }
            set { _mostFrequentlyVisitedWebsitePcMac = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfWebsitesVisitedPcMac
        {
            get { return _numOfWebsitesVisitedPcMac; }
            set { _numOfWebsitesVisitedPcMac = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfPhotosTakenSaved
        {
            get { return _numOfPhotosTakenSaved; }
            set { _numOfPhotosTakenSaved = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentlyVisitedCategory
        {
            get { return _mostFrequentlyVisitedCategory; }
            set { _mostFrequentlyVisitedCategory = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentlyVisitedWebsite
        {
            get { return _mostFrequentlyVisitedWebsite; }
            set { _mostFrequentlyVisitedWebsite = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfWebsitesVisited
        {
            get { return _numOfWebsitesVisited; }
            set { _numOfWebsitesVisited = value; }
        }
        /// <summary>
        /// Set apart from MostFrequentlyTextedNumber, so the count and the number can disagree if
        /// only one of them is assigned.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int MostFrequentlyTextedNumberTimes
        {
            get { return _mostFrequentlyTextedNumberTimes; }
            set { _mostFrequentlyTextedNumberTimes = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentlyTextedNumber
        {
            get { return _mostFrequentlyTextedNumber; }
            set { _mostFrequentlyTextedNumber = value; }
        }
        [DataMember(IsRequired = true)]
        public int NumOfTextMessagesSentReceived
        {
            get { return _numOfTextMessagesSentReceived; }
            set { _numOfTextMessagesSentReceived = value; }
        }
        /// <summary>
        /// Set apart from MostFrequentlyCalledNumber; the pairing holds only if the producer writes
        /// both.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int MostFrequentlyCalledNumberTimes
        {
            get { return _mostFrequentlyCalledNumberTimes; }
            set { _mostFrequentlyCalledNumberTimes = value; }
        }
        [DataMember(IsRequired = true)]
        public string MostFrequentlyCalledNumber
        {
            get { return _mostFrequentlyCalledNumber; }
            set { _mostFrequentlyCalledNumber = value; }
        }
        /// <summary>
        /// Calls made and calls received are combined into one figure, so the split by direction is
        /// not kept here.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int NumOfCallsMadeReceived
        {
            get { return _numOfCallsMadeReceived; }
            set { _numOfCallsMadeReceived = value; }
        }
    }
}

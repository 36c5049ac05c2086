/*
 * Defines two independent report payloads. The first is a per-user activity summary made of
 * labelled count and date lists plus separate totals. The second is a section that pairs a
 * description and icon URL with a DataTable. Both are plain data-contract containers whose
 * properties wrap fields with no logic, so every value, ordering and total comes from whatever
 * code fills them. The summary's members are optional on deserialization while the section's are
 * required, which changes what a missing member turns into.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Event summary of a user's activity.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public class ActivitySummary
    {
        #region Member Variables

        /// <summary>
        /// LogonName has no initializer, so it is null unless set by the two-argument constructor
        /// or the setter.
        /// </summary>
        private string _logonName;
        /// <summary>
        /// With the parameterless constructor this stays at the enum's zero value.
        /// </summary>
        private Entities.Account.ComputerType _computerType;
        /// <summary>
        /// Each list pairs a label with a nullable value, so a row can carry a name with no count,
        /// and a null value is distinct from zero. The lists are neither sorted nor trimmed here,
        /// so their order is whatever the producer supplied.
        /// </summary>
        private List<KeyValuePair<string, int?>> _mostUsedApplications = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _mostTriggeredKeyphraseScreenshots = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _socialNetworkingVisits = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _mostFrequentEmailSenders = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _mostFrequentMobileEmailSenders = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _mostSearchedTerms = new List<KeyValuePair<string, int?>>();
        /// <summary>
        /// The two recency lists carry nullable DateTime values instead of counts; they share the
        /// label shape of the other lists but not their value type.
        /// </summary>
        private List<KeyValuePair<string, DateTime?>> _mostRecentlySearchedTerms = new List<KeyValuePair<string, DateTime?>>();
        private List<KeyValuePair<string, int?>> _mostVisitedWebsites = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _mostVisitedMobileWebsites = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, DateTime?>> _mostRecentlyPrintedDocuments = new List<KeyValuePair<string, DateTime?>>();
        private List<KeyValuePair<string, int?>> _totalInstantMessagesByType = new List<KeyValuePair<string, int?>>();
        private List<KeyValuePair<string, int?>> _mostFrequentMobileMessageSenders = new List<KeyValuePair<string, int?>>();       
        private List<KeyValuePair<string, int?>> _mostFrequentCallParticipants = new List<KeyValuePair<string, int?>>();
       
        /// <summary>
        /// The totals are stored separately and never computed from the lists; for example,
        /// TotalInstantMessages equals the sum of TotalInstantMessagesByType only if the producer
        /// sets it that way.
        /// </summary>
        private int _totalEmails;        
        private int _totalMobileEmails;
        private int _totalPhotos;
        private int _totalInstantMessages;
        private int _totalMobileMessages;
        private int _totalCalls;
        #endregion

        #region Properties
        /// <summary>
        /// These members are optional; because the data contract serializer skips field
        /// initializers, a list missing from the input deserializes as null rather than empty, so
        /// readers should check before enumerating.
        /// </summary>
        [DataMember]
        public List<KeyValuePair<string, int?>> TotalInstantMessagesByType
        {
            get { return _totalInstantMessagesByType; }
            // List setters store the given instance, so the caller and this summary share one list
            // afterward.
            set { _totalInstantMessagesByType = value; }
        }
        
        /// <summary>
        /// Any int is accepted, including negatives; no check is made.
        /// </summary>
        [DataMember]
        public int TotalInstantMessages
        {
            get { return _totalInstantMessages; }
            set { _totalInstantMessages = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, DateTime?>> MostRecentlyPrintedDocuments
        {
            get { return _mostRecentlyPrintedDocuments; }
            set { _mostRecentlyPrintedDocuments = value; }
        }
        
        /// <summary>
        /// TotalPhotos has no list counterpart in this class and is set on its own.
        /// </summary>
        [DataMember]
        public int TotalPhotos
        {
            get { return _totalPhotos; }
            set { _totalPhotos = value; }
        }
        
        [DataMember]
        public int TotalMobileMessages
        {
            get { return _totalMobileMessages; }
            set { _totalMobileMessages = value; }
        }
        
        [DataMember]
        public int TotalCalls
        {
            get { return _totalCalls; }
            set { _totalCalls = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, int?>> MostVisitedWebsites
        {
            get { return _mostVisitedWebsites; }
            set { _mostVisitedWebsites = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, int?>> MostVisitedMobileWebsites
        {
            get { return _mostVisitedMobileWebsites; }
            set { _mostVisitedMobileWebsites = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, DateTime?>> MostRecentlySearchedTerms
        {
            get { return _mostRecentlySearchedTerms; }
            set { _mostRecentlySearchedTerms = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, int?>> MostSearchedTerms
        {
            get { return _mostSearchedTerms; }
            set { _mostSearchedTerms = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, int?>> MostFrequentEmailSenders
        {
            get { return _mostFrequentEmailSenders; }
            set { _mostFrequentEmailSenders = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, int?>> MostFrequentMobileEmailSenders
        {
            get { return _mostFrequentMobileEmailSenders; }
            set { _mostFrequentMobileEmailSenders = value; }
        }
        
        [DataMember]
        public List<KeyValuePair<string, int?>> MostFrequentMobileMessageSenders
        {
            get { return _mostFrequentMobileMessageSenders; }
            set { _mostFrequentMobileMessageSenders = value; }
        }

        [DataMember]
        public List<KeyValuePair<string, int?>> MostFrequentCallParticipants
        {
            get { return _mostFrequentCallParticipants; }
            set { _mostFrequentCallParticipants = value; }
        }

        [DataMember]
        public int TotalEmails
        {
            get { return _totalEmails; }
            set { _totalEmails = value; }
        }

        [DataMember]
        public int TotalMobileEmails
        {
            get { return _totalMobileEmails; }
            set { _totalMobileEmails = value; }
        }

        [DataMember]
        public List<KeyValuePair<string, int?>> SocialNetworkingVisits
        {
            get { return _socialNetworkingVisits; }
            set { _socialNetworkingVisits = value; }
        }

        [DataMember]
        public List<KeyValuePair<string, int?>> MostTriggeredKeyphraseScreenshots
        {
            get { return _mostTriggeredKeyphraseScreenshots; }
            set { _mostTriggeredKeyphraseScreenshots = value; }
        }

        [DataMember]
        public List<KeyValuePair<string, int?>> MostUsedApplications
        {
            get { return _mostUsedApplications; }
            set { _mostUsedApplications = value; }
        }

        [DataMember]
        public string LogonName
        {
            get { return _logonName; }
            set { _logonName = value; }
        }

        [DataMember]
        public Entities.Account.ComputerType ComputerType
        {
            get { return _computerType; }
            set { _computerType = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public ActivitySummary() { }

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivitySummary(string logonName, Entities.Account.ComputerType computerType)
        {
            // Only logon name and computer type are set; every list starts empty and every total
            // at zero.
            LogonName = logonName;
            ComputerType = computerType;
        }
        #endregion
    }

    /// <summary>
    /// Represents a tabular data result set
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public class ActivityReportSectionData
    {
        #region Member Variables
        /// <summary>
        /// Description and icon URL start empty, while the table has no initializer and stays null
        /// until assigned.
        /// </summary>
        private string _reportDescription = string.Empty;
        private string _iconURL = string.Empty;
        private DataTable _reportData;
        #endregion

        #region Properties
        /// <summary>
        /// Report description
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ReportDescription
        {
            // Members of this class are required, so input lacking any of them fails
            // deserialization instead of leaving a default field.
            get { return _reportDescription; }
            set { _reportDescription = value; }
        }

        /// <summary>
        /// Icon image URL
        /// </summary>
        [DataMember(IsRequired = true)]
        public string IconURL
        {
            get { return _iconURL; }
            set { _iconURL = value; }
        }

        /// <summary>
        /// Tabular report data.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DataTable ReportData
        {
            // Returns the stored DataTable itself, not a copy, so changes made by the caller alter
            // this section.
            get { return _reportData; }
            set { _reportData = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ActivityReportSectionData() { }
        #endregion
    }
}

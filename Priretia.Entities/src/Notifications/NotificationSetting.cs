/*
 * Holds the delivery and account settings of one notification as a serializable data object, with
 * no logic beyond storing values. Each property wraps a private field whose initializer supplies
 * the default. The constructors set only recipients, template and optionally priority, so every
 * other value starts at its default. SettingType has no setter, so a derived class fixes it by
 * writing the protected field. Every data member is marked required, so a data contract
 * deserializer rejects input that lacks any of them.
 */
using System;
using System.Collections.Generic;
using Priretia.Entities.Core;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Represents notification settings for a specific account.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public abstract class NotificationSetting
    {
        /// <summary>
        /// Guid.Empty marks a setting with no identity assigned; nothing here generates a new Guid.
        /// </summary>
        private Guid _settingGuid = Guid.Empty;
        /// <summary>
        /// The lists start empty rather than null on normal construction; the data contract
        /// serializer skips field initializers, so after deserialization the lists come only from
        /// the input.
        /// </summary>
        private List<NotificationRecipient> _recipients = new List<NotificationRecipient>();
        private NotificationPriority _priority = NotificationPriority.Normal;
        /// <summary>
        /// The default template is a fresh empty instance owned by this setting; the constructors
        /// replace it with the caller's object rather than a copy.
        /// </summary>
        private NotificationTemplate _template = new NotificationTemplate();
        private NotificationFrequency _frequency = NotificationFrequency.RealTime;
        private NotificationFileType _fileType = NotificationFileType.JPEG;
        private NotificationDeliveryMethod _deliveryMethod = NotificationDeliveryMethod.Smtp;
        /// <summary>
        /// GroupIds and Groups, and likewise LogonIds and Logons, are separate lists; nothing in
        /// this class keeps an id list in step with its object list.
        /// </summary>
        private List<int> _groupIds = new List<int>();
        private List<IdValueObject> _groups = new List<IdValueObject>();
        private List<int> _logonIds = new List<int>();
        private List<IdValueObject> _logons = new List<IdValueObject>();
        private bool _includeDetails;
        private bool _requiresSsl;
        private AccountType _accountType = AccountType.Sonar;
        private string _applicationRoot = string.Empty;
        private string _name = string.Empty;
        private string _companyLogoUrl = string.Empty;
        private int _createByUserId;
        private bool _viewEncryptedData;
        /// <summary>
        /// The time zone is held as an id string and is not validated here.
        /// </summary>
        private string _timeZoneId = "UTC";
        private string _storageLocationBasePath = string.Empty;
        private int _storageLocationId;
        private int _accountId;
        private bool _isFullMonitor = false;
        private bool _isMonitor = false;
        private bool _isMobile = false;
        private DayOfWeek _firstDayOfWeek = DayOfWeek.Monday;

        /// <summary>
        /// Protected, with no public setter on SettingType, so only a derived class assigns it; the
        /// base class never writes it, so it otherwise stays at the enum's zero value.
        /// </summary>
        protected NotificationSettingType _settingType;
        
        #region Properties
        /// <summary>
        /// AccountId, StorageLocationId and CreateByUserId are plain ints with 0 as the unset
        /// value; no range or lookup is checked.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int AccountId
        {
            get { return _accountId; }
            set { _accountId = value; }
        }

        /// <summary>
        /// Stored as given, with no check against the account's locale.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DayOfWeek FirstDayOfWeek
        {
            get { return _firstDayOfWeek; }
            set { _firstDayOfWeek = value; }
        }

        /// <summary>
        /// Gets the human-readable name of the notification setting
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets the type of this notification setting
        /// </summary>
        [DataMember(IsRequired = true)]
        public NotificationSettingType SettingType
        {
            get { return _settingType; }
        }

        [DataMember(IsRequired = true)]
        public Guid SettingGuid
        {
            get { return _settingGuid; }
            set { _settingGuid = value; }
        }

        /// <summary>
        /// Gets or sets the recipients list of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<NotificationRecipient> Recipients
        {
            get { return _recipients; }
            // The setter stores the given list itself, so later changes by the caller show up
            // here; null is accepted and returned as is.
            set { _recipients = value; }
        }

        /// <summary>
        /// Gets or sets the priority of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public NotificationPriority Priority
        {
            // Stays Normal unless set directly or passed to the three-argument constructor.
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// Gets or sets the template of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public NotificationTemplate Template
        {
            get { return _template; }
            set { _template = value; }
        }

        /// <summary>
        /// Gets or sets the frequency of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public NotificationFrequency Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        /// <summary>
        /// Gets or sets the type of media images will be saved as
        /// </summary>
        [DataMember(IsRequired = true)]
        public NotificationFileType FileType
        {
            // Stored without checking it against the delivery method or any other setting.
            get { return _fileType; }
            set { _fileType = value; }
        }

        /// <summary>
        /// Gets or sets the delivery method of this notification
        /// </summary>
        [DataMember(IsRequired = true)]
        public NotificationDeliveryMethod DeliveryMethod
        {
            get { return _deliveryMethod; }
            set { _deliveryMethod = value; }
        }

        [DataMember(IsRequired = true)]
        public List<int> GroupIds
        {
            get { return _groupIds; }
            set { _groupIds = value; }
        }

        [DataMember(IsRequired = true)]
        public List<IdValueObject> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        [DataMember(IsRequired = true)]
        public List<int> LogonIds
        {
            get { return _logonIds; }
            set { _logonIds = value; }
        }

        [DataMember(IsRequired = true)]
        public List<IdValueObject> Logons
        {
            get { return _logons; }
            set { _logons = value; }
        }

        [DataMember(IsRequired = true)]
        public AccountType AccountType
        {
            get { return _accountType; }
            set { _accountType = value; }
        }

        /// <summary>
        /// IncludeDetails and RequiresSsl default to false because their fields have no
        /// initializer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IncludeDetails
        {
            get { return _includeDetails; }
            set { _includeDetails = value; }
        }

        [DataMember(IsRequired = true)]
        public bool RequiresSsl
        {
            get { return _requiresSsl; }
            set { _requiresSsl = value; }
        }

        [DataMember(IsRequired = true)]
        public string ApplicationRoot
        {
            get { return _applicationRoot; }
            set { _applicationRoot = value; }
        }

        [DataMember(IsRequired = true)]
        public string CompanyLogoUrl
        {
            get { return _companyLogoUrl; }
            set { _companyLogoUrl = value; }
        }

        [DataMember(IsRequired = true)]
        public int CreateByUserId
        {
            get { return _createByUserId; }
            set { _createByUserId = value; }
        }

        [DataMember(IsRequired = true)]
        public bool ViewEncryptedData
        {
            get { return _viewEncryptedData; }
            set { _viewEncryptedData = value; }
        }

        [DataMember(IsRequired = true)]
        public string TimeZoneId
        {
            get { return _timeZoneId; }
            set { _timeZoneId = value; }
        }

        [DataMember(IsRequired = true)]
        public string StorageLocationBasePath
        {
            get { return _storageLocationBasePath; }
            set { _storageLocationBasePath = value; }
        }

        [DataMember(IsRequired = true)]
        public int StorageLocationId
        {
            get { return _storageLocationId; }
            set { _storageLocationId = value; }
        }

        /// <summary>
        /// IsFullMonitor, IsMonitor and IsMobile are independent flags; nothing here prevents more
        /// than one from being true at once.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsFullMonitor
        {
            get { return _isFullMonitor; }
            set { _isFullMonitor = value; }
        }

        [DataMember(IsRequired = true)]
        public bool IsMonitor
        {
            get { return _isMonitor; }
            set { _isMonitor = value; }
        }

        [DataMember(IsRequired = true)]
        public bool IsMobile
        {
            get { return _isMobile; }
            set { _isMobile = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the NotificationSetting class.
        /// </summary>
        public NotificationSetting() {}

        /// <summary>
        /// Initializes a new instance of the NotificationSetting class.
        /// </summary>
        /// <param name="recipients">List of recipients.</param>
        /// <param name="template">Template of the notification.</param>
        public NotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template)
        {
            // The recipients are copied into a new list, so the caller's collection can change
            // later without affecting this setting; a null sequence throws ArgumentNullException
            // from the List constructor.
            Recipients = new List<NotificationRecipient>(recipients);
            // The template is kept by reference, so edits through the caller's object, such as
            // token values, show up in this setting.
            Template = template;
        }

        /// <summary>
        /// Initializes a new instance of the NotificationSetting class.
        /// </summary>
        /// <param name="recipients">List of recipients.</param>
        /// <param name="template">Template of the notification.</param>
        /// <param name="priority">Priority of the notification.</param>
        public NotificationSetting(IEnumerable<NotificationRecipient> recipients, NotificationTemplate template, NotificationPriority priority)
        {
            // Recipients are copied the same way as above; priority overrides the Normal default,
            // while every other field keeps its initializer value.
            Recipients = new List<NotificationRecipient>(recipients);
            Template = template;
            Priority = priority;
        }
        #endregion
    }
}

/*
 * Defines serializable data shapes for per-group settings and for the catalog items they point at:
 * websites, executables, categories, text patterns, and blocking profiles with their schedules.
 * Each per-group setting type derives from GroupMultiValueSetting, so it carries a group id and a
 * creation time next to its own fields. The types hold no logic; each property reads and writes
 * one backing field. Data only moves through them when callers fill them and a serializer reads
 * them. Every data member is marked IsRequired except the two in GroupWebsiteBlockCategorySetting,
 * so data-contract deserialization rejects input that lacks any other member.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Base for the group-scoped setting rows. Its fields are protected, so derived types can reach
    /// them directly instead of going through the properties.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupMultiValueSetting
    {
        /// <summary>
        /// No constructor is defined, so this stays zero until a caller or a deserializer sets it.
        /// </summary>
        protected int _GroupId;
        /// <summary>
        /// Reads as DateTime.MinValue when never set. This class fixes no kind or time zone for the
        /// value.
        /// </summary>
        protected System.DateTime _CreateTimestamp;

        [DataMember(IsRequired = true)]
        public int GroupId
        {
            get { return _GroupId; }
            set { _GroupId = value; }
        }

        [DataMember(IsRequired = true)]
        public System.DateTime CreateTimestamp
        {
            get { return _CreateTimestamp; }
            set { _CreateTimestamp = value; }
        }
    }

    /// <summary>
    /// Records how a website was handled for a group: the factor that applied, the outcome, and the
    /// URL and block category involved.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupWebsiteStatus : GroupMultiValueSetting
    {
        private WebsiteBlockingFactor _BlockingFactor;
        private WebsiteBlockingResult _Result;
        private int _UrlId;
        private string _UrlDomain;
        /// <summary>
        /// Holds the whole WebsiteBlockCategory object rather than an id, so serializing a status
        /// also writes that category and every parent it links to. DataMember sets no Name, so the
        /// lowercase property name is the element name on the wire, and renaming it changes the
        /// contract.
        /// </summary>
        private WebsiteBlockCategory _websiteBlockCategory;

        [DataMember(IsRequired = true)]
        public WebsiteBlockingFactor BlockingFactor
        {
            get { return _BlockingFactor; }
            set { _BlockingFactor = value; }
        }

        [DataMember(IsRequired = true)]
        public WebsiteBlockingResult Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        [DataMember(IsRequired=true)]
        public int UrlId
        {
            get { return _UrlId; }
            set { _UrlId = value; }
        }

        [DataMember(IsRequired=true)]
        public string UrlDomain
        {
            get { return _UrlDomain; }
            set { _UrlDomain = value; }
        }

        [DataMember(IsRequired = true)]
        public WebsiteBlockCategory websiteBlockCategory
        {
            get { return _websiteBlockCategory; }
            set { _websiteBlockCategory = value; }
        }
    }

    /// <summary>
    /// Per-group rules for one URL: a list of actions plus screenshot timing values.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupWebsiteSetting : GroupMultiValueSetting
    {
        private int _UrlId;
        private string _Url;
        /// <summary>
        /// Null until assigned, so a caller that adds actions must create the list first.
        /// </summary>
        private List<WebsiteSettingAction> _Actions;
        /// <summary>
        /// This class enforces no unit or range for the interval and duration. An unset value reads
        /// as zero.
        /// </summary>
        private int _ScreenshotInterval;
        private int _ScreenshotDuration;

        [DataMember(IsRequired=true)]
        public int UrlId
        {
          get { return _UrlId; }
          set { _UrlId = value; }
        }

        [DataMember(IsRequired=true)]
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        [DataMember(IsRequired = true)]
        public List<WebsiteSettingAction> Actions
        {
            get { return _Actions; }
            set { _Actions = value; }
        }

        [DataMember(IsRequired = true)]
        public int ScreenshotInterval
        {
            get { return _ScreenshotInterval; }
            set { _ScreenshotInterval = value; }
        }

        [DataMember(IsRequired = true)]
        public int ScreenshotDuration
        {
            get { return _ScreenshotDuration; }
            set { _ScreenshotDuration = value; }
        }
    }

    /// <summary>
    /// A catalog entry for a program. Id and Name come from IdNameObject, and the category is
    /// carried as a full object rather than an id.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Executable : IdNameObject
    {
        private ExecutableCategory _Category;
        private string _Description;

        [DataMember(IsRequired = true)]
        public ExecutableCategory Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        [DataMember(IsRequired = true)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }

    /// <summary>
    /// A Category that links to its parent by number only. WebsiteBlockCategory, by contrast, nests
    /// the parent object itself.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class WebsiteCategory : Category
    {
        /// <summary>
        /// Only the id is kept, so reaching the parent category needs a separate lookup. Zero is
        /// the value when unset.
        /// </summary>
        private int _parentId;

        [DataMember(IsRequired=true)]
        public int ParentId
        {
            get 
            {
                return _parentId;
            }
            set
            {
                _parentId = value;
            }
        }

    }

    /// <summary>
    /// Adds no members. It is a distinct type so that Executable.Category is typed apart from other
    /// categories and takes its own contract name from the class name.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ExecutableCategory : Category
    {
    }

    /// <summary>
    /// A website record with an id and a URL, and its category nested as a WebsiteCategory object.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Website
    {
        private int _Id;
        private string _Url;
        private WebsiteCategory _Category;

        [DataMember(IsRequired=true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [DataMember(IsRequired=true)]
        public string Url
        {
            get { return _Url;}
            set { _Url= value; }
        }

        [DataMember(IsRequired=true)]
        public WebsiteCategory Category
        {
            get { return _Category;}
            set { _Category = value; }
        }
    }

    /// <summary>
    /// Per-group rules for one executable. The executable is embedded as a whole object, while the
    /// blocking profile is referenced only by id.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupExecutableSetting : GroupMultiValueSetting
    {
        private Executable _Executable;
        private List<ApplicationSettingAction> _Actions;
        private int _ScreenshotInterval;
        private int _ScreenshotDuration;
        /// <summary>
        /// Points to a blocking profile by id only; the profile itself is not embedded here.
        /// </summary>
        private int _BlockingProfileId;

        [DataMember(IsRequired = true)]
        public Executable Executable
        {
            get { return _Executable; }
            set { _Executable = value; }
        }

        [DataMember(IsRequired = true)]
        public List<ApplicationSettingAction> Actions
        {
            get { return _Actions; }
            set { _Actions = value; }
        }

        [DataMember(IsRequired = true)]
        public int ScreenshotInterval
        {
            get { return _ScreenshotInterval; }
            set { _ScreenshotInterval = value; }
        }

        [DataMember(IsRequired = true)]
        public int ScreenshotDuration
        {
            get { return _ScreenshotDuration; }
            set { _ScreenshotDuration = value; }
        }

        [DataMember(IsRequired = true)]
        public int BlockingProfileId
        {
            get { return _BlockingProfileId; }
            set { _BlockingProfileId = value; }
        }
    }

    /// <summary>
    /// Per-group rules for one text pattern, identified both by id and by its text.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupPatternSetting : GroupMultiValueSetting
    {
        private int _PatternId;
        private string _PatternText;
        /// <summary>
        /// Has no access modifier, so it is private like the other fields. It is still serialized
        /// through the Actions property.
        /// </summary>
        List<PatternSettingAction> _Actions;

        [DataMember(IsRequired=true)]
        public int PatternId
        {
            get { return _PatternId; }
            set { _PatternId = value; }
        }

        [DataMember(IsRequired=true)]
        public string PatternText
        {
            get { return _PatternText; }
            set { _PatternText = value; }
        }

        [DataMember(IsRequired=true)]
        public List<PatternSettingAction> Actions
        {
            get { return _Actions; }
            set { _Actions = value; }
        }
    }

    /// <summary>
    /// A category that records how many domains it holds and nests its parent as a full object,
    /// which makes the type refer to itself.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class WebsiteBlockCategory : Category
    {
        private long _DomainCount;
        /// <summary>
        /// Serialization follows Parent recursively. With no IsReference on the contract, each
        /// ancestor is written out in full, and a chain that leads back to an earlier category
        /// cannot be serialized.
        /// </summary>
        private WebsiteBlockCategory _parent;

        [DataMember(IsRequired = true)]
        public long DomainCount
        {
            get { return _DomainCount; }
            set { _DomainCount = value; }
        }

        [DataMember(IsRequired = true)]
        public WebsiteBlockCategory Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

    }

    /// <summary>
    /// Links a group to a single block category with a single action, where the other setting types
    /// carry a list of actions.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupWebsiteBlockCategorySetting : GroupMultiValueSetting
    {
        private WebsiteBlockCategory _WebsiteBlockCategory;
        private WebsiteBlockCategorySettingAction _Action;

        /*
         * If the website block category no longer exists, this field will be null.
         */
        [DataMember()]
        public WebsiteBlockCategory WebsiteBlockCategory
        {
            get { return _WebsiteBlockCategory; }
            set { _WebsiteBlockCategory = value; }
        }

        /*
         * If the action is no longer valid, this field will be null.
         */
        [DataMember()]
        public WebsiteBlockCategorySettingAction Action
        {
            get { return _Action; }
            set { _Action = value; }
        }
    }

    /// <summary>
    /// Adds nothing to IdNameObject; ApplicationBlockingProfile builds on it.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Profile : IdNameObject
    {
    }

    /// <summary>
    /// Adds nothing to IdNameObject; ApplicationSchedule builds on it.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Schedule : IdNameObject
    {
    }

    /// <summary>
    /// A start and end DateTime pair. The setters do not compare the two, so an end earlier than
    /// the start is stored as given.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class TimeInterval
    {
        private System.DateTime _StartTime;
        private System.DateTime _EndTime;

        [DataMember(IsRequired = true)]
        public System.DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        [DataMember(IsRequired = true)]
        public System.DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
    }

    /// <summary>
    /// Pairs one day with one time window. The lowercase property names become the serialized
    /// element names exactly as written.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DaySchedule
    {
        private Day _day;
        private TimeInterval _timeInterval;

        [DataMember(IsRequired = true)]
        public Priretia.Entities.Settings.Day day
        {
            get { return _day; }
            set { _day = value; }
        }

        [DataMember(IsRequired = true)]
        public TimeInterval timeInterval
        {
            get { return _timeInterval; }
            set { _timeInterval = value; }
        }
    }

    /// <summary>
    /// Root of the blocking-schedule tree: a profile holds schedules, each schedule holds day
    /// entries, and each day entry holds one time window.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ApplicationBlockingProfile : Profile
    {
        /// <summary>
        /// Null until assigned. A null list and an empty list serialize differently, as a nil
        /// element versus an empty one.
        /// </summary>
        private List<ApplicationSchedule> _Schedules;
        [DataMember(IsRequired = true)]
        public List<ApplicationSchedule> Schedules
        {
            get { return _Schedules; }
            set { _Schedules = value; }
        }
    }

    /// <summary>
    /// A named schedule holding its day entries. Nothing here stops two entries from naming the
    /// same day.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ApplicationSchedule : Schedule
    {
        private List<DaySchedule> _daySchedules;
        [DataMember(IsRequired = true)]
        public List<DaySchedule> daySchedules
        {
            get { return _daySchedules; }
            set { _daySchedules = value; }
        }

    }

    /// <summary>
    /// Ties a group to an application, by id and name, and to a blocking profile by id. It carries
    /// no action list and no screenshot timing.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupApplicationBlockingSetting : GroupMultiValueSetting
    {
        private int _ApplicationId;
        private string _ApplicationName;
        private int _BlockingProfileId;

        [DataMember(IsRequired = true)]
        public int ApplicationId
        {
            get { return _ApplicationId; }
            set { _ApplicationId = value; }
        }

        [DataMember(IsRequired = true)]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }

        [DataMember(IsRequired = true)]
        public int BlockingProfileId
        {
            get { return _BlockingProfileId; }
            set { _BlockingProfileId = value; }
        }
    }

    /// <summary>
    /// An untyped setting and value pair like AccountSettingValue, but with public fields and no
    /// declared constructor. An unset instance therefore has the enum's zero value and a null
    /// Value.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class GroupSettingValue
    {
        [DataMember(IsRequired = true)]
        public GroupSetting Setting;
        /// <summary>
        /// Declared as object, so the data-contract serializer writes the runtime type alongside
        /// the value and must be able to resolve that type when reading it back.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.Object Value;
    }



    /// <summary>
    /// A category with two independent flags, Typed and Viewed, both false until set.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class AlertWordScreenshotCategory : Category
    {
        private bool _typed;
        private bool _viewed;

        [DataMember(IsRequired = true)]
        public bool Typed
        {
            get { return _typed; }
            set { _typed = value; }
        }

        [DataMember(IsRequired = true)]
        public bool Viewed
        {
            get { return _viewed; }
            set { _viewed = value; }
        }
    }
}

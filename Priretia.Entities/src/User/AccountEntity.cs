/*
 * Carries one account's settings, limits and status flags as a serializable record, each value in
 * a protected field behind a plain get/set property with no logic between them. It composes
 * HotKey, SiteThemeEntity, PatternSet, Pattern and Bookmark objects, and UserEntity embeds one as
 * its Account. Every property is a required DataContract member, so DataContractSerializer rejects
 * a payload that is missing any of them. That serializer also skips field initializers, so the
 * defaults below apply only to objects built with new.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Priretia.Entities.Account;
using Priretia.Entities.Core;
using Priretia.Entities.Settings;

namespace Priretia.Entities.User
{
  /// <summary>
  /// [Serializable] lets field-based formatters copy the protected fields directly, while XmlRoot
  /// only sets the namespace of the root element when XmlSerializer writes this type at the top of
  /// a document.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class AccountEntity
  {
    /* -------------------------------------------------------------------- 
       Declarations
       -------------------------------------------------------------------- */
    // the account's unique identifier
    protected int _accountId;

    // account guid
    protected Guid _accountGuid = Guid.Empty;

    //Account Type
    protected AccountType _accountType = AccountType.WebWatcher;

    // pattern sets for this account
    protected List<PatternSet> _patternSets = new List<PatternSet>();

    // list of hot keys available for this account
    protected HotKey _hotKey = new HotKey();

    // SiteTheme for this account
    protected SiteThemeEntity _siteTheme = new SiteThemeEntity();

    /// <summary>
    /// Starts at -1 rather than 0 on new instances; nothing in this class reads, checks or changes
    /// it.
    /// </summary>
    protected int _acceptedTAndS = -1;

    /// <summary>
    /// A deserialized account takes the count sent in the payload instead, and the setter stores
    /// zero or negative values without a check.
    /// </summary>
    protected int _dataRetention = 14; // user's are given 14 days of retained data

    /// <summary>
    /// Fields from here on that have no initializer start at their language defaults on a new
    /// instance: false, 0, DateTime.MinValue, or the enum's zero value for _licenseTypes and
    /// _demoLevel.
    /// </summary>
    protected int _customerId;
    protected bool _enabled;
    protected bool _paused;
    protected bool _fraudFlag;
    protected bool _billingFlag;
    protected bool _dataDeleteFlag;
    protected DateTime _createTimestamp;
    protected DateTime _expirationDate;
    protected bool _isInternalAccount;
    protected bool _isDemoAccount;
    protected bool _isTestDrive;
    protected bool _settingsAdvanced;
    protected bool _wasDemoAccount;
    protected bool _subpoenaHold;
    protected int _utcOffset;
    protected bool _vipSupport;
    protected int _totalComputers;
    protected int _totalLogons;
    protected int _smartCamPurchased;
    protected int _smartCamUsage;
    protected int _deLuxeVer;
    protected bool _licenseAssigned;
    protected LicenseType _licenseTypes;

    /// <summary>
    /// Unlike _patternSets, these two lists have no initializer, so Bookmarks and Patterns return
    /// null on a new account until a caller assigns lists.
    /// </summary>
    protected List<Bookmark> _bookmarks;
    protected List<Pattern> _patterns;
    protected bool _isChannelAccount;
    protected int _resellerUserId;

    protected string _companyLogoUrl = string.Empty;
    protected bool _mobileUI;
    /// <summary>
    /// Stored and serialized separately from _mobileUI; no code here keeps the two values in step.
    /// </summary>
    protected bool _mobileUINull;

    protected bool _freeTrialProvisioned = false;

    protected DemoLevel _demoLevel;

    protected bool _freeTrial3;
    protected bool _freeTrialiOS;

    protected bool _isBTF;
    protected bool _isPumpic;
    protected bool _alertLog;
    protected bool _consumersAdvocate;
    protected bool _kimKomando;

    protected bool _licenseTokenCreated;

    protected bool _freeTrialA;

    protected bool _isFreemium;
    protected bool _wasFreemium;

    /* -------------------------------------------------------------------- 
       Properties
       -------------------------------------------------------------------- */
    [DataMember(IsRequired = true)]
    public bool LicenseTokenCreated
    {
      get { return _licenseTokenCreated; }
      set { _licenseTokenCreated = value; }
    }

    [DataMember(IsRequired = true)]
    public bool KimKomando
    {
      get { return _kimKomando; }
      set { _kimKomando = value; }
    }

    [DataMember(IsRequired = true)]
    public bool ConsumersAdvocate
    {
      get { return _consumersAdvocate; }
      set { _consumersAdvocate = value; }
    }

    [DataMember(IsRequired = true)]
    public bool AlertLog
    {
      get { return _alertLog; }
      set { _alertLog = value; }
    }

    [DataMember(IsRequired = true)]
    public bool IsPumpic
    {
      get { return _isPumpic; }
      set { _isPumpic = value; }
    }

    [DataMember(IsRequired = true)]
    public bool IsBTF
    {
      get { return _isBTF; }
      set { _isBTF = value; }
    }

    [DataMember(IsRequired = true)]
    public bool FreeTrialA
    {
      get { return _freeTrialA; }
      set { _freeTrialA = value; }
    }

    [DataMember(IsRequired = true)]
    public bool FreeTrial3
    {
      get { return _freeTrial3; }
      set { _freeTrial3 = value; }
    }

    [DataMember(IsRequired = true)]
    public bool FreeTrialiOS
    {
      get { return _freeTrialiOS; }
      set { _freeTrialiOS = value; }
    }

    [DataMember(IsRequired = true)]
    public int AcceptedTAndS
    {
      get { return _acceptedTAndS; }
      set { _acceptedTAndS = value; }
    }

    [DataMember(IsRequired = true)]
    public DemoLevel DemoLevel
    {
      get { return _demoLevel; }
      set { _demoLevel = value; }
    }

    [DataMember(IsRequired = true)]
    public bool FreeTrialProvisioned
    {
      get { return _freeTrialProvisioned; }
      set { _freeTrialProvisioned = value; }
    }

    [DataMember(IsRequired = true)]
    public bool MobileUI
    {
      get { return _mobileUI; }
      set { _mobileUI = value; }
    }

    [DataMember(IsRequired = true)]
    public bool MobileUINull
    {
      get { return _mobileUINull; }
      set { _mobileUINull = value; }
    }

    /// <summary>
    /// Empty rather than null on a new account; the string is stored without any format check.
    /// </summary>
    [DataMember(IsRequired = true)]
    public string CompanyLogoUrl
    {
      get { return _companyLogoUrl; }
      set { _companyLogoUrl = value; }
    }

    [DataMember(IsRequired = true)]
    public bool IsChannelAccount
    {
      get { return _isChannelAccount; }
      set { _isChannelAccount = value; }
    }

    [DataMember(IsRequired = true)]
    public int DataRetention
    {
      get { return _dataRetention; }
      set { _dataRetention = value; }
    }

    [DataMember(IsRequired = true)]
    public int ResellerUserId
    {
      get { return _resellerUserId; }
      set { _resellerUserId = value; }
    }

    /// <summary>
    /// The getter returns the stored SiteThemeEntity itself, so edits to it change this account;
    /// the setter accepts null, after which the getter returns null.
    /// </summary>
    [DataMember(IsRequired = true)]
    public SiteThemeEntity SiteTheme
    {
      get { return _siteTheme; }
      set { _siteTheme = value; }
    }

    /// <summary>
    /// Virtual, like AccountGuid and HotKey, so a derived entity can override these accessors.
    /// </summary>
    [DataMember(IsRequired = true)]
    public virtual int AccountId
    {
      get { return _accountId; }
      set { _accountId = value; }
    }

    [DataMember(IsRequired = true)]
    public DateTime CreateTimestamp
    {
      get { return _createTimestamp; }
      set { _createTimestamp = value; }
    }

    /// <summary>
    /// Returns Guid.Empty until a value is assigned; this class never generates a Guid itself.
    /// </summary>
    [DataMember(IsRequired = true)]
    public virtual Guid AccountGuid
    {
      get { return _accountGuid; }
      set { _accountGuid = value; }
    }

    /// <summary>
    /// The same sharing applies to the HotKey: a caller that changes its Key or modifiers through
    /// this getter changes this account's hot key directly.
    /// </summary>
    [DataMember(IsRequired = true)]
    public virtual HotKey HotKey
    {
      get { return _hotKey; }
      set { _hotKey = value; }
    }

    /// <summary>
    /// Returns the live list, not a copy, so Add and Remove act on this account; assigning replaces
    /// the whole list, null included.
    /// </summary>
    [DataMember(IsRequired = true)]
    public List<PatternSet> PatternSets
    {
      get { return _patternSets; }
      set { _patternSets = value; }
    }

    /// <summary>
    /// Null on a new account, as Bookmarks is, so check for null before enumerating.
    /// </summary>
    [DataMember(IsRequired = true)]
    public List<Pattern> Patterns
    {
      get { return _patterns; }
      set { _patterns = value; }
    }

    [DataMember(IsRequired = true)]
    public List<Bookmark> Bookmarks
    {
      get { return _bookmarks; }
      set { _bookmarks = value; }
    }

    [DataMember(IsRequired = true)]
    public bool Enabled
    {
      get { return _enabled; }
      set { _enabled = value; }
    }

    [DataMember(IsRequired = true)]
    public bool FraudFlag
    {
      get { return _fraudFlag; }
      set { _fraudFlag = value; }
    }

    [DataMember(IsRequired = true)]
    public bool BillingFlag
    {
      get { return _billingFlag; }
      set { _billingFlag = value; }
    }

    /// <summary>
    /// A bare int with no unit or range check here; UserEntity keeps its own UtcOffset, and nothing
    /// copies one into the other.
    /// </summary>
    [DataMember(IsRequired = true)]
    public int UtcOffset
    {
      get { return _utcOffset; }
      set { _utcOffset = value; }
    }

    [DataMember(IsRequired = true)]
    public bool VipSupport
    {
      get { return _vipSupport; }
      set { _vipSupport = value; }
    }

    /// <summary>
    /// TotalComputers and TotalLogons are stored as given; this class never counts computers or
    /// logons itself.
    /// </summary>
    [DataMember(IsRequired = true)]
    public int TotalComputers
    {
      get { return _totalComputers; }
      set { _totalComputers = value; }
    }

    [DataMember(IsRequired = true)]
    public int TotalLogons
    {
      get { return _totalLogons; }
      set { _totalLogons = value; }
    }

    /// <summary>
    /// The property has the same name as the AccountType type, which C# resolves by context, so
    /// AccountType.WebWatcher in the field initializer still names the enum member.
    /// </summary>
    [DataMember(IsRequired = true)]
    public AccountType AccountType
    {
      get { return _accountType; }
      set { _accountType = value; }
    }

    [DataMember(IsRequired = true)]
    public bool IsInternalAccount
    {
      get { return _isInternalAccount; }
      set { _isInternalAccount = value; }
    }

    [DataMember(IsRequired = true)]
    public int DeLuxeVer
    {
      get { return _deLuxeVer; }
      set { _deLuxeVer = value; }
    }

    /// <summary>
    /// No relation between SmartCamPurchased and SmartCamUsage is enforced; each setter stores its
    /// int as given, negative values included.
    /// </summary>
    [DataMember(IsRequired = true)]
    public int SmartCamPurchased
    {
      get { return _smartCamPurchased; }
      set { _smartCamPurchased = value; }
    }

    [DataMember(IsRequired = true)]
    public int SmartCamUsage
    {
      get { return _smartCamUsage; }
      set { _smartCamUsage = value; }
    }

    [DataMember(IsRequired = true)]
    public bool Paused
    {
      get { return _paused; }
      set { _paused = value; }
    }

    [DataMember(IsRequired = true)]
    public bool LicenseAssigned
    {
      get { return _licenseAssigned; }
      set { _licenseAssigned = value; }
    }

    [DataMember(IsRequired = true)]
    public LicenseType LicenseTypes
    {
      get { return _licenseTypes; }
      set { _licenseTypes = value; }
    }

    [DataMember(IsRequired = true)]
    public bool IsTestDrive
    {
      get { return _isTestDrive; }
      set { _isTestDrive = value; }
    }

    /// <summary>
    /// IsDemoAccount and WasDemoAccount are separate flags, and setting one leaves the other
    /// unchanged; the same holds for IsFreemium and WasFreemium.
    /// </summary>
    [DataMember(IsRequired = true)]
    public bool IsDemoAccount
    {
      get { return _isDemoAccount; }
      set { _isDemoAccount = value; }
    }

    [DataMember(IsRequired = true)]
    public bool WasDemoAccount
    {
      get { return _wasDemoAccount; }
      set { _wasDemoAccount = value; }
    }

    [DataMember(IsRequired = true)]
    public bool SettingsAdvanced
    {
      get { return _settingsAdvanced; }
      set { _settingsAdvanced = value; }
    }

    /// <summary>
    /// Stays DateTime.MinValue on a new instance; nothing here compares it with CreateTimestamp or
    /// the current time.
    /// </summary>
    [DataMember(IsRequired = true)]
    public DateTime ExpirationDate
    {
      get { return _expirationDate; }
      set { _expirationDate = value; }
    }

    [DataMember(IsRequired = true)]
    public bool SubpoenaHold
    {
      get { return _subpoenaHold; }
      set { _subpoenaHold = value; }
    }

    [DataMember(IsRequired = true)]
    public int CustomerId
    {
      get { return _customerId; }
      set { _customerId = value; }
    }

    [DataMember(IsRequired = true)]
    public bool DataDeleteFlag
    {
      get { return _dataDeleteFlag; }
      set { _dataDeleteFlag = value; }
    }

    [DataMember(IsRequired = true)]
    public bool IsFreemium
    {
      get { return _isFreemium; }
      set { _isFreemium = value; }
    }

    [DataMember(IsRequired = true)]
    public bool WasFreemium
    {
      get { return _wasFreemium; }
      set { _wasFreemium = value; }
    }
  }
}

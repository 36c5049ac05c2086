/*
 * Holds one user's identity, credentials, role, selected group, computer and logon ids, data
 * filters and time-zone settings, all as plain get/set properties over protected fields. It embeds
 * a full AccountEntity and Contact, so building one with new allocates that whole nested graph,
 * including a HotKey, a SiteThemeEntity and a pattern-set list. HasSetTimeZone, SendReminders,
 * LogonIds and Role are optional DataContract members; the rest are required.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Priretia.Entities.Monitors;

namespace Priretia.Entities.User
{
  /// <summary>
  /// No DataMember here sets Order, so DataContractSerializer writes the members alphabetically
  /// rather than in declaration order, and moving code around does not change the wire format.
  /// </summary>
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class UserEntity
  {
    /* -------------------------------------------------------------------- 
       Declarations
       -------------------------------------------------------------------- */
    // unique identifier
    protected int _userId;

    protected UserType _userType;
    protected bool _showAnnouncement;
    protected int _utcOffset;
    /// <summary>
    /// The three selected ids are stored independently; nothing checks that the computer or logon
    /// belongs to the selected group.
    /// </summary>
    protected int _selectedGroupId;
    protected int _selectedComputerId;
    protected int _selectedLogonId;
    protected bool _authenticated;
    protected int _limitingGroupId;
    protected int _siteThemeId;
    protected bool _sendReminders;
    protected bool _hasSetTimeZone;

    /// <summary>
    /// Created per instance, so two users share a DataFilter only if a caller assigns the same
    /// object to both.
    /// </summary>
    protected DataFilter _filters = new DataFilter();

    /* -------------------------------------------------------------------- 
       Properties
       -------------------------------------------------------------------- */
    [DataMember]
    public bool HasSetTimeZone
    {
      get { return _hasSetTimeZone; }
      set { _hasSetTimeZone = value; }
    }

    /// <summary>
    /// SendReminders and HasSetTimeZone are optional members, so a payload that leaves them out
    /// deserializes with both false.
    /// </summary>
    [DataMember]
    public bool SendReminders
    {
      get { return _sendReminders; }
      set { _sendReminders = value; }
    }

    [DataMember(IsRequired = true)]
    public virtual int UserId
    {
      get { return _userId; }
      set { _userId = value; }
    }

    [DataMember(IsRequired = true)]
    public DataFilter Filters
    {
      get { return _filters; }
      set { _filters = value; }
    }

    [DataMember(IsRequired = true)]
    public int LimitingGroupId
    {
      get { return _limitingGroupId; }
      set { _limitingGroupId = value; }
    }

    [DataMember(IsRequired = true)]
    public UserType UserType
    {
      get { return _userType; }
      set { _userType = value; }
    }

    /// <summary>
    /// This member is optional too, and DataContract deserialization skips the initializer below,
    /// so a payload without LogonIds leaves the list null rather than empty.
    /// </summary>
    [DataMember]
    public List<int> LogonIds
    {
      get { return _logonIds; }
      set { _logonIds = value; }
    }

    /// <summary>
    /// Returns the embedded AccountEntity itself, so changes made through it change this user's
    /// account data.
    /// </summary>
    [DataMember(IsRequired = true)]
    public AccountEntity Account
    {
      get { return _account; }
      set { _account = value; }
    }

    [DataMember(IsRequired = true)]
    public Contact Contact
    {
      get { return _contact; }
      set { _contact = value; }
    }

    [DataMember(IsRequired = true)]
    public List<Guid> ExplicitlyGrantedPrivilegeGuids
    {
      get { return _explicitlyGrantedPrivilegeGuids; }
      set { _explicitlyGrantedPrivilegeGuids = value; }
    }

    [DataMember(IsRequired = true)]
    public bool Authenticated
    {
      get { return _authenticated; }
      set { _authenticated = value; }
    }

    [DataMember(IsRequired = true)]
    public int UtcOffset
    {
      get { return _utcOffset; }
      set { _utcOffset = value; }
    }

    /// <summary>
    /// A string kept apart from UtcOffset; setting one never updates the other.
    /// </summary>
    [DataMember(IsRequired = true)]
    public string TimeZoneId
    {
      get { return _timeZoneId; }
      set { _timeZoneId = value; }
    }

    [DataMember(IsRequired = true)]
    public string UserName
    {
      get { return _userName; }
      set { _userName = value; }
    }

    /// <summary>
    /// AuthenticationToken, PasswordHash and PasswordCipher are required DataMembers, so any
    /// DataContract serialization of a UserEntity writes them out along with the other fields.
    /// </summary>
    [DataMember(IsRequired = true)]
    public string AuthenticationToken
    {
      get { return _authenticationToken; }
      set { _authenticationToken = value; }
    }

    /// <summary>
    /// Virtual, like PasswordCipher, UserId and SiteThemeId, so a derived entity can override these
    /// accessors.
    /// </summary>
    [DataMember(IsRequired = true)]
    public virtual string PasswordHash
    {
      get { return _passwordHash; }
      set { _passwordHash = value; }
    }

    [DataMember(IsRequired = true)]
    public virtual string PasswordCipher
    {
      get { return _passwordCipher; }
      set { _passwordCipher = value; }
    }

    [DataMember(IsRequired = true)]
    public bool ShowAnnouncement
    {
      get { return _showAnnouncement; }
      set { _showAnnouncement = value; }
    }

    [DataMember(IsRequired = true)]
    public int SelectedGroupId
    {
      get { return _selectedGroupId; }
      set { _selectedGroupId = value; }
    }

    [DataMember(IsRequired = true)]
    public int SelectedComputerId
    {
      get { return _selectedComputerId; }
      set { _selectedComputerId = value; }
    }

    [DataMember(IsRequired = true)]
    public int SelectedLogonId
    {
      get { return _selectedLogonId; }
      set { _selectedLogonId = value; }
    }

    [DataMember(IsRequired = true)]
    public virtual int SiteThemeId
    {
      get { return _siteThemeId; }
      set { _siteThemeId = value; }
    }

    /// <summary>
    /// Optional; if a payload omits it, the field holds the enum's zero value, which need not be
    /// the Limited default set below.
    /// </summary>
    [DataMember()]
    public UserRole Role
    {
      get { return _role; }
      set { _role = value; }
    }


    /* -------------------------------------------------------------------- 
       Protected/internal members
       -------------------------------------------------------------------- */
    protected string _userName = string.Empty;
    /// <summary>
    /// Fields declared after the properties still initialize before any constructor body runs, so
    /// their position in the class does not change behavior.
    /// </summary>
    protected string _authenticationToken = string.Empty;
    protected string _passwordHash = string.Empty;
    protected string _passwordCipher = string.Empty;
    protected string _timeZoneId = string.Empty;

    protected AccountEntity _account = new AccountEntity();
    protected Contact _contact = new Contact();
    protected List<Guid> _explicitlyGrantedPrivilegeGuids = new List<Guid>();
    protected List<int> _logonIds = new List<int>();

    /// <summary>
    /// New instances start with the Limited role until a caller assigns another.
    /// </summary>
    protected UserRole _role = UserRole.Limited;
  }
}

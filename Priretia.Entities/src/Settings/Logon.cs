/*
 * Holds one logon's id, name, owning group and last check-in time in protected fields with plain
 * properties. It has no DataContract attribute, so DataContractSerializer handles it through
 * [Serializable] and writes its fields rather than these properties.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Priretia.Entities.Settings
{
  [Serializable]
  public class Logon
  {
    /* -------------------------------------------------------------------- 
       Declarations
       -------------------------------------------------------------------- */
    protected int _logonId;
    protected string _logonName = string.Empty;
    protected int _groupId; 
    protected string _groupName = string.Empty;
    /// <summary>
    /// Stays DateTime.MinValue until a caller assigns a check-in time.
    /// </summary>
    protected DateTime _lastCheckInTimestamp = DateTime.MinValue;

    /* -------------------------------------------------------------------- 
       Properties
       -------------------------------------------------------------------- */
    public int LogonId
    {
      get { return _logonId; }
      set { _logonId = value; }
    }

    public string LogonName
    {
      get { return _logonName; }
      set { _logonName = value; }
    }

    public int GroupId
    {
      get { return _groupId; }
      set{ _groupId = value; }
    }

    public string GroupName
    {
      get { return _groupName; }
      set{ _groupName = value; }
    }

    /// <summary>
    /// JsonIgnore affects only Newtonsoft.Json, which leaves this value out of JSON in both
    /// directions; XmlSerializer and field-based serializers still include it.
    /// </summary>
    [JsonIgnore]
    public DateTime LastCheckInTimestamp
    {
      get { return _lastCheckInTimestamp; }
      set { _lastCheckInTimestamp = value; }
    }
  }
}

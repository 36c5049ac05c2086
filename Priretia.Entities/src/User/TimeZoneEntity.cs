/*
 * Pairs a time-zone identifier with its display text as a serializable record of two required
 * string members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.User
{
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class TimeZoneEntity
  {
    /* -------------------------------------------------------------------- 
       Declarations
       -------------------------------------------------------------------- */
    protected string _timeZoneId = string.Empty;
    /// <summary>
    /// Both strings start empty on a new instance; nothing here checks TimeZoneId against the
    /// system's time-zone list or ties DisplayName to it.
    /// </summary>
    protected string _displayName = string.Empty;

    /* -------------------------------------------------------------------- 
       Properties
       -------------------------------------------------------------------- */
    [DataMember(IsRequired = true)]
    public string TimeZoneId
    {
      get { return _timeZoneId; }
      set { _timeZoneId = value; }
    }

    [DataMember(IsRequired = true)]
    public string DisplayName
    {
      get { return _displayName; }
      set { _displayName = value; }
    }
  }
}

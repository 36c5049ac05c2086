/*
 * Records read and unread item counts for one combination of user, computer, logon, group and
 * DataView, as a serializable record. Every member is a required DataContract value stored as
 * given, and the class contains no logic.
 */
using System;

using Priretia.Entities.Monitors;

using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.User
{
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class UnreadEntity
  {
    /* -------------------------------------------------------------------- 
       Declarations
       -------------------------------------------------------------------- */
    // unique identifier
    protected int _userId;

    protected int _computerId;
    /// <summary>
    /// This DataView is not System.Data.DataView, because this file does not import System.Data;
    /// the name resolves through the imported namespaces.
    /// </summary>
    protected DataView _dataView;
    /// <summary>
    /// The two counts are independent ints: nothing keeps them non-negative or recomputes one from
    /// the other.
    /// </summary>
    protected int _unreadItemsCount;
    protected int _readItemsCount;
    /// <summary>
    /// All ids start at 0 on a new instance; nothing here checks that the logon, computer and group
    /// ids belong together.
    /// </summary>
    protected int _logonId;
    protected int _groupId;

    /* -------------------------------------------------------------------- 
       Properties
       -------------------------------------------------------------------- */
    [DataMember(IsRequired = true)]
    public int UserId
    {
      get { return _userId; }
      set { _userId = value; }
    }

    [DataMember(IsRequired = true)]
    public int ComputerId
    {
      get { return _computerId; }
      set { _computerId = value; }
    }

    [DataMember(IsRequired = true)]
    public DataView DataView
    {
      get { return _dataView; }
      set { _dataView = value; }
    }

    [DataMember(IsRequired = true)]
    public int UnreadItemsCount
    {
      get { return _unreadItemsCount; }
      set { _unreadItemsCount = value; }
    }

    [DataMember(IsRequired = true)]
    public int ReadItemsCount
    {
      get { return _readItemsCount; }
      set { _readItemsCount = value; }
    }

    [DataMember(IsRequired = true)]
    public int LogonId
    {
      get { return _logonId; }
      set { _logonId = value; }
    }

    [DataMember(IsRequired = true)]
    public int GroupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
  }
}

/*
 * Stores one key combination as four plain ints, a key code and three modifier slots, all of them
 * required DataContract members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class HotKey
  {
    /// <summary>
    /// All four start at 0, and the setters store any int without a check; nothing here maps the
    /// numbers to actual keys.
    /// </summary>
    private int _key;
    private int _modifier1;
    private int _modifier2;
    private int _modifier3;

    [DataMember(IsRequired = true)]
    public int Key
    {
      get { return _key; }
      set { _key = value; }
    }

    [DataMember(IsRequired = true)]
    public int Modifier1
    {
      get { return _modifier1; }
      set { _modifier1 = value; }
    }

    [DataMember(IsRequired = true)]
    public int Modifier2
    {
      get { return _modifier2; }
      set { _modifier2 = value; }
    }

    [DataMember(IsRequired = true)]
    public int Modifier3
    {
      get { return _modifier3; }
      set { _modifier3 = value; }
    }
  }
}

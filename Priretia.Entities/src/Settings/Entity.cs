/*
 * Describes one entity record that adds an alias, an EntityType, a group id and name, a domain
 * name and logon and computer counts to the members it inherits from IdNameObject. Each value sits
 * in a private field behind a plain get/set property. Every property declared here is a required
 * DataContract member, so DataContractSerializer rejects a payload that omits any of them.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Settings
{
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class Entity : IdNameObject
  {
    private string _EntityAlias = String.Empty;
    /// <summary>
    /// The User type, empty strings and zero counts apply only to instances created with new,
    /// because DataContract deserialization skips field initializers and takes every value from the
    /// payload.
    /// </summary>
    private EntityType _Type = EntityType.User;
    private int _GroupId = 0;
    private string _GroupName = String.Empty;
    private string _DomainName = String.Empty;
    private int _NumOfLogons = 0;
    private int _NumOfComputers = 0;

    [DataMember(IsRequired = true)]
    public String EntityAlias
    {
      get { return _EntityAlias; }
      set { _EntityAlias = value; }
    }

    [DataMember(IsRequired = true)]
    public EntityType Type
    {
      get { return _Type; }
      set { _Type = value; }
    }

    [DataMember(IsRequired = true)]
    public int GroupId
    {
      get { return _GroupId; }
      set { _GroupId = value; }
    }

    [DataMember(IsRequired = true)]
    public String GroupName
    {
      get { return _GroupName; }
      set { _GroupName = value; }
    }

    [DataMember(IsRequired = true)]
    public String DomainName
    {
      get { return _DomainName; }
      set { _DomainName = value; }
    }

    [DataMember(IsRequired = true)]
    public int NumOfLogons
    {
      get { return _NumOfLogons; }
      set { _NumOfLogons = value; }
    }

    [DataMember(IsRequired = true)]
    public int NumOfComputers
    {
      get { return _NumOfComputers; }
      set { _NumOfComputers = value; }
    }

  }
}

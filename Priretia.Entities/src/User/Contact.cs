/*
 * Holds one person's contact details as a serializable record: first, last and full names,
 * company, a three-line postal address, email, two phone numbers, fax and a creation time. Every
 * property is a plain get/set over a protected field and a required DataContract member, so a
 * DataContractSerializer payload must include each one, even when it is empty.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.User
{
  [Serializable]
  [DataContract]
  [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
  public class Contact
  {
    /// <summary>
    /// Starts at 0 on a new instance; this class never assigns an id itself.
    /// </summary>
    protected int _contactId;
    /// <summary>
    /// Strings start empty rather than null on objects built with new, but a setter, or a nil
    /// element in a deserialized payload, can still leave one null.
    /// </summary>
    protected string _firstName = string.Empty;
    protected string _lastName = string.Empty;
    /// <summary>
    /// FullName is stored on its own: setting FirstName or LastName never updates it, and nothing
    /// here builds it from them.
    /// </summary>
    protected string _fullName = string.Empty;
    protected string _company = string.Empty;
    /// <summary>
    /// Three free-form address lines with no length or format rules; lines that are not used stay
    /// empty.
    /// </summary>
    protected string _address1 = string.Empty;
    protected string _address2 = string.Empty;
    protected string _address3 = string.Empty;
    protected string _city = string.Empty;
    protected string _state = string.Empty;
    protected string _postalCode = string.Empty;
    protected string _country = string.Empty;
    /// <summary>
    /// Email and the phone and fax fields are stored exactly as given, with no syntax check here.
    /// </summary>
    protected string _email = string.Empty;
    protected string _phone1 = string.Empty;
    protected string _phone2 = string.Empty;
    protected string _fax = string.Empty;
    /// <summary>
    /// Stays DateTime.MinValue until a caller sets the creation time; nothing here stamps it
    /// automatically.
    /// </summary>
    protected DateTime _createTimestamp = DateTime.MinValue;

    [DataMember(IsRequired = true)]
    public int ContactId
    {
      get { return _contactId; }
      set { _contactId = value; }
    }

    [DataMember(IsRequired = true)]
    public string FirstName
    {
      get { return _firstName; }
      set { _firstName = value; }
    }

    [DataMember(IsRequired = true)]
    public string LastName
    {
      get { return _lastName; }
      set { _lastName = value; }
    }

    [DataMember(IsRequired = true)]
    public string FullName
    {
      get { return _fullName; }
      set { _fullName = value; }
    }

    [DataMember(IsRequired = true)]
    public string Company
    {
      get { return _company; }
      set { _company = value; }
    }

    [DataMember(IsRequired = true)]
    public string Address1
    {
      get { return _address1; }
      set { _address1 = value; }
    }

    [DataMember(IsRequired = true)]
    public string Address2
    {
      get { return _address2; }
      set { _address2 = value; }
    }

    [DataMember(IsRequired = true)]
    public string Address3
    {
      get { return _address3; }
      set { _address3 = value; }
    }

    [DataMember(IsRequired = true)]
    public string City
    {
      get { return _city; }
      set { _city = value; }
    }

    [DataMember(IsRequired = true)]
    public string State
    {
      get { return _state; }
      set { _state = value; }
    }

    [DataMember(IsRequired = true)]
    public string PostalCode
    {
      get { return _postalCode; }
      set { _postalCode = value; }
    }

    [DataMember(IsRequired = true)]
    public string Country
    {
      get { return _country; }
      set { _country = value; }
    }

    [DataMember(IsRequired = true)]
    public string Email
    {
      get { return _email; }
      set { _email = value; }
    }

    [DataMember(IsRequired = true)]
    public string Phone1
    {
      get { return _phone1; }
      set { _phone1 = value; }
    }

    [DataMember(IsRequired = true)]
    public string Phone2
    {
      get { return _phone2; }
      set { _phone2 = value; }
    }

    [DataMember(IsRequired = true)]
    public string Fax
    {
      get { return _fax; }
      set { _fax = value; }
    }

    [DataMember(IsRequired = true)]
    public DateTime CreateTimestamp
    {
      get { return _createTimestamp; }
      set { _createTimestamp = value; }
    }
  }
}

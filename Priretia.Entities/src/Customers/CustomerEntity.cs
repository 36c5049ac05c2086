using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// A shopping-cart customer, as loaded by sel_Customer and inserted by ins_Customer. State holds
    /// the state name (or, as loaded, the state code when there is one); StateCode holds the code.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class CustomerEntity
    {
        [DataMember] public int CustomerId { get; set; }
        [DataMember] public int CustomerType { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string CustomerCompany { get; set; }
        [DataMember] public string Phone { get; set; }
        [DataMember] public string Email { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string PWC { get; set; }
        [DataMember] public string Address { get; set; }
        [DataMember] public string Address2 { get; set; }
        [DataMember] public string Zip { get; set; }
        [DataMember] public string City { get; set; }
        [DataMember] public string State { get; set; }
        [DataMember] public string StateCode { get; set; }
        [DataMember] public string CountryCode { get; set; }
        [DataMember] public string CI1 { get; set; }
        [DataMember] public string CI2 { get; set; }
        [DataMember] public int IDRefer { get; set; }
        [DataMember] public int RecvNews { get; set; }
        [DataMember] public long CimCustomerProfileId { get; set; }
        [DataMember] public long CimCustomerProfile2Id { get; set; }
        [DataMember] public long CimCustomerProfile3Id { get; set; }
        [DataMember] public long CimCustomerProfile4Id { get; set; }
        [DataMember] public long CimCustomerProfile5Id { get; set; }
        [DataMember] public long CimCustomerProfileVId { get; set; }
        [DataMember] public DateTime CreateTimestamp { get; set; }
        [DataMember] public string ShippingFirstName { get; set; }
        [DataMember] public string ShippingLastName { get; set; }
        [DataMember] public string ShippingCompany { get; set; }
        [DataMember] public string ShippingAddress { get; set; }
        [DataMember] public string ShippingCity { get; set; }
        [DataMember] public string ShippingState { get; set; }
        [DataMember] public string ShippingStateCode { get; set; }
        [DataMember] public string ShippingZip { get; set; }
        [DataMember] public string ShippingCountryCode { get; set; }
    }
}

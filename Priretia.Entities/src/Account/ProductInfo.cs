using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account
{
    /// <summary>
    /// License inventory of one product: purchased, used and remaining counts and its links.
    /// RegistrationKey, ClientType and LicenseId stay at their defaults when the row has none.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ProductInfo
    {
        [DataMember(IsRequired = true)]
        public int ProductId { get; set; }
        [DataMember(IsRequired = true)]
        public string ProductName { get; set; }
        [DataMember(IsRequired = true)]
        public int Purchased { get; set; }
        [DataMember(IsRequired = true)]
        public int Used { get; set; }
        [DataMember(IsRequired = true)]
        public int Remaining { get; set; }
        [DataMember]
        public string CartURL { get; set; }
        [DataMember]
        public string InfoURL { get; set; }
        [DataMember]
        public Guid RegistrationKey { get; set; }
        [DataMember]
        public ClientType ClientType { get; set; }
        [DataMember]
        public int LicenseId { get; set; }
    }
}

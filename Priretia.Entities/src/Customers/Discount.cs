using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Customers
{
    /// <summary>
    /// A discount code. ExpirationDate is null for a code that never expires.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Discount
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public bool OneTime { get; set; }
        [DataMember] public DateTime? ExpirationDate { get; set; }
        [DataMember] public decimal PriceToDiscount { get; set; }
        [DataMember] public decimal PercentageToDiscount { get; set; }
        [DataMember] public bool CanBeCombined { get; set; }
    }
}

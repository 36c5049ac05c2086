/*
 * Carries a reseller's contact and address details as public data-contract fields, all marked
 * required, so a data-contract deserializer rejects input that lacks any one of them.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Priretia.Entities.Customers
{
	[DataContract]
	[Serializable]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ResellerEntity
	{

		[DataMember(IsRequired=true)]
		public int ResellerUserId;
		
		[DataMember(IsRequired=true)]
		public string FirstName;

		[DataMember(IsRequired=true)]
		public string LastName;

		[DataMember(IsRequired=true)]
		public string Company;

		[DataMember(IsRequired=true)]
		public string Phone;

		[DataMember(IsRequired=true)]
		public string Email;

		[DataMember(IsRequired=true)]
		public string Address1;

		[DataMember(IsRequired=true)]
		public string Address2;

		[DataMember(IsRequired=true)]
		public string City;

		[DataMember(IsRequired=true)]
		public string State;

		[DataMember(IsRequired=true)]
		public string PostalCode;

		[DataMember(IsRequired=true)]
		public string Country;
		
		/// <summary>
		/// Sets every string to empty rather than null, so a new instance serializes with empty
		/// elements and its string fields can be read without null checks.
		/// </summary>
		public ResellerEntity()
		{
			ResellerUserId = 0;
			FirstName = string.Empty;
			LastName = string.Empty;
			Company = string.Empty;
			Phone = string.Empty;
			Email = string.Empty;
			Address1 = string.Empty;
			Address2 = string.Empty;
			PostalCode = string.Empty;
			City = string.Empty;
			State = string.Empty;
			Country = string.Empty;
		}
	}
}

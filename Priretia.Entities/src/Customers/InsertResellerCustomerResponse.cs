/*
 * Defines an empty response type marked for data-contract, binary and XML serialization, so a
 * serialized instance carries no members.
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
	public class InsertResellerCustomerResponse
	{
        public InsertResellerCustomerResponse()
        {
        }
	}
}

/*
 * Returns three yes/no outcomes of a reseller customer lookup as public data-contract fields, each
 * marked required.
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
	public class ResellerCustomerLookupResponse
	{
		[DataMember(IsRequired=true)]
		public bool accountExisted;
		
        [DataMember(IsRequired=true)]
        public bool validReseller;

        [DataMember(IsRequired = true)]
        public bool sameReseller;

        /// <summary>
        /// Every flag starts false, so a response sent back unfilled reports no existing account,
        /// an invalid reseller and a different reseller.
        /// </summary>
        public ResellerCustomerLookupResponse()
        {
            accountExisted = false;
            validReseller = false;
            sameReseller = false;
        }
	}
}

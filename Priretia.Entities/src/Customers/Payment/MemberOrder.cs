using System;

namespace Priretia.Entities.Customers.Payment
{
	/// <summary>
	/// Defines an XML serialization attribute to order members
	/// </summary>
	public class MemberOrder : Attribute
	{
		/// <summary>
		/// Serialization order
		/// </summary>
		public int Order;

		/// <summary>
		/// Constructor -  defines the serialization order
		/// </summary>
		/// <param name="order">The order which the member is to be serializaed</param>
		public MemberOrder(int order)
		{
			// Numbers may have gaps. Only their relative order matters to whatever reads the
			// attribute.
			Order = order;
		}

	}
}

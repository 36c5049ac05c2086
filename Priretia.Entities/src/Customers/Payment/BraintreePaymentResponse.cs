/*
 * Value type carrying four payment-result strings, each property reading and writing its own field
 * without checks.
 */
namespace Priretia.Entities.Customers.Payment
{
	/// <summary>
	/// Copied on assignment; a default instance holds null in every field.
	/// </summary>
	public struct BraintreePaymentResponse
	{
		private string _Id;
		private string _AuthCode;
		private string _ResponseCode;
		private string _ResponseText;
		
		public string Id
		{
			get
			{
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}
		public string AuthCode
		{
			get
			{
				return _AuthCode;
			}
			set
			{
				_AuthCode = value;
			}
		}
		public string ResponseCode
		{
			get
			{
				return _ResponseCode;
			}
			set
			{
				_ResponseCode = value;
			}
		}
		public string ResponseText
		{
			get
			{
				return _ResponseText;
			}
			set
			{
				_ResponseText = value;
			}
		}
	}
}

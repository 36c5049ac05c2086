namespace Priretia.Entities.Integration
{
    /// <summary>
    /// Url templates for all methods for creating ConnectWise
    /// requests.
    /// </summary>
    public static class ConnectWiseServiceUrlTemplate
    {
        /// <summary>
        /// Apis/1.5/ServiceTicketApi.asmx
        /// </summary>
        public const string ServiceTicketApi = "{0}/v4_6_release/apis/1.5/serviceticketapi.asmx";
    }
}

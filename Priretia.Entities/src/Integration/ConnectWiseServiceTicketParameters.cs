/*
 * Bundles a customer company id with an integration configuration; both start non-null, though the
 * setters accept null.
 */
namespace Priretia.Entities.Integration
{
    public class ConnectWiseServiceTicketParameters
    {
        private ConnectWiseConfiguration _configuration = new ConnectWiseConfiguration();
        private string _customerCompanyId = string.Empty;

        public string CustomerCompanyId { set { _customerCompanyId = value; } get { return _customerCompanyId; } }
        public ConnectWiseConfiguration Configuration { set { _configuration = value; } get { return _configuration; } }
    }
}

/*
 * Holds the connection settings for an integration: a site, a login id, a password and a company
 * name. Each field starts as an empty string, so reads return empty rather than null until a
 * setter is given null.
 */
namespace Priretia.Entities.Integration
{
    public class ConnectWiseConfiguration
    {
        private string _psaCompanyName = string.Empty;
        private string _integrationLoginId = string.Empty;
        private string _integrationPassword = string.Empty;
        private string _site = string.Empty;

        public string Site
        {
            set { _site = value; }
            get { return _site; }
        }

        public string IntegrationPassword
        {
            set { _integrationPassword = value; }
            get { return _integrationPassword; }
        }

        public string IntegrationLoginId
        {
            set { _integrationLoginId = value; }
            get { return _integrationLoginId; }
        }

        public string PsaCompanyName
        {
            set { _psaCompanyName = value; }
            get { return _psaCompanyName; }
        }
    }
}

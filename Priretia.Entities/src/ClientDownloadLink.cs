/*
 * Pairs a download link string with the ClientType it applies to; both are plain get/set fields
 * with no checks, and the class carries only the Serializable attribute.
 */
using Priretia.Entities.Account;
using System;

namespace Priretia.Entities
{
    [Serializable]
    public class ClientDownloadLink
    {
        private string _downloadLink;
        private ClientType _clientType;

        public string DownloadLink
        {
            get { return _downloadLink; }
            set { _downloadLink = value; }
        }

        public ClientType ClientType
        {
            get { return _clientType; }
            set { _clientType = value; }
        }
    }
}

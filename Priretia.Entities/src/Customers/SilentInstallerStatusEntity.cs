/*
 * Holds the status of one silent-installer build request: product name, order id, request time,
 * installer and uninstaller URLs, a link label, and the build status both as an enum and as a
 * separate string. The properties only store values. Nothing keeps BuildStatusString in step with
 * BuildStatus, so whoever fills the object sets both.
 */
using System;

namespace Priretia.Entities.Customers
{
    public class SilentInstallerStatusEntity
    {
		private string _uninstallerUrl;
		private SilentInstallerBuildStatus _buildStatus;
		private string _productName;
        private string _installerUrl;
		private string _buildStatusString;
		private int _orderId;
		private DateTime _requestedTimestamp;
		private string _linkLabel;

		public string UninstallerUrl
		{
			get { return _uninstallerUrl; }
			set { _uninstallerUrl = value; }
		}
    	   
		public SilentInstallerBuildStatus BuildStatus
		{
			get { return _buildStatus; }
			set { _buildStatus = value; }
		}

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        public string InstallerUrl
        {
            get { return _installerUrl; }
            set { _installerUrl = value; }
        }

		public string BuildStatusString
		{
			get { return _buildStatusString; }
			set { _buildStatusString = value; }
		}

		public int OrderId
		{
			get { return _orderId; }
			set { _orderId = value; }
		}

		public DateTime RequestedTimestamp
		{
			get { return _requestedTimestamp; }
			set { _requestedTimestamp = value; }
		}

		public string LinkLabel
		{
			get { return _linkLabel; }
			set { _linkLabel = value; }
		}
    }
}

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Core;

namespace Priretia.Entities.Account
{
	/// <summary>
	/// String and date fields start at Empty or MinValue rather than null. That applies only when
	/// the object is built with new, because DataContract deserialization skips these initializers.
	/// </summary>
	[Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class ComputerLicense
	{
		protected int _computerId;
		protected string _computerName = System.String.Empty;
		protected string _softwareVersion = System.String.Empty;
		/// <summary>
		/// This is a 32-bit value, so different keys can share the same hash. It does not identify
		/// a key on its own.
		/// </summary>
		protected int _registrationKeyHash;
		protected string _productName = System.String.Empty;
		protected int _productId;
		/// <summary>
		/// DateTime.MinValue marks an unset date here. Code that reads these fields should treat
		/// MinValue as "no value", not as a real date.
		/// </summary>
		protected System.DateTime _purchaseDate = System.DateTime.MinValue;
		protected System.DateTime _lastCheckIn = System.DateTime.MinValue;
		protected System.String _ipAddress = System.String.Empty;
		protected int _licenseId;
		protected LicenseStatus _licenseStatus;
		protected System.Guid _registrationKey = System.Guid.Empty;
		protected int _orderId;
		protected int _licenseCount;
		protected int _upgradeProductId;
		protected ClientType _clientType;
		protected bool _isUUPAssigned;

        /// <summary>
        /// These dates are optional on the wire (plain DataMember). When they are absent from
        /// incoming data they keep the default DateTime, which equals MinValue.
        /// </summary>
        protected System.DateTime _expirationDate = System.DateTime.MinValue;
        protected System.DateTime _renewalDate = System.DateTime.MinValue;

		protected bool _allowReset;
        protected bool _isEval;

        /// <summary>
        /// Plain DataMember means the member is optional. Older peers that leave it out deserialize
        /// to false or zero without error.
        /// </summary>
        [DataMember]
        public bool IsEval
        {
            get { return _isEval; }
            set { _isEval = value; }
        }

        [DataMember]
		public bool AllowReset
		{
			get { return _allowReset; }
			set { _allowReset = value; }
		}

        [DataMember]
		public int UpgradeProductId
		{
			get { return _upgradeProductId; }
			set { _upgradeProductId = value; }
		}

        [DataMember]
		public int LicenseCount
		{
			get { return _licenseCount; }
			set { _licenseCount = value; }
		}

        [DataMember]
		public int OrderId
		{
			get { return _orderId; }
			set { _orderId = value; }
		}

        [DataMember]
        public System.DateTime RenewalDate
        {
            get { return _renewalDate; }
            set { _renewalDate = value; }
        }

        [DataMember]
        public System.DateTime ExpirationDate
        {
            get { return _expirationDate; }
            set { _expirationDate = value; }
        }

        /// <summary>
        /// An unique id for each computer
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ComputerId
        {
            get { return _computerId; }
            set { _computerId = value; }
        }

        /// <summary>
        /// The client computer's name
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String ComputerName
        {
            get { return _computerName; }
            set { _computerName = value; }
        }

        /// <summary>
        /// Reported by the client back to the server.  Used for reporting and licensing purposes.  This is 
        /// the main software's version
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }

        /// <summary>
        /// The legacy license code version of registration keys for licensing computers
        /// </summary>
        [DataMember(IsRequired = true)]
        public int RegistrationKeyHash
        {
            get { return _registrationKeyHash; }
            set { _registrationKeyHash = value; }
        }

        /// <summary>
        /// An unique id for each product.
        /// </summary>
        [DataMember]
        public int ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        /// <summary>
        /// A product name to which the computer resgistered with.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        /// <summary>
        /// License purchase's time.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime PurchaseDate
        {
            get { return _purchaseDate; }
            set { _purchaseDate = value; }
        }

        /// <summary>
        /// The time that the computer last contacted the server.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime LastCheckIn
        {
            get { return _lastCheckIn; }
            set { _lastCheckIn = value; }
        }

        /// <summary>
        /// The IP Address that the computer was using the last time information was reported by the ClientAgent to the ServerAgent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// An unique id for each license that the computer is using.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int LicenseId
        {
            get { return _licenseId; }
            set { _licenseId = value; }
        }

        /// <summary>
        /// Current status of the license. 
        /// </summary>
        [DataMember(IsRequired = true)]
        public LicenseStatus LicenseStatus
        {
            get { return _licenseStatus; }
            set { _licenseStatus = value; }
        }

        /// <summary>
        /// Computer's registration key unique id
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.Guid RegistrationKey
        {
            get { return _registrationKey; }
            set { _registrationKey = value; }
        }

        [DataMember(IsRequired = true)] 
        public ClientType ClientType
        {
            get { return _clientType; }
            set { _clientType = value; }
        }

        /// <summary>
        /// Determines whether UUP is assigned to this machine
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsUUPAssigned
        {
            get { return _isUUPAssigned; }
            set { _isUUPAssigned = value; }
        }
	}
}

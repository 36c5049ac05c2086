/*
 * Describes one computer registered under an ENotify license. It carries both the computer's own
 * license id and the separate ENotify license id, so callers can tell which license the device
 * belongs to and which ENotify license its registration used. Each property is a direct getter and
 * setter over a private field. Every one is a required data member, so DataContractSerializer
 * rejects a payload that is missing any of them.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account
{
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ENotifyDevice
    {
        #region Fields

        /// <summary>
        /// There are two separate license ids: this one is the license the computer belongs to, and
        /// _enotifyLicenseId is the one used for the ENotify registration; nothing here keeps them
        /// equal or different.
        /// </summary>
        private int _licenseId;
        private int _computerId;
        private System.Guid _registrationKey;
        private int _enotifyLicenseId;
        /// <summary>
        /// Strings start null because they have no initializer; IsRequired demands that the element
        /// be present, not that it hold text, so a null name still serializes.
        /// </summary>
        private string _computerName;
        private string _productName;
        private ClientType _clientType;

        #endregion Fields

        #region Properties

        [DataMember(IsRequired = true)]
        public ClientType ClientType
        {
            get { return _clientType; }
            set { _clientType = value; }
        }

        [DataMember(IsRequired = true)]
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        /// <summary>
        /// Id of the Enotify license used for the registration
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ENotifyLicenseId
        {
            get { return _enotifyLicenseId; }
            set { _enotifyLicenseId = value; }
        }

        /// <summary>
        /// Computer's registration key unique id
        /// </summary>
        [DataMember(IsRequired = true)]
        public Guid RegistrationKey
        {
            get { return _registrationKey; }
            set { _registrationKey = value; }
        }

        /// <summary>
        /// Id of the license that the computer belongs to
        /// </summary>
        [DataMember(IsRequired = true)]
        public int LicenseId
        {
            get { return _licenseId; }
            set { _licenseId = value; }
        }

        /// <summary>
        /// The client computer's name
        /// </summary>
        [DataMember(IsRequired = true)]
        public string ComputerName
        {
            get { return _computerName; }
            set { _computerName = value; }
        }

        /// <summary>
        /// Id of the data record
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ComputerId
        {
            get { return _computerId; }
            set { _computerId = value; }
        }

        #endregion Properties
    }
}

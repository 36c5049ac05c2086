/*
 * Describes one computer's upgrade assignment: the computer, the license it belongs to, the
 * separate upgrade license applied and when that upgrade expires. Every property is a plain
 * accessor and a required data member, so a payload missing any element fails
 * DataContractSerializer deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account
{
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class UUPDevice
    {
        #region Fields
        private int _licenseId;
        private int _computerId;
        private System.Guid _registrationKey;
        /// <summary>
        /// Kept apart from _licenseId because the device's own license and the upgrade license are
        /// distinct ids; nothing here checks that either one is nonzero.
        /// </summary>
        private int _upgradeLicenseId;
        /// <summary>
        /// With no initializer this starts at default(DateTime), the same as DateTime.MinValue.
        /// Nothing here compares it with the current time, so deciding whether the upgrade has
        /// expired is left to callers.
        /// </summary>
        private System.DateTime _upgradeExpiration;
        /// <summary>
        /// Strings start null; being required only forces the element to appear, so null names
        /// still round-trip.
        /// </summary>
        private string _computerName;
        private string _productName;
        private ClientType _clientType;
        #endregion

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
        /// Id of the upgrade license used for the update
        /// </summary>
        [DataMember(IsRequired = true)]
        public int UpgradeLicenseId
        {
            get { return _upgradeLicenseId; }
            set { _upgradeLicenseId = value; }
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

        [DataMember(IsRequired = true)]
        public DateTime UpgradeExpiration
        {
            get { return _upgradeExpiration; }
            set { _upgradeExpiration = value; }
        }
        #endregion
    }
}

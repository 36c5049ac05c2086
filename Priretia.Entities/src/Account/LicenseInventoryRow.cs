/*
 * Holds one display row of a license inventory: product, counts, links, purchase details and flags
 * for a single license. The constructor fills every field in one call, and the properties then let
 * each value be read or replaced on its own. All members are required data members, so a
 * serialized row carries every element even when its value is null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account
{
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class LicenseInventoryRow
    {
        #region Fields

        private string _iconFile;
        /// <summary>
        /// Ids, counts, dates and the registration key are kept as strings rather than numbers,
        /// dates or Guids. Whatever text the caller formats is what gets serialized, and no parsing
        /// or checking happens here.
        /// </summary>
        private string _licenseId;
        private string _productName;
        private string _purchased;
        private string _used;
        /// <summary>
        /// Remaining is stored on its own; nothing in this type derives it from Purchased and Used,
        /// so a caller that changes one must update the others itself.
        /// </summary>
        private string _remaining;
        private string _cartURL;
        private string _infoURL;
        private string _purchaseDate;
        private string _registrationKey;
        private string _productId;
        private bool _isFree;
        private bool _isAssignOnly;
        /// <summary>
        /// Unlike the ClientType-typed properties on the device classes, this is a raw int, so any
        /// value is accepted.
        /// </summary>
        private int _clientTypeId;
        private string _downloadURL;
        #endregion Fields

        #region Properties

        [DataMember(IsRequired = true)]
        public string IconFile
        {
            get { return _iconFile; }
            set { _iconFile = value; }
        }

        [DataMember(IsRequired = true)]
        public string LicenseId
        {
            get { return _licenseId; }
            set { _licenseId = value; }
        }

        [DataMember(IsRequired = true)]
        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        [DataMember(IsRequired = true)]
        public string Purchased
        {
            get { return _purchased; }
            set { _purchased = value; }
        }

        [DataMember(IsRequired = true)]
        public string Used
        {
            get { return _used; }
            set { _used = value; }
        }

        [DataMember(IsRequired = true)]
        public string Remaining
        {
            get { return _remaining; }
            set { _remaining = value; }
        }

        [DataMember(IsRequired = true)]
        public string CartURL
        {
            get { return _cartURL; }
            set { _cartURL = value; }
        }

        [DataMember(IsRequired = true)]
        public string InfoURL
        {
            get { return _infoURL; }
            set { _infoURL = value; }
        }

        [DataMember(IsRequired = true)]
        public string PurchaseDate
        {
            get { return _purchaseDate; }
            set { _purchaseDate = value; }
        }

        [DataMember(IsRequired = true)]
        public string RegistrationKey
        {
            get { return _registrationKey; }
            set { _registrationKey = value; }
        }

        [DataMember(IsRequired = true)]
        public string ProductId
        {
            get { return _productId; }
            set { _productId = value; }
        }

        [DataMember(IsRequired = true)]
        public bool IsFree
        {
            get { return _isFree; }
            set { _isFree = value; }
        }

        [DataMember(IsRequired = true)]
        public bool IsAssignOnly
        {
            get { return _isAssignOnly; }
            set { _isAssignOnly = value; }
        }

        [DataMember(IsRequired = true)]
        public int ClientTypeId
        {
            get { return _clientTypeId; }
            set { _clientTypeId = value; }
        }

        [DataMember(IsRequired = true)]
        public string DownloadURL
        {
            get { return _downloadURL; }
            set { _downloadURL = value; }
        }
        #endregion Properties

        /// <summary>
        /// The fifteen parameters are assigned one to one with no checks. Many of them are adjacent
        /// strings, so swapping two arguments still compiles but puts values in the wrong fields.
        /// DataContractSerializer does not call this constructor; deserialized rows are filled
        /// through the property setters instead.
        /// </summary>
        public LicenseInventoryRow(string iconFile, string licenseId, string productName, string purchased, string used, string remaining, string cartURL, string infoURL, string purchaseDate, string registrationKey, string productId, bool isFree, bool isAssignOnly, int clientTypeId, string downloadURL)
        {
            _iconFile = iconFile;
            _licenseId = licenseId;
            _productName = productName;
            _purchased = purchased;
            _used = used;
            _remaining = remaining;
            _cartURL = cartURL;
            _infoURL = infoURL;
            _purchaseDate = purchaseDate;
            _registrationKey = registrationKey;
            _productId = productId;
            _isFree = isFree;
            _isAssignOnly = isAssignOnly;
            _clientTypeId = clientTypeId;
            _downloadURL = downloadURL;
        }
    }
}

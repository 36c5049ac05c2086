using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account
{
    /// <summary>
    /// The next client version that a license may install, with the installer's file name
    /// ("{ProductPrefix}_{Major}{Minor}{Release}_{Build}.exe").
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ProductVersion
    {
        public ProductVersion(int licenseId, string version, string fileName, string productName, string productPrefix, int productId, string registrationKey)
        {
            LicenseId = licenseId;
            Version = version;
            FileName = fileName;
            ProductName = productName;
            ProductPrefix = productPrefix;
            ProductId = productId;
            RegistrationKey = registrationKey;
        }

        [DataMember(IsRequired = true)]
        public int LicenseId { get; set; }
        [DataMember(IsRequired = true)]
        public string Version { get; set; }
        [DataMember(IsRequired = true)]
        public string FileName { get; set; }
        [DataMember(IsRequired = true)]
        public string ProductName { get; set; }
        [DataMember(IsRequired = true)]
        public string ProductPrefix { get; set; }
        [DataMember(IsRequired = true)]
        public int ProductId { get; set; }
        [DataMember(IsRequired = true)]
        public string RegistrationKey { get; set; }
    }
}

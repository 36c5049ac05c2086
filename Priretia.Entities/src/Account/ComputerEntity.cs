using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account {
    /// <summary>
    /// Added new function to create new ComputerEntity as OrderingComputerEntity;
    /// </summary>
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ComputerEntity {
        
        #region Fields
        private int _computerId;
        private string _computerName;
        private int _domainId;
        private string _domainName;
        private int _groupId;
        private string _softwareVersion;
        private string _osVersion;
        private string _servicePackVersion;
        private int _utcOffset;
        private System.DateTime _createTimestamp;
        private System.DateTime _alterTimestamp;
        private string _ipAddress;
        private System.DateTime _ipAddressAlterTimestamp;
        private string _securityIdentifier;
        private System.Guid _computerGuid;
        private string _alias;
        private ComputerType _type;
        private System.Guid _systemVolumeGuid;
        private string _macAddress;
        private string _directorySid;
        private int _licenseId;
        private System.Guid _registrationKey;
        private string _licenseCode;
        private int _upgradeLicenseId;
        private System.DateTime _reportedStolenTimestamp;
        private bool _autoUpdateEnabled;
        private string _groupName;
        private ComputerLicenseStatus _licenseStatus;
        private ClientType _clientType;
        /// <summary>
        /// The explicit false matches the default for bool. Because these are DataContract members,
        /// deserialization does not run field initializers, so a missing value is also false.
        /// </summary>
        private bool _isUUPAssigned = false;
        private bool _isENotifyAssigned = false;
        /// <summary>
        /// This is null until it is assigned. There is no constructor that creates the list, so
        /// callers must check for null before they enumerate it.
        /// </summary>
        private List<Priretia.Entities.User.LicenseType> _licenseTypes;   // The license type on this computer
        private bool _isGeolocateAssigned = false;
        private DateTime _lastCheckInTimestamp;
        /// <summary>
        /// This is protected, not private, so derived types can reach it. It is also null until it
        /// is assigned.
        /// </summary>
        protected List<ComputerLicense> _licenses;
        private DateTime _iOS9BackupRequestTimestamp;
        private DateTime _iOS9GeolocateRequestTimestamp;
        private bool _showDeviceAdministratorWarning = false;
        private bool _iMazing = false;

        /// <summary>
        /// This is an Int32 field. The unit and meaning of the schedule value are set by whoever
        /// fills it in, not by this class.
        /// </summary>
        private Int32 _laptopCopSchedule;
        private DateTime _laptopCopLastScan;
        /// <summary>
        /// These are 64-bit counters, so file and folder counts from large scans do not overflow.
        /// </summary>
        private Int64 _laptopCopFiles;
        private Int64 _laptopCopFolders;
        private bool _isLaptopCop;
        private bool _isReportedStolen;
        private int _externalCredentialId;
        
        #endregion
        
        #region Properties

        /// <summary>
        /// External Credential Id
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ExternalCredentialId
        {
            get {return _externalCredentialId;}
            set { _externalCredentialId = value; }
        }

        /// <summary>
        /// True if the computer has been reported stolen. Should get cleared when the device has been recovered
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsReportedStolen
        {
            get { return _isReportedStolen; }
            set { _isReportedStolen = value; }
        }

        /// <summary>
        /// Laptop Cop flag
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsLaptopCop
        {
            get { return _isLaptopCop; }
            set { _isLaptopCop = value; }
        }

        /// <summary>
        /// Laptop Cop Folders Found
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int64 LaptopCopFolders
        {
            get { return _laptopCopFolders; }
            set { _laptopCopFolders = value; }
        }

        /// <summary>
        /// Laptop Cop Files Found
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int64 LaptopCopFiles
        {
            get { return _laptopCopFiles; }
            set { _laptopCopFiles = value; }
        }

        /// <summary>
        /// Last time of Laptop Cop Scan
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime LaptopCopLastScan
        {
            get { return _laptopCopLastScan; }
            set { _laptopCopLastScan = value; }
        }


        /// <summary>
        /// Laptop Cop Scan schedule
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int32 LaptopCopSchedule
        {
            get { return _laptopCopSchedule; }
            set { _laptopCopSchedule = value; }
        }

        /// <summary>
        /// Used to determine whether iMazing is installed
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool iMazing
        {
            get { return _iMazing; }
            set { _iMazing = value; }
        }

        /// <summary>
        /// Used to determine whether to show device administrator warning
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool ShowDeviceAdministratorWarning
        {
            get { return _showDeviceAdministratorWarning; }
            set { _showDeviceAdministratorWarning = value; }
        }

        /// <summary>
        /// Date of the last iOS9 report geolocate request
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime iOS9GeolocateRequestTimestamp
        {
            get { return _iOS9GeolocateRequestTimestamp; }
            set { _iOS9GeolocateRequestTimestamp = value; }
        }

        /// <summary>
        /// Date of the last iOS9 backup request
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime iOS9BackupRequestTimestamp
        {
            get { return _iOS9BackupRequestTimestamp; }
            set { _iOS9BackupRequestTimestamp = value; }
        }

        /// <summary>
        /// All the licenses assigned with a computer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<ComputerLicense> Licenses
        {
            get { return _licenses; }
            set { _licenses = value; }
        }

        /// <summary>
        /// Last Checkin Time
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime LastCheckInTimestamp
        {
            get { return _lastCheckInTimestamp; }
            set { _lastCheckInTimestamp = value; }
        }

        /// <summary>
        /// Determines whether geolocate is assigned to this machine
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsGeolocateAssigned
        {
            get { return _isGeolocateAssigned; }
            set { _isGeolocateAssigned = value; }
        }

        /// <summary>
        /// The license type on this computer (default, upgrade, renewal, etc.);
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<Priretia.Entities.User.LicenseType> LicenseTypes
        {
            get { return _licenseTypes; }
            set { _licenseTypes = value; }
        }

        /// <summary>
        /// Determines whether ENotify is assigned to this machine
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool IsENotifyAssigned
        {
            get { return _isENotifyAssigned; }
            set { _isENotifyAssigned = value; }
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

        [DataMember(IsRequired = true)]
        public ClientType ClientType
        {
            get { return _clientType; }
            set { _clientType = value; }
        }

        [DataMember(IsRequired = true)]
        public ComputerLicenseStatus LicenseStatus
        {
            get { return _licenseStatus; }
            set { _licenseStatus = value; }
        }

        /// <summary>
        /// The group name connected with the group id.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        /// <summary>
        /// True if the auto update is enabled for this computer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public bool AutoUpdateEnabled
        {
            get { return _autoUpdateEnabled; }
            set { _autoUpdateEnabled = value; }
        }

        /// <summary>
        /// Reported Stolen Time Stamp
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime ReportedStolenTimestamp
        {
            get { return _reportedStolenTimestamp; }
            set { _reportedStolenTimestamp = value; }
        }

        [DataMember(IsRequired = true)]
        public int UpgradeLicenseId
        {
            get { return _upgradeLicenseId; }
            set { _upgradeLicenseId = value; }
        }

        /// <summary>
        /// License Id
        /// </summary>
        [DataMember(IsRequired = true)]
        public int LicenseId
        {
            get { return _licenseId; }
            set { _licenseId = value; }
        }

        /// <summary>
        /// Directory Sid
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DirectorySid
        {
            get { return _directorySid; }
            set { _directorySid = value; }
        }

        /// <summary>
        /// The Mac Address of which it is registered with.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String MacAddress
        {
            get { return _macAddress; }
            set { _macAddress = value; }
        }

        [DataMember(IsRequired = true)]
        public System.Guid SystemVolumeGuid
        {
            get { return _systemVolumeGuid; }
            set { _systemVolumeGuid = value; }
        }

        /// <summary>
        /// Type of Computer
        /// </summary>
        [DataMember(IsRequired = true)] 
        public ComputerType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Alias name of the computer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        /// <summary>
        /// An unique id for a computer.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.Guid ComputerGuid
        {
            get { return _computerGuid; }
            set { _computerGuid = value; }
        }

        /// <summary>
        /// Used to drill-down to geolocate log entries for the computer
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String SecurityIdentifier
        {
            get { return _securityIdentifier; }
            set { _securityIdentifier = value; }
        }

        /// <summary>
        /// Time that the current value of IpAddress was alterred
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime IpAddressAlterTimestamp
        {
            get { return _ipAddressAlterTimestamp; }
            set { _ipAddressAlterTimestamp = value; }
        }

        /// <summary>
        /// The IP Address that the computer was using the last time information was reported by the ClientAgent to the ServerAgent
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String IpAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// Last time the account record was updated
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime AlterTimestamp
        {
            get { return _alterTimestamp; }
            set { _alterTimestamp = value; }
        }

        /// <summary>
        /// Time the account was first created in the database
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.DateTime CreateTimestamp
        {
            get { return _createTimestamp; }
            set { _createTimestamp = value; }
        }

        /// <summary>
        /// The number after GMT (UTC) to specify the time zone 'adjustment' offset.  Also known as Coordinated Universal Time (UTC)
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.Int32 UtcOffset
        {
            get { return _utcOffset; }
            set { _utcOffset = value; }
        }

        /// <summary>
        /// Reported by the client back to the server.  Used for reporting and licensing purposes.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String ServicePackVersion
        {
            get { return _servicePackVersion; }
            set { _servicePackVersion = value; }
        }

        /// <summary>
        /// Reported by the client back to the server.  Used for reporting and licensing purposes.
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String OsVersion
        {
            get { return _osVersion; }
            set { _osVersion = value; }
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
        public System.String LicenseCode
        {
            get { return _licenseCode; }
            set { _licenseCode = value; }
        }

        /// <summary>
        /// Id of the group entity that the computer belongs to
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.Int32 GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        /// <summary>
        /// The client computer's domain name
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.String DomainName
        {
            get { return _domainName; }
            set { _domainName = value; }
        }

        [DataMember(IsRequired = true)]
        public System.Int32 DomainId
        {
            get { return _domainId; }
            set { _domainId = value; }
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
        /// Id of the data record
        /// </summary>
        [DataMember(IsRequired = true)]
        public System.Int32 ComputerId
        {
            get { return _computerId; }
            set { _computerId = value; }
        }
        #endregion
    }

    /// <summary>
    /// Added new function to create new OrderingComputerEntity as ComputerEntity;
    /// </summary>
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class OrderingComputerEntity : ComputerEntity {
        private int _valueForOrdering;

        /// <summary>
        /// Added to order Computer Entity By this Object's Value. Used to increase the performance of order/grouping functions.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ValueForOrdering
        {
            get { return _valueForOrdering; }
            set { _valueForOrdering = value; }
        }
        /// <summary>
        /// Copies every instance field declared on ComputerEntity, including
        /// private and protected ones, so the new object starts with the same state as the source
        /// without listing each member by hand.
        /// </summary>
        public OrderingComputerEntity(ComputerEntity computerEntity) {
            // GetFields with NonPublic only returns private fields declared on the queried type
            // itself, not inherited private ones. Because the type queried is always ComputerEntity,
            // this works for a ComputerEntity source and for any subclass instance passed in.
            foreach (FieldInfo field in typeof(ComputerEntity).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)) {
                // This is a shallow copy. Reference fields such as the license and license type
                // lists are shared with the source, so changing one of those lists through either
                // object changes both.
                field.SetValue(this, field.GetValue(computerEntity));
            }
        }
    }
}

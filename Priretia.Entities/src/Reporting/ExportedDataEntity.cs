/*
 * Describes one data export request and its outcome as a flat record of private fields behind
 * public properties, with no logic of its own. It can be serialized three ways: as a data
 * contract, where every property is required and the member name is the property name; through
 * [Serializable] formatters, which record the private field names; and with XmlSerializer under
 * the schema namespace given in XmlRoot. Renaming a property therefore changes the data contract
 * and XML names, while renaming a field changes formatter output.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.Reporting
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ExportedDataEntity
    {

        #region Member Variables
        /// <summary>
        /// Backing fields have no initializers. Value-type members stay zero, false or
        /// DateTime.MinValue until set, and string fields stay null.
        /// </summary>
        private int _exportedDataId;
        private int _accountId;
        private int _userId;
        private Guid _guid;
        private ReportType _reportType;
        private ReportRenderingFormat _reportRenderingFormat;
        private DataType _dataType;
        private DataView _dataView;
        private string _criteria;
        private int _storageLocationId;
        private string _fileName;
        private long _dataSize;
        private int _documentsProcessed;
        private int _documentCount;
        private ExportRequestStatus _status;
        private string _timeZoneId;
        private DateTime _requestTimestamp;
        private DateTime _alterTimestamp;
        private DateTime _createTimestamp;
        private string _filterGroupName;
        private string _filterComputerName;
        private string _userName;
        private string _storageLocationBasePath;
        private DateTime _expirationDate;
        private string _systemMessage;
        private DateTime _startDate;
        private DateTime _endDate;
        #endregion

        #region Properties
        /// <summary>
        /// Exported Data Start Date
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime StartDate
        {
            // No check here keeps StartDate at or before EndDate; the pair is stored as given.
            get { return this._startDate; }
            set { this._startDate = value; }
        }
        [DataMember(IsRequired = true)]
        public DateTime EndDate
        {
            get { return this._endDate; }
            set { this._endDate = value; }
        }
        /// <summary>
        /// Exported Data System Message
        /// </summary>
        [DataMember(IsRequired = true)]
        public string SystemMessage
        {
            // SystemMessage has no default, so it is null until assigned.
            get { return this._systemMessage; }
            set { this._systemMessage = value; }
        }
        /// <summary>
        /// ExportedData Expiration Timestamp
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime ExpireTimestamp
        {
            // ExpireTimestamp is the data contract and XML name, while the backing field is
            // _expirationDate; field-based formatters see the field name instead.
            get { return this._expirationDate; }
            set { this._expirationDate = value; }
        }
        /// <summary>
        /// ExportedData Base Filepath
        /// </summary>
        [DataMember(IsRequired = true)]
        public string StorageLocationBasePath
        {
            // StorageLocationBasePath, FileName and StorageLocationId are stored separately; this
            // class never combines them into a full path.
            get { return this._storageLocationBasePath; }
            set { this._storageLocationBasePath = value; }
        }
        /// <summary>
        /// ExportedData User Name
        /// </summary>
        [DataMember(IsRequired = true)]
        public string UserName
        {
            // UserName is kept alongside UserId; nothing here checks that the two agree.
            get { return this._userName; }
            set { this._userName = value; }
        }
        /// <summary>
        /// ExportedData Filter Computer Name
        /// </summary>
        [DataMember(IsRequired = true)]
        public string FilterComputerName
        {
            // The filter name strings are kept as given; an unset one is null, not empty.
            get { return this._filterComputerName; }
            set { this._filterComputerName = value; }
        }
        /// <summary>
        /// ExportedData Filter Group Name
        /// </summary>
        [DataMember(IsRequired = true)]
        public string FilterGroupName
        {
            get { return this._filterGroupName; }
            set { this._filterGroupName = value; }
        }
        /// <summary>
        /// ExportedData Create Timestamp
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime CreateTimestamp
        {
            // CreateTimestamp, AlterTimestamp and RequestTimestamp are independent values; no
            // setter updates another, so callers set each one.
            get { return this._createTimestamp; }
            set { this._createTimestamp = value; }
        }
        /// <summary>
        /// ExportedData Alter Timestamp
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime AlterTimestamp
        {
            get { return this._alterTimestamp; }
            set { this._alterTimestamp = value; }
        }
        /// <summary>
        /// ExportedData TimeZone
        /// </summary>
        [DataMember(IsRequired = true)]
        public string TimeZoneId
        {
            // TimeZoneId is held only as a string; no conversion of the DateTime members takes
            // place here.
            get { return this._timeZoneId; }
            set { this._timeZoneId = value; }
        }
        /// <summary>
        /// ExportedData Request Timestamp
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime RequestTimestamp
        {
            get { return this._requestTimestamp; }
            set { this._requestTimestamp = value; }
        }
        /// <summary>
        /// ExportedData Status
        /// </summary>
        [DataMember(IsRequired = true)]
        public ExportRequestStatus Status
        {
            // Status is stored as given; this class enforces no order of transitions between
            // ExportRequestStatus values.
            get { return this._status; }
            set { this._status = value; }
        }
        /// <summary>
        /// ExportedData Document Count
        /// </summary>
        [DataMember(IsRequired = true)]
        public int DocumentCount
        {
            // DocumentCount and DocumentsProcessed are set independently; nothing here keeps
            // DocumentsProcessed within DocumentCount.
            get { return this._documentCount; }
            set { this._documentCount = value; }
        }
        /// <summary>
        /// ExportedData Document Processed
        /// </summary>
        [DataMember(IsRequired = true)]
        public int DocumentsProcessed
        {
            get { return this._documentsProcessed; }
            set { this._documentsProcessed = value; }
        }
        /// <summary>
        /// ExportedData Size
        /// </summary>
        [DataMember(IsRequired = true)]
        public long DataSize
        {
            // DataSize is a long, so sizes beyond the int range fit without overflow.
            get { return this._dataSize; }
            set { this._dataSize = value; }
        }
        /// <summary>
        /// ExportedData FileName
        /// </summary>
        [DataMember(IsRequired = true)]
        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }
        /// <summary>
        /// ExportedData Storage Location
        /// </summary>
        [DataMember(IsRequired = true)]
        public int StorageLocationId
        {
            // StorageLocationId is an int that defaults to 0 when not assigned.
            get { return this._storageLocationId; }
            set { this._storageLocationId = value; }
        }
        /// <summary>
        /// ExportedData Criteria
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Criteria
        {
            // Criteria is kept as an unparsed string.
            get { return this._criteria; }
            set { this._criteria = value; }
        }
        /// <summary>
        /// ExportedData Data View
        /// </summary>
        [DataMember(IsRequired = true)]
        public DataView DataView
        {
            // DataView and DataType are separate members; the class never derives one from the
            // other.
            get { return this._dataView; }
            set { this._dataView = value; }
        }
        /// <summary>
        /// ExportedData Data Type
        /// </summary>
        [DataMember(IsRequired = true)]
        public DataType DataType
        {
            get { return this._dataType; }
            set { this._dataType = value; }
        }
        /// <summary>
        /// ExportedData Report Rendering Format
        /// </summary>
        [DataMember(IsRequired = true)]
        public ReportRenderingFormat ReportRenderingFormat
        {
            // ReportRenderingFormat and ReportType are independent settings stored as given.
            get { return this._reportRenderingFormat; }
            set { this._reportRenderingFormat = value; }
        }
        /// <summary>
        /// ExportedData Report Type
        /// </summary>
        [DataMember(IsRequired = true)]
        public ReportType ReportType
        {
            get { return this._reportType; }
            set { this._reportType = value; }
        }
        /// <summary>
        /// ExportedData GUID
        /// </summary>
        [DataMember(IsRequired = true)]
        public Guid Guid
        {
            get { return this._guid; }
            set { this._guid = value; }
        }
        /// <summary>
        /// ExportedData User ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public int UserId
        {
            get { return this._userId; }
            set { this._userId = value; }
        }
        /// <summary>
        /// ExportedData Account ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public int AccountId
        {
            get { return this._accountId; }
            set { this._accountId = value; }
        }
        /// <summary>
        /// ExportedData ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ExportedDataId
        {
            // ExportedDataId, AccountId and UserId are ints that default to 0 when not assigned.
            get { return this._exportedDataId; }
            set { this._exportedDataId = value; }
        }
        #endregion
    }
}

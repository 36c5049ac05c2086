using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Account;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Definition of one section of a user-activity report: the procedure that produces its data,
    /// the report type, the record limit and the computer type it covers.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ActivityReportSection
    {
        private Guid _guid;
        private string _title;
        private string _description;
        private string _storedProc;
        private ReportType _reportType;
        private int _recordLimit;
        private ComputerType _computerType;

        [DataMember(IsRequired = true)]
        public Guid Guid { get { return _guid; } set { _guid = value; } }

        [DataMember(IsRequired = true)]
        public string Title { get { return _title; } set { _title = value; } }

        [DataMember(IsRequired = true)]
        public string Description { get { return _description; } set { _description = value; } }

        [DataMember(IsRequired = true)]
        public string StoredProc { get { return _storedProc; } set { _storedProc = value; } }

        [DataMember(IsRequired = true)]
        public ReportType ReportType { get { return _reportType; } set { _reportType = value; } }

        [DataMember(IsRequired = true)]
        public int RecordLimit { get { return _recordLimit; } set { _recordLimit = value; } }

        [DataMember(IsRequired = true)]
        public ComputerType ComputerType { get { return _computerType; } set { _computerType = value; } }
    }
}

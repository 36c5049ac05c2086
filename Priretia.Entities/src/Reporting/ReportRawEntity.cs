using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// A stored report as read from sel_Report: what was asked for, where the file is kept and its
    /// state.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ReportRawEntity
    {
        [DataMember] public int ReportId { get; set; }
        [DataMember] public int AccountId { get; set; }
        [DataMember] public int UserId { get; set; }
        [DataMember] public Guid Guid { get; set; }
        [DataMember] public string ReportName { get; set; }
        [DataMember] public ReportType ReportType { get; set; }
        [DataMember] public ReportRenderingFormat ReportRenderingFormat { get; set; }
        [DataMember] public string Criteria { get; set; }
        [DataMember] public int StorageLocationId { get; set; }
        [DataMember] public string FileName { get; set; }
        [DataMember] public long DataSize { get; set; }
        [DataMember] public ReportStatus ReportStatus { get; set; }
        [DataMember] public string SystemMessage { get; set; }
        [DataMember] public DateTime AlterTimestamp { get; set; }
        [DataMember] public DateTime CreateTimestamp { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string StorageLocationBasePath { get; set; }
        [DataMember] public DateTime ExpireTimestamp { get; set; }
    }
}

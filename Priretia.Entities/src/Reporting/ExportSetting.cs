/*
 * Holds export options for recorded data: which data views to include, the report type and a
 * boolean flag, exposed as required data contract members over private fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Reporting
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ExportSetting
    {
        /// <summary>
        /// The initializers give a newly constructed instance an empty list and a Detail report
        /// type. DataContractSerializer creates instances without running them, so deserialized
        /// values come only from the payload.
        /// </summary>
        private List<Monitors.DataView> _recordedDataSections = new List<Priretia.Entities.Monitors.DataView>();
        private ReportType _reportType = ReportType.Detail;
        private bool _seperate;

        [DataMember(IsRequired = true)]
        public List<Priretia.Entities.Monitors.DataView> RecordedDataSections
        {
            get { return this._recordedDataSections; }
            set { this._recordedDataSections = value; }
        }
        [DataMember(IsRequired = true)]
        public ReportType ReportType
        {
            get { return this._reportType; }
            set { this._reportType = value; }
        }
        [DataMember(IsRequired = true)]
        public bool Seperate
        {
            get { return this._seperate; }
            set { this._seperate = value; }
        }
    }
}

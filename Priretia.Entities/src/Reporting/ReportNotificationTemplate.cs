/*
 * Holds two file paths for a report notification, one for the rendered report and one for its HTML
 * form, as required data members.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Event/attachment result of notification generation
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    public class ReportNotificationTemplate
    {
        #region Member Variables

        /// <summary>
        /// Neither path has an initializer, so both are null until set; nothing here checks that
        /// the files exist.
        /// </summary>
        private string _renderedReportPath;
        private string _htmlReportPath;
        #endregion

        #region Properties
        [DataMember(IsRequired = true)]
        public string RenderedReportPath
        {
            get { return _renderedReportPath; }
            set { _renderedReportPath = value; }
        }

        [DataMember(IsRequired = true)]
        public string HtmlReportPath
        {
            get { return _htmlReportPath; }
            set { _htmlReportPath = value; }
        }
        #endregion

        #region Constructors

        public ReportNotificationTemplate() { }
       
        #endregion
    }
}

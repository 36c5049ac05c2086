/*
 * Holds what a dashboard notification is assembled from: two template strings, a rendered report
 * path and a list of WidgetLayout items, each of which bundles a widget with its data points.
 * Every property is a required contract member that does nothing beyond reading or writing its
 * backing field.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities
{

    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DashboardNotificationTemplate
    {

        #region Constructors

        public DashboardNotificationTemplate()
        {
        }

        /// <summary>
        /// The two template strings start empty, while the report path and the layout list start
        /// null until a caller assigns them.
        /// </summary>
        private string _reportTemplate = string.Empty;
        private string _renderedReportPath;
        private string _widgetTemplate = string.Empty;
        private List<WidgetLayout> _widgetLayouts;

        [DataMember(IsRequired = true)]
        public string RenderedReportPath
        {
            get { return _renderedReportPath; }
            set { _renderedReportPath = value; }
        }

        [DataMember(IsRequired = true)]
        public List<WidgetLayout> WidgetLayouts
        {
            get { return _widgetLayouts; }
            set { _widgetLayouts = value; }
        }

        [DataMember(IsRequired = true)]
        public string ReportTemplate
        {
            get { return _reportTemplate; }
            set { _reportTemplate = value; }
        }

        [DataMember(IsRequired = true)]
        public string WidgetTemplate
        {
            get { return _widgetTemplate; }
            set { _widgetTemplate = value; }
        }

        #endregion
    }
}

/*
 * Extends DashboardWidget with a chart type and adds constructors that fill the inherited
 * protected fields directly.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DashboardWidgetEntity : DashboardWidget
    {
        #region Constructors

        /// <summary>
        /// Keeps every inherited default along with the Bar widget type.
        /// </summary>
        public DashboardWidgetEntity()
        {
        }

        /// <summary>
        /// Leaves WidgetCategory and DataType at their enum zero values; use the six-argument
        /// overload to set them as well.
        /// </summary>
        public DashboardWidgetEntity(Guid widgetGuid, string title, string description, DashboardWidgetType widgetType)
        {
            _widgetGuid = widgetGuid;
            _title = title;
            _description = description;
            _widgetType = widgetType;
        }

        /// <summary>
        /// Assigns every field, so none keeps its initializer value.
        /// </summary>
        public DashboardWidgetEntity(Guid widgetGuid, string title, string description, DashboardWidgetType widgetType, DashboardWidgetCategory widgetCategory, Monitors.DataType dataType)
        {
            _widgetGuid = widgetGuid;
            _title = title;
            _description = description;
            _widgetType = widgetType;
            _widgetCategory = widgetCategory;
            _dataType = dataType;
        }

        #endregion

        /// <summary>
        /// Bar is the value kept by objects built with the parameterless constructor.
        /// </summary>
        private DashboardWidgetType _widgetType = DashboardWidgetType.Bar;

        [DataMember(IsRequired = true)]
        public DashboardWidgetType WidgetType
        {
            get { return _widgetType; }
            set { _widgetType = value; }
        }
    }
}

/*
 * Records a widget's placement on a dashboard: its Guid, position and chart type, plus an optional
 * title, description and data type. Because the class implements
 * IComparable<DashboardWidgetSetting>, List.Sort called without a comparer arranges settings by
 * ascending Position. There is no parameterless constructor, and each overload sets a wider subset
 * of the fields.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DashboardWidgetSetting : IComparable<DashboardWidgetSetting>
    {
        #region Constructors

        /// <summary>
        /// Title and description stay empty, and DataType stays at its enum zero value.
        /// </summary>
        public DashboardWidgetSetting(Guid widgetGuid, int position, DashboardWidgetType widgetType)
        {
            _widgetGuid = widgetGuid;
            _position = position;
            _widgetType = widgetType;
        }

        /// <summary>
        /// Adds the title and description, but DataType still keeps its zero value.
        /// </summary>
        public DashboardWidgetSetting(Guid widgetGuid, string title, string description, int position, DashboardWidgetType widgetType)
        {
            _widgetGuid = widgetGuid;
            _title = title;
            _description = description;
            _position = position;
            _widgetType = widgetType;
        }

        public DashboardWidgetSetting(Guid widgetGuid, string title, string description, int position, DashboardWidgetType widgetType, Monitors.DataType dataType)
        {
            _widgetGuid = widgetGuid;
            _title = title;
            _description = description;
            _position = position;
            _widgetType = widgetType;
            _dataType = dataType;
        }
        #endregion

        private Guid _widgetGuid = Guid.Empty;
        private string _title = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Position is the only value that takes part in comparison; no other field affects the
        /// sort order.
        /// </summary>
        private int _position;
        private DashboardWidgetType _widgetType = DashboardWidgetType.Bar;
        private Monitors.DataType _dataType;

        [DataMember(IsRequired = true)]
        public Guid WidgetGuid
        {
            get { return _widgetGuid; }
            set { _widgetGuid = value; }
        }

        [DataMember(IsRequired = true)]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [DataMember(IsRequired = true)]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember(IsRequired = true)]
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        [DataMember(IsRequired = true)]
        public DashboardWidgetType WidgetType
        {
            get { return _widgetType; }
            set { _widgetType = value; }
        }

        [DataMember(IsRequired = true)]
        public Monitors.DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Delegates to int.CompareTo, so a setting at position 2 compared with one at position 5
        /// returns a negative number and sorts first. Equal positions return 0, and because
        /// List.Sort is not stable, the relative order of such settings is not kept.
        /// </summary>
        public int CompareTo(DashboardWidgetSetting obj)
        {
            return _position.CompareTo(obj.Position);
        }

        #endregion
    }
}

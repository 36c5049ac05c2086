/*
 * Describes one dashboard widget by Guid, title, description, category and data type, and serves
 * as the base that DashboardWidgetEntity extends with a widget type. All five values are required
 * contract members with pass-through properties.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DashboardWidget
    {
        #region Constructors

        public DashboardWidget()
        {
        }

        #endregion

        /// <summary>
        /// Fields are protected so that derived constructors, such as those in
        /// DashboardWidgetEntity, can assign them directly instead of through the setters; the Guid
        /// starts as Guid.Empty and the strings start empty rather than null.
        /// </summary>
        protected Guid _widgetGuid = Guid.Empty;
        protected string _title = string.Empty;
        protected string _description = string.Empty;
        protected DashboardWidgetCategory _widgetCategory;
        protected Monitors.DataType _dataType;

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
        public DashboardWidgetCategory WidgetCategory
        {
            get { return _widgetCategory; }
            set { _widgetCategory = value; }
        }

        [DataMember(IsRequired = true)]
        public Monitors.DataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
    }
}

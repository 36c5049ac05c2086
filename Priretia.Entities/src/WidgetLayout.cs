/*
 * Bundles one widget's description with its data points, an optional image, a hyperlink and a
 * clickable flag; DashboardNotificationTemplate holds a list of these. All five are required data
 * members with pass-through properties.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class WidgetLayout
    {
        #region Constructors

        public WidgetLayout()
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// False by default, and nothing here ties it to whether Hyperlink is set.
        /// </summary>
        private bool _clickable;
        /// <summary>
        /// Hyperlink starts empty, whereas Image, WidgetDataList and WidgetEntity start null and
        /// must be assigned before use.
        /// </summary>
        private string _hyperlink = string.Empty;
        private byte[] _image;
        private List<DashboardWidgetDataEntity> _widgetDataList;
        private DashboardWidgetEntity _widgetEntity;

        #endregion

        #region Properties

        [DataMember(IsRequired = true)]
        public bool Clickable
        {
            get { return _clickable; }
            set { _clickable = value; }
        }

        [DataMember(IsRequired = true)]
        public string Hyperlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }

        [DataMember(IsRequired = true)]
        public byte[] Image
        {
            get { return _image; }
            set { _image = value; }
        }

        [DataMember(IsRequired = true)]
        public DashboardWidgetEntity WidgetEntity
        {
            get { return _widgetEntity; }
            set { _widgetEntity = value; }
        }

        [DataMember(IsRequired = true)]
        public List<DashboardWidgetDataEntity> WidgetDataList
        {
            get { return _widgetDataList; }
            set { _widgetDataList = value; }
        }

        #endregion
    }
}

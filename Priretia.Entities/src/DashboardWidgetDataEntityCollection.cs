/*
 * Groups the data points of one widget under that widget's Guid, exposed as required public fields
 * rather than properties.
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
    public class DashboardWidgetDataEntityCollection
    {
        /// <summary>
        /// Field initializers run first, so passing null for dataPoints replaces the empty default
        /// list with null.
        /// </summary>
        public DashboardWidgetDataEntityCollection(Guid widgetGuid, List<DashboardWidgetDataEntity> dataPoints)
        {
            WidgetGuid = widgetGuid;
            DataPoints = dataPoints;
        }

        [DataMember(IsRequired = true)]
        public Guid WidgetGuid = Guid.Empty;
       
        [DataMember(IsRequired = true)]
        public List<DashboardWidgetDataEntity> DataPoints = new List<DashboardWidgetDataEntity>();

    }
}

/*
 * Represents one data point of a widget: a name and its display label, a long value and its
 * display label, and a list of free-form string pairs. Either constructor leaves AdditionalData as
 * a fresh empty list because the field initializer runs before the constructor body, so callers
 * can add to it without a null check.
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
    public class DashboardWidgetDataEntity
    {
        #region Constructors

        public DashboardWidgetDataEntity()
        {
        }

        /// <summary>
        /// Copies the four values exactly as given; passing null for a string replaces its
        /// empty-string default with null.
        /// </summary>
        public DashboardWidgetDataEntity(string name, string nameLabel, long value, string valueLabel)
        {
            _name = name;
            _nameLabel = nameLabel;
            _value = value;
            _valueLabel = valueLabel;
        }

        #endregion

        #region Fields

        private string _name = string.Empty;
        private string _nameLabel = string.Empty;
        private long _value;
        private string _valueLabel = string.Empty;
        /// <summary>
        /// A list of pairs rather than a dictionary, so duplicate keys are kept and insertion order
        /// is preserved.
        /// </summary>
        private List<KeyValuePair<string, string>> _additionalData = new List<KeyValuePair<string, string>>();

        #endregion

        #region Properties

        [DataMember(IsRequired = true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(IsRequired = true)]
        public string NameLabel
        {
            get { return _nameLabel; }
            set { _nameLabel = value; }
        }

        [DataMember(IsRequired = true)]
        public long Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember(IsRequired = true)]
        public string ValueLabel
        {
            get { return _valueLabel; }
            set { _valueLabel = value; }
        }

        [DataMember(IsRequired = true)]
        public List<KeyValuePair<string, string>> AdditionalData
        {
            get { return _additionalData; }
            set { _additionalData = value; }
        }

        #endregion
    }
}

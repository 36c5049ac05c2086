using System;
using System.Collections.Generic;

namespace Priretia.Entities.Net.Mail
{
    /// <summary>
    /// One demographic value of a mailing-list recipient, identified by its demographic id.
    /// </summary>
    public class CodedProperty
    {
        private int _demographicId;
        private string _value;

        public CodedProperty(int demographicId, string value)
        {
            _demographicId = demographicId;
            _value = value;
        }

        /// <summary>
        /// Copies the other property, so changing the copy leaves the original as it was.
        /// </summary>
        public CodedProperty(CodedProperty other)
            : this(other.DemographicId, other.Value)
        {
        }

        public int DemographicId { get { return _demographicId; } }

        public string Value { get { return _value; } set { _value = value; } }
    }

    /// <summary>
    /// The demographic values of one recipient, in the order they were added.
    /// </summary>
    public class CodedPropertyCollection
    {
        private List<CodedProperty> _items = new List<CodedProperty>();

        public List<CodedProperty> Items { get { return _items; } }

        public int Count { get { return _items.Count; } }

        public void Add(CodedProperty property)
        {
            _items.Add(property);
        }
    }
}

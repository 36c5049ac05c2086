/*
 * Extends IdNameObject with an occurrence count and a list of Pattern objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    [DataContract]
    [Serializable]
    public class PatternSet : IdNameObject
    {
        private int _occurrences;
        private List<Pattern> _patterns;

        [DataMember(IsRequired = true)]
        public int Occurrences
        {
            get { return this._occurrences; }
            set { this._occurrences = value; }
        }

        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer leaves Patterns out; the
        /// list starts null.
        /// </summary>
        public List<Pattern> Patterns
        {
            get { return this._patterns; }
            set { this._patterns = value; }
        }
    }
}

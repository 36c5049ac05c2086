/*
 * One alert word category reference inside a settings condition: the category id, an occurrence
 * count, an exclude flag and an email policy coverage value, all public required data contract
 * fields.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class ConditionAlertWordCategory
    {
        [DataMember(IsRequired = true)]
        public int AlertWordCategoryId;

        [DataMember(IsRequired = true)]
        public int Occurrences;

        [DataMember(IsRequired = true)]
        public bool IsExclude;

        [DataMember(IsRequired = true)]
        public Coverage EmailPolicyCoverage;
    }
}

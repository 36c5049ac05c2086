/*
 * Settings condition as public fields: a ConditionFlag value plus lists of alert word category
 * entries and file type categories, all required data contract members; the lists are null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Condition
    {
        [DataMember(IsRequired = true)]
        public ConditionFlag Flags;
        [DataMember(IsRequired = true)]
        public List<ConditionAlertWordCategory> AlertWordCategories;
        [DataMember(IsRequired = true)]
        public List<IdNameObject> FileTypeCategories;
    }
}

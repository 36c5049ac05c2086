/*
 * Adds no members to IdNameObject, giving severities their own serialized type.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    [DataContract]
    [Serializable]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Severity : IdNameObject
	{
	}
}

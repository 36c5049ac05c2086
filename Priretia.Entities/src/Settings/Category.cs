using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Settings
{
    /// <summary>
    /// Base of the website, executable, website-block and alert-word screenshot categories: an id
    /// and a name.
    /// </summary>
    [System.Serializable]
    [DataContract()]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Category : IdNameObject
    {
    }
}

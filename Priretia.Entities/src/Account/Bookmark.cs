using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Account {
    /// <summary>
    /// Bookmark describes a URL and its friendly name (i.e. bookmark name) that will be displayed on computers that use bookmarks
    /// </summary>
    /// <remarks>An ALTER to the database will be needed for bookmarks.IsActive before this class can be used</remarks>
    [Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class Bookmark : IdNameObject {
    }
}

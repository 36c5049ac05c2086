/*
 * Carries a matched file's path together with the path of the index it came from. Both are
 * optional data members whose defaults are empty strings rather than null.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities
{
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DtSearchResult
    {
        private string _filePath = string.Empty;
        private string _indexPath = string.Empty;

        [DataMember]
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        [DataMember]
        public string IndexPath
        {
            get { return _indexPath; }
            set { _indexPath = value; }
        }
    }
}

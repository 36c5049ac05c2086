using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Account;

namespace Priretia.Entities.Monitors
{
    /// <summary>
    /// One recorded-data section chosen for an export or report: a data view of one computer type.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class DataViewEntity
    {
        private DataView _dataView;
        private ComputerType _computerType;

        public DataViewEntity()
        {
        }

        public DataViewEntity(DataView dataView, ComputerType computerType)
        {
            _dataView = dataView;
            _computerType = computerType;
        }

        [DataMember(IsRequired = true)]
        public DataView DataView { get { return _dataView; } set { _dataView = value; } }

        [DataMember(IsRequired = true)]
        public ComputerType ComputerType { get { return _computerType; } set { _computerType = value; } }
    }
}

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Priretia.Entities.Notifications
{
    /// <summary>
    /// Criteria of a scheduled idle-time report: the working hours, as minutes from midnight, and
    /// the days of the week it covers.
    /// </summary>
    [Serializable]
    [DataContract]
    [XmlRoot(Namespace = @"PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
    public class IdleTime
    {
        private int _startMinutes;
        private int _endMinutes;
        private bool _mon;
        private bool _tue;
        private bool _wed;
        private bool _thu;
        private bool _fri;
        private bool _sat;
        private bool _sun;

        [DataMember(IsRequired = true)]
        public int StartMinutes { get { return _startMinutes; } set { _startMinutes = value; } }

        [DataMember(IsRequired = true)]
        public int EndMinutes { get { return _endMinutes; } set { _endMinutes = value; } }

        [DataMember(IsRequired = true)]
        public bool Mon { get { return _mon; } set { _mon = value; } }

        [DataMember(IsRequired = true)]
        public bool Tue { get { return _tue; } set { _tue = value; } }

        [DataMember(IsRequired = true)]
        public bool Wed { get { return _wed; } set { _wed = value; } }

        [DataMember(IsRequired = true)]
        public bool Thu { get { return _thu; } set { _thu = value; } }

        [DataMember(IsRequired = true)]
        public bool Fri { get { return _fri; } set { _fri = value; } }

        [DataMember(IsRequired = true)]
        public bool Sat { get { return _sat; } set { _sat = value; } }

        [DataMember(IsRequired = true)]
        public bool Sun { get { return _sun; } set { _sun = value; } }
    }
}

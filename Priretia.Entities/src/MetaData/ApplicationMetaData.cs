/*
 * Carries one recorded application session (its start and end times, duration and active time,
 * window title, executable details and flags) as a serializable record, and tests rule conditions
 * against it. A caller holding a MetaData reference downcasts it with Convert, then asks Eval
 * whether one condition holds. The condition is given as a field key, an operator name and a value
 * string. Eval parses the value string into the field's type on each call and compares it with the
 * backing field. Because its answer starts as true, a field key or operator it does not recognize
 * counts as a match.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// DataContractSerializer writes only the DataMember properties. Each of them is marked
	/// IsRequired, so reading a payload that lacks any one throws a SerializationException instead
	/// of leaving a default.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
    [KnownType(typeof(ApplicationFilter))]
	public class ApplicationMetaData : MetaData
	{
        /// <summary>
        /// Backing fields for the properties below. Eval reads these fields directly rather than
        /// through the properties.
        /// </summary>
        private DateTime _StartTime;
        private DateTime _EndTime;
        private Int32 _Duration;
        private Int32 _ActiveTime;
        private String _WindowTitle;
        private String _ExecutableName;
        private String _ExecutableDescription;
        private Int32 _Productive;
        private int _ExecutableId;
        private int _ExecutableCategoryId;
        private Boolean _InstalledApp;

        #region public properties.

        /// <summary>
        /// The start time value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value; }
        }

        /// <summary>
        /// The end time value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public DateTime EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        /// <summary>
        /// The duration value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int32 Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }

        /// <summary>
        /// The active time value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int32 ActiveTime
        {
            get { return _ActiveTime; }
            set { _ActiveTime = value; }
        }

        /// <summary>
        /// The window title value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String WindowTitle
        {
            get { return _WindowTitle; }
            set { _WindowTitle = value; }
        }

        /// <summary>
        /// The executable name value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String ExecutableName
        {
            get { return _ExecutableName; }
            set { _ExecutableName = value; }
        }

        /// <summary>
        /// The executable description value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String ExecutableDescription
        {
            get { return _ExecutableDescription; }
            set { _ExecutableDescription = value; }
        }

        /// <summary>
        /// The productive value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Int32 Productive
        {
            get { return _Productive; }
            set { _Productive = value; }
        }

        /// <summary>
        /// The executable id value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ExecutableId
        {
            get { return _ExecutableId; }
            set { _ExecutableId = value; }
        }

        /// <summary>
        /// The category id value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int ExecutableCategoryId
        {
            get { return _ExecutableCategoryId; }
            set { _ExecutableCategoryId = value; }
        }

        /// <summary>
        /// The installed app value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Boolean InstalledApp
        {
            get { return _InstalledApp; }
            set { _InstalledApp = value; }
        }


        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static ApplicationMetaData Convert(MetaData metaData)
        {
            // A plain cast. An instance of another MetaData subclass throws InvalidCastException,
            // and a null argument comes back as null.
            return (ApplicationMetaData)metaData;
        }

        /// <summary>
        /// Tests one condition against this record. The recognized keys are the computer id,
        /// duration, active time, the start and end timestamps and the blocked flag. Each parses
        /// strValue on every call, so a malformed value throws rather than returning false.
        /// </summary>
        public override bool Eval(string strField, string strOperator, string strValue)
        {
            // Default answer. A field key outside the switch, or an operator a case does not
            // handle, such as greaterThan on application_computer, leaves this true.
            Boolean result = true;

            switch (strField)
            {
                case "application_computer":
                    if (strOperator == "equalTo")
                    {
                        // _ComputerId comes from the MetaData base. Int32.Parse throws
                        // FormatException for text such as "abc" and OverflowException beyond the
                        // Int32 range, and "42" matches only computer 42.
                        result = (_ComputerId == Int32.Parse(strValue));
                    }
                    else if (strOperator == "notEqualTo")
                    {
                        result = !(_ComputerId == Int32.Parse(strValue));
                    }
                    break;
                case "application_duration":
                case "application_active":
                    // Both keys share one comparison block: application_duration reads _Duration
                    // and application_active reads _ActiveTime. With _ActiveTime at 300,
                    // application_active greaterThan "120" is true and lessThanEqual "120" is
                    // false.
                    Int32 duration = (strField == "application_duration") ? _Duration : _ActiveTime;
                    if (strOperator == "equalTo")
                    {
                        result = (duration == Int32.Parse(strValue));
                    }
                    else if (strOperator == "notEqualTo")
                    {
                        result = !(duration == Int32.Parse(strValue));
                    }
                    else if (strOperator == "greaterThan")
                    {
                        result = (duration > Int32.Parse(strValue));
                    }
                    else if (strOperator == "greaterThanEqual")
                    {
                        result = (duration >= Int32.Parse(strValue));
                    }
                    else if (strOperator == "lessThan")
                    {
                        result = (duration < Int32.Parse(strValue));
                    }
                    else if (strOperator == "lessThanEqual")
                    {
                        result = (duration <= Int32.Parse(strValue));
                    }
                    break;
                case "application_executetimestamp":
                case "application_terminatetimestamp":
                    // application_executetimestamp compares the start time and
                    // application_terminatetimestamp compares the end time, using the same six
                    // operators as the duration block.
                    DateTime dt = (strField == "application_executetimestamp") ? _StartTime : _EndTime;
                    if (strOperator == "equalTo")
                    {
                        // DateTime.Parse reads strValue with the current culture's formats, and
                        // equality is exact to the tick. A value given only to the minute
                        // therefore equals only a stored time whose seconds and fractions are
                        // zero.
                        result = (dt == DateTime.Parse(strValue));
                    }
                    else if (strOperator == "notEqualTo")
                    {
                        result = (dt != DateTime.Parse(strValue));
                    }
                    else if (strOperator == "greaterThan")
                    {
                        result = (dt > DateTime.Parse(strValue));
                    }
                    else if (strOperator == "greaterThanEqual")
                    {
                        result = (dt >= DateTime.Parse(strValue));
                    }
                    else if (strOperator == "lessThan")
                    {
                        result = (dt < DateTime.Parse(strValue));
                    }
                    else if (strOperator == "lessThanEqual")
                    {
                        result = (dt <= DateTime.Parse(strValue));
                    }
                    break;
                // The operator is not read here. Boolean.Parse accepts "true" or "false" in any
                // letter case and throws FormatException otherwise. "true" matches a record whose
                // start and end times are identical, and "false" matches one whose times differ.
                case "application_blocked":
                    if (Boolean.Parse(strValue))
                    {
                        result = (_StartTime == _EndTime);
                    }
                    else
                    {
                        result = (_StartTime != _EndTime);
                    }
                    break;
            }
            
            return result;
        }

		#endregion
	} 
	#endregion
}

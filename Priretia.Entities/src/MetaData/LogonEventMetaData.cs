/*
 * Carries one logon event (its event type, the type's name, an IP address and a remote host) as a
 * serializable record, and tests rule conditions against it. Convert downcasts a MetaData
 * reference, and Eval checks one condition on the computer id, IP address, remote host, event type
 * or capture time. Eval parses the value string on each call. Unlike the email record, a null or
 * empty text field is not compared at all and reports a match.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// The first three DataMember properties are IsRequired, so DataContractSerializer throws if
	/// one is missing on read. RemoteHost is optional and stays null when absent.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
	public class LogonEventMetaData : MetaData
	{
        /// <summary>
        /// Eval compares the event type by its integer value. The name string is carried alongside
        /// and is not read by Eval.
        /// </summary>
        private LogonEventType _logonEventType;
        private String _logonEventTypeName;
        private String _ipAddress;
        private String _remoteHost;

        #region public properties.
        
        /// <summary>
        /// The captured logon event type value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public LogonEventType LogonEventType
        {
            get { return _logonEventType; }
            set { _logonEventType = value; }
        }

        /// <summary>
        /// The captured logon event type name value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String LogonEventTypeName
        {
            get { return _logonEventTypeName; }
            set { _logonEventTypeName = value; }
        }

        /// <summary>
        /// The logon event ipaddress value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }

        /// <summary>
        /// The captured remote host value.
        /// </summary>
        [DataMember()]
        public virtual String RemoteHost
        {
            get { return _remoteHost; }
            set { _remoteHost = value; }
        }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static LogonEventMetaData Convert(MetaData metaData)
        {
            // A plain cast. Another MetaData subclass throws InvalidCastException, and null passes
            // through as null.
            return (LogonEventMetaData)metaData;
        }

        /// <summary>
        /// Text keys take equalTo, notEqualTo, includes and doesNotInclude, and the type key takes
        /// equalTo and notEqualTo. The capture time takes those two plus the four ordering
        /// operators.
        /// </summary>
        public override bool Eval(string strField, string strOperator, string strValue)
        {
            Boolean result = true;

            switch (strField)
            {
                case "logonevent_computer":
                case "logonevent_ipaddress":
                case "logonevent_remotehost":
                    String strSource = String.Empty;
                    switch (strField)
                    {
                        case "logonevent_computer": strSource = _ComputerId.ToString(); break;
                        case "logonevent_ipaddress": strSource = _ipAddress; break;
                        case "logonevent_remotehost": strSource = _remoteHost; break;
                    }
                    // When the chosen text is null or empty, no operator is evaluated and result
                    // stays true. A record with no remote host therefore matches both equalTo and
                    // notEqualTo for any value.
                    if (!String.IsNullOrEmpty(strSource))
                    {
                        if (strOperator == "equalTo")
                        {
                            result = (String.Compare(strSource, strValue, true) == 0);
                        }
                        else if (strOperator == "notEqualTo")
                        {
                            result = (String.Compare(strSource, strValue, true) != 0);
                        }
                        else if (strOperator == "includes")
                        {
                            result = (strSource.IndexOf(strValue) == -1) ? false : true;
                        }
                        else if (strOperator == "doesNotInclude")
                        {
                            result = (strSource.IndexOf(strValue) == -1);
                        }
                    }
                    break;
                case "logonevent_type":
                    if (strOperator == "equalTo")
                    {
                        // The enum is cast to its underlying int, so strValue must be the numeric
                        // value. A member name instead of a number makes Int32.Parse throw
                        // FormatException.
                        result = ((int)_logonEventType == Int32.Parse(strValue));
                    }
                    else if (strOperator == "notEqualTo")
                    {
                        result = !((int)_logonEventType == Int32.Parse(strValue));
                    }
                    break;
                case "logonevent_capturetimestamp":
                    // _CaptureTimestamp is inherited from MetaData. DateTime.Parse reads strValue
                    // in the current culture, and equality is exact to the tick.
                    DateTime dt = _CaptureTimestamp;
                    if (strOperator == "equalTo")
                    {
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
            }

            return result;
        }

        #endregion
    }
	#endregion
}

/*
 * Carries one captured email (its addresses, subject, bodies, dates, direction, attachment flag
 * and pattern text) as a serializable record, and tests rule conditions against it. Convert
 * downcasts a MetaData reference to this type, and Eval then checks one condition given as a field
 * key, an operator name and a value string. Text fields are compared case-insensitively for
 * equality but case-sensitively for substring tests. Dates and ids are parsed from the value on
 * every call, and alert-word tests fetch a pattern list through Helper.SelectPatternSetPatterns.
 * An unrecognized field or operator leaves the answer true.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// The first six DataMember properties are IsRequired, so DataContractSerializer throws if one
	/// is missing on read. The rest are optional and keep their default when absent: null, zero or
	/// DateTime.MinValue.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
	public class EmailMetaData : MetaData
	{
        /// <summary>
        /// Backing fields read directly by Eval, except the text body, which Eval reads through the
        /// virtual TextBody property.
        /// </summary>
        private String _From;
        /// <summary>
        /// To, Cc and Bcc are single strings. Eval tests equality against the whole string and
        /// substring inclusion anywhere in it, without splitting it into addresses.
        /// </summary>
        private String _To;
        private String _Cc;
        private String _Bcc;
        private Boolean _HasAttachments;
        private String _Subject;
        private int _StorageLocationId;
        /// <summary>
        /// Read by the email_alertword case of Eval: alertWordIsPresent checks that it is
        /// non-empty, and includes or doesNotInclude search it for each pattern's text.
        /// </summary>
        private String _Patterns;
        private String _EmailTypeName;
        private int _EmailTypeId;
        private String _TextBody;
        private String _HtmlBody;
        private DateTime _SentDate;
        private DateTime _ReceivedDate;
        /// <summary>
        /// True for sent mail; the email_sent case compares it with the parsed value.
        /// </summary>
        private Boolean _Sent;
        
        #region public properties.
        
        /// <summary>
        /// The captured from value.
        /// </summary>
        [DataMember(IsRequired = true)]
		public String From
		{
			get { return _From; }
			set { _From = value; }
		}

        /// <summary>
        /// The captured to value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String To
        {
            get { return _To; }
            set { _To = value; }
        }

        /// <summary>
        /// The captured cc value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Cc
        {
            get { return _Cc; }
            set { _Cc = value; }
        }

        /// <summary>
        /// The captured bcc value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Bcc
        {
            get { return _Bcc; }
            set { _Bcc = value; }
        }

        /// <summary>
        /// The captured has attachments value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Boolean HasAttachments
        {
            get { return _HasAttachments; }
            set { _HasAttachments = value; }
        }

        /// <summary>
        /// The captured subject value.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        /// <summary>
        /// The captured storage location id value.
        /// </summary>
        [DataMember()]
        public virtual int StorageLocationId
        {
            get { return _StorageLocationId; }
            set { _StorageLocationId = value; }
        }

        /// <summary>
        /// The captured patterns value.
        /// </summary>
        [DataMember()]
        public virtual String Patterns
        {
            get { return _Patterns; }
            set { _Patterns = value; }
        }

        /// <summary>
        /// The captured email type name value.
        /// </summary>
        [DataMember()]
        public virtual String EmailTypeName
        {
            get { return _EmailTypeName; }
            set { _EmailTypeName = value; }
        }

        /// <summary>
        /// The captured email type id value.
        /// </summary>
        [DataMember()]
        public virtual int EmailTypeId
        {
            get { return _EmailTypeId; }
            set { _EmailTypeId = value; }
        }

        /// <summary>
        /// The captured text body value.
        /// </summary>
        [DataMember()]
        public virtual String TextBody
        {
            get { return _TextBody; }
            set { _TextBody = value; }
        }

        /// <summary>
        /// The captured html body value.
        /// </summary>
        [DataMember()]
        public virtual String HtmlBody
        {
            get { return _HtmlBody; }
            set { _HtmlBody = value; }
        }

        /// <summary>
        /// The captured sent date value.
        /// </summary>
        [DataMember()]
        public virtual DateTime SentDate
        {
            get { return _SentDate; }
            set { _SentDate = value; }
        }

        /// <summary>
        /// The captured received date value.
        /// </summary>
        [DataMember()]
        public virtual DateTime ReceivedDate
        {
            get { return _ReceivedDate; }
            set { _ReceivedDate = value; }
        }

        /// <summary>
        /// The captured sent value.
        /// </summary>
        [DataMember()]
        public virtual Boolean Sent
        {
            get { return _Sent; }
            set { _Sent = value; }
        }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static EmailMetaData Convert(MetaData metaData)
        {
            // A plain cast. Another MetaData subclass throws InvalidCastException, and null passes
            // through as null.
            return (EmailMetaData)metaData;
        }

        /// <summary>
        /// Tests one condition against this message. Text, date and type keys use the operator
        /// names checked in each case. email_sent ignores the operator, and email_alertword and
        /// email_attachment have operator names of their own.
        /// </summary>
        public override bool Eval(string strField, string strOperator, string strValue)
        {
            // Default answer when the field key or operator is not handled below.
            Boolean result = true;

            switch (strField)
            {
                case "email_body":
                case "email_computer":
                case "email_from":
                case "email_to":
                case "email_cc":
                case "email_bcc":
                case "email_subject":
                    // Picks the text to compare: either the computer id as its decimal digits or
                    // one of the stored strings. email_body reads TextBody rather than HtmlBody,
                    // and reads it through the virtual property, so a subclass override is what
                    // gets compared.
                    String strSource = String.Empty;
                    switch (strField)
                    {
                        case "email_computer": strSource = _ComputerId.ToString(); break;
                        case "email_from": strSource = _From; break;
                        case "email_to": strSource = _To; break;
                        case "email_cc": strSource = _Cc; break;
                        case "email_bcc": strSource = _Bcc; break;
                        case "email_subject": strSource = _Subject; break;
                        case "email_body": strSource = TextBody; break;
                    }
                    // A null source is compared as an empty string, so equalTo and includes do not
                    // match a missing Cc or subject, while notEqualTo and doesNotInclude do.
                    strSource = strSource ?? String.Empty;
                    if (strOperator == "equalTo")
                    {
                        // String.Compare with ignoreCase true uses the current culture, so "Budget
                        // Report" equals "budget report".
                        result = (String.Compare(strSource, strValue, true) == 0);
                    }
                    else if (strOperator == "notEqualTo")
                    {
                        result = (String.Compare(strSource, strValue, true) != 0);
                    }
                    else if (strOperator == "includes")
                    {
                        // IndexOf(string) is case-sensitive, so the subject "Budget Report"
                        // includes "Report" but not "report". An empty strValue is found at index
                        // 0 and always counts as included, while a null strValue throws
                        // ArgumentNullException.
                        result = (strSource.IndexOf(strValue) == -1) ? false : true;
                    }
                    else if (strOperator == "doesNotInclude")
                    {
                        result = (strSource.IndexOf(strValue) == -1);
                    }
                    break;
                case "email_sentdate":
                case "email_receiveddate":
                    // email_sentdate compares _SentDate and email_receiveddate compares
                    // _ReceivedDate. DateTime.Parse reads strValue with the current culture, and
                    // equality is exact to the tick.
                    DateTime dt = (strField == "email_sentdate") ? _SentDate : _ReceivedDate;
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
                case "email_type":
                    if (strOperator == "equalTo")
                    {
                        // The type is compared by its numeric id, so strValue must be an integer;
                        // EmailTypeName plays no part.
                        result = (_EmailTypeId == Int32.Parse(strValue));
                    }
                    else if (strOperator == "notEqualTo")
                    {
                        result = !(_EmailTypeId == Int32.Parse(strValue));
                    }
                    break;
                case "email_sent":
                    // The operator is not read for this field. "true" matches sent mail and
                    // "false" matches received mail.
                    Boolean isSent = Boolean.Parse(strValue);
                    if (isSent)
                    {
                        result = _Sent == isSent;
                    }
                    else
                    {
                        result = _Sent == isSent;
                    }
                    break;
                case "email_alertword":
                    if (strOperator == "alertWordIsPresent")
                    {
                        // alertWordIsPresent ignores strValue and is true whenever _Patterns is
                        // neither null nor empty.
                        result = !String.IsNullOrEmpty(_Patterns);
                    }
                    else if (strOperator == "includes")
                    {
                        // strValue is a pattern-set id. The list is fetched before _Patterns is
                        // checked, so the lookup runs even when the outcome is already false.
                        List<Settings.Pattern> patterns = Helper.SelectPatternSetPatterns(Int32.Parse(strValue));
                        if (!String.IsNullOrEmpty(_Patterns))
                        {
                            // Each pass overwrites result, and the loop stops at the first pattern
                            // found, so the outcome is true if any pattern text occurs in
                            // _Patterns. With _Patterns "salary,bonus" and patterns "budget" then
                            // "bonus", the first pass gives false and the second gives true. An
                            // empty list never enters the loop and leaves the default true.
                            foreach (Settings.Pattern pattern in patterns)
                            {
                                result = _Patterns.IndexOf(pattern.PatternText) == -1 ? false : true;
                                if (result)
                                {
                                    break;
                                }
                            }
                        }
                        else 
                        {
                            result = false;
                        }
                    }
                    else if (strOperator == "doesNotInclude")
                    {
                        // Same fetch as for includes. Here result stays true while each pattern is
                        // absent, and the loop stops at the first one present, so a single match
                        // makes it false.
                        List<Settings.Pattern> patterns = Helper.SelectPatternSetPatterns(Int32.Parse(strValue));
                        if (!String.IsNullOrEmpty(_Patterns))
                        {
                            foreach (Settings.Pattern pattern in patterns)
                            {
                                result = _Patterns.IndexOf(pattern.PatternText) == -1;
                                if (!result)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // With no stored pattern text, no pattern can be present, so
                            // doesNotInclude holds.
                            result = true;
                        }
                    }
                    break;
                case "email_attachment":
                    if (strOperator == "attachmentIsPresent")
                    {
                        // attachmentIsPresent and attachmentIsNotPresent read only
                        // _HasAttachments; strValue is not used.
                        result = this._HasAttachments;
                    }
                    else if (strOperator == "attachmentIsNotPresent")
                    {
                        result = !this._HasAttachments;
                    }
                    break;
            }

            return result;
        }
        #endregion
    }
	#endregion
}

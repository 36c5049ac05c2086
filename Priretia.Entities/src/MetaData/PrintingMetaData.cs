/*
 * Carries one print job (its printer and document names, data type, output file, stored filename,
 * storage location and pattern text) as a serializable record, and tests rule conditions against
 * it. Convert downcasts a MetaData reference, and Eval checks one condition on the computer id,
 * printer name, document name or capture time. A text condition is skipped when the stored text is
 * null or empty, and so reports a match. An unrecognized field or operator also leaves the answer
 * true.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	#region type declaration.
	/// <summary>
	/// StorageLocationId and Filename are IsRequired DataMembers, so DataContractSerializer throws
	/// if either is missing on read. The other members are optional and stay null when absent.
	/// </summary>
	[Serializable]
	[DataContract()]
	[XmlRoot(Namespace="PrisaNix/xml/v1/schema/PrisaNixSchema.xsd")]
	public class PrintingMetaData : MetaData
	{
        /// <summary>
        /// Of these fields, Eval reads only _printerName and _documentName; the rest are only
        /// exposed through their properties.
        /// </summary>
        private String _printerName;
        private string _documentName;
        private string _dataType;
        private string _outputFile;
        private string _filename;
        private int _storageLocationId;
        private String _Patterns;

        /// <summary>
        /// Gets or sets the storage location id.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int StorageLocationId
        {
            get { return _storageLocationId; }
            set { _storageLocationId = value; }
        }

        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        [DataMember(IsRequired = true)]
        public String Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        /// <summary>
        /// The captured printer name.
        /// </summary>
        [DataMember()]
        public virtual String PrinterName
        {
            get { return _printerName; }
            set { _printerName = value; }
        }

        /// <summary>
        /// The captured document name.
        /// </summary>
        [DataMember()]
        public virtual String DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        /// <summary>
        /// The captured data type.
        /// </summary>
        [DataMember()]
        public virtual String DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// The captured output file.
        /// </summary>
        [DataMember()]
        public virtual String OutputFile
        {
            get { return _outputFile; }
            set { _outputFile = value; }
        }

        /// <summary>
        /// The captured patterns.
        /// </summary>
        [DataMember()]
        public virtual String Patterns
        {
            get { return _Patterns; }
            set { _Patterns = value; }
        }

        /// <summary>
        /// Converts the metadata to a monitor type.
        /// </summary>
        /// <param name="metaData">The metaData.</param>
        /// <returns></returns>
        public static PrintingMetaData Convert(MetaData metaData)
        {
            // A plain cast. Another MetaData subclass throws InvalidCastException, and null passes
            // through as null.
            return (PrintingMetaData)metaData;
        }

        /// <summary>
        /// Text keys take equalTo, notEqualTo, includes and doesNotInclude.
        /// printing_capturetimestamp takes the first two plus greaterThan, greaterThanEqual,
        /// lessThan and lessThanEqual.
        /// </summary>
        public override bool Eval(string strField, string strOperator, string strValue)
        {
            Boolean result = true;

            switch (strField)
            {
                case "printing_computer":
                case "printing_printername":
                case "printing_documentname":
                    String strSource = String.Empty;
                    switch (strField)
                    {
                        // The computer id becomes its decimal digits, so equalTo "7" matches only
                        // computer 7, while includes "7" also matches computers 17 or 70.
                        case "printing_computer": strSource = _ComputerId.ToString(); break;
                        case "printing_printername": strSource = _printerName; break;
                        case "printing_documentname": strSource = _documentName; break;
                    }
                    // A null or empty printer or document name skips every operator and leaves
                    // result true, so such a job matches equalTo and doesNotInclude alike.
                    if (!String.IsNullOrEmpty(strSource))
                    {
                        if (strOperator == "equalTo")
                        {
                            // Case-insensitive under the current culture: the printer
                            // "Office-Laser" equals "office-laser".
                            result = (String.Compare(strSource, strValue, true) == 0);
                        }
                        else if (strOperator == "notEqualTo")
                        {
                            result = (String.Compare(strSource, strValue, true) != 0);
                        }
                        else if (strOperator == "includes")
                        {
                            // IndexOf(string) is case-sensitive: the document "Q3 Report.docx"
                            // includes "Report" but not "report". An empty strValue is always
                            // included, and a null one throws ArgumentNullException.
                            result = (strSource.IndexOf(strValue) == -1) ? false : true;
                        }
                        else if (strOperator == "doesNotInclude")
                        {
                            result = (strSource.IndexOf(strValue) == -1);
                        }
                    }
                    break;
                case "printing_capturetimestamp":
                    // _CaptureTimestamp is inherited from MetaData. DateTime.Parse reads strValue
                    // in the current culture and throws FormatException on text it cannot read,
                    // and equality is exact to the tick.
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
    }
	#endregion
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	[Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	[KnownType(typeof(KeystrokeFilter))]
	public class KeystrokeMetaData : MetaData
	{
		#region Private Fields

		private string _ExecutableName;
		private string _WindowTitle;
		private System.DateTime _AlterTimestamp;
		private int _StorageLocationId;
		private string _Patterns;
		private string _KeystrokeText;
		private int _ExecutableId;

		#endregion

		[DataMember]
		public string ExecutableName
		{
			get
			{
				return _ExecutableName;
			}
			set
			{
				_ExecutableName = value;
			}
		}

		[DataMember]
		public string WindowTitle
		{
			get
			{
				return _WindowTitle;
			}
			set
			{
				_WindowTitle = value;
			}
		}

		[DataMember]
		public virtual System.DateTime AlterTimestamp
		{
			get
			{
				return _AlterTimestamp;
			}
			set
			{
				_AlterTimestamp = value;
			}
		}

		[DataMember]
		public virtual int StorageLocationId
		{
			get
			{
				return _StorageLocationId;
			}
			set
			{
				_StorageLocationId = value;
			}
		}

		[DataMember]
		public virtual string Patterns
		{
			get
			{
				return _Patterns;
			}
			set
			{
				_Patterns = value;
			}
		}

		[DataMember]
		public virtual string KeystrokeText
		{
			get
			{
				return _KeystrokeText;
			}
			set
			{
				_KeystrokeText = value;
			}
		}

		[DataMember]
		public virtual int ExecutableId
		{
			get
			{
				return _ExecutableId;
			}
			set
			{
				_ExecutableId = value;
			}
		}

		public static KeystrokeMetaData Convert(MetaData metaData)
		{
			return (KeystrokeMetaData)metaData;
		}

		public override bool Eval(string strField, string strOperator, string strValue)
		{
			bool result = true;
			switch (strField)
			{
				case "keystroke_computer":
				case "keystroke_keystroke":
					string compareValue = string.Empty;
					switch (strField)
					{
						case "keystroke_computer":
							compareValue = _ComputerId.ToString();
							break;

						case "keystroke_keystroke":
							compareValue = _KeystrokeText;
							break;
					}

					if (!String.IsNullOrEmpty(compareValue))
					{
						if (strOperator == "equalTo")
						{
							result = String.Compare(compareValue, strValue, true) == 0;
						}
						else if (strOperator == "notEqualTo")
						{
							result = String.Compare(compareValue, strValue, true) != 0;
						}
						else if (strOperator == "includes")
						{
							result = (compareValue.IndexOf(strValue) != -1);
						}
						else if (strOperator == "doesNotInclude")
						{
							result = (compareValue.IndexOf(strValue) == -1);
						}
					}
					break;

				case "keystroke_capturetimestamp":
					DateTime compareValueDateTime = _CaptureTimestamp;
					if (strOperator == "equalTo")
					{
						result = (compareValueDateTime == DateTime.Parse(strValue));
					}
					else if (strOperator == "notEqualTo")
					{
						result = (compareValueDateTime != DateTime.Parse(strValue));
					}
					else if (strOperator == "greaterThan")
					{
						result = (compareValueDateTime > DateTime.Parse(strValue));
					}
					else if (strOperator == "greaterThanEqual")
					{
						result = (compareValueDateTime >= DateTime.Parse(strValue));
					}
					else if (strOperator == "lessThan")
					{
						result = (compareValueDateTime < DateTime.Parse(strValue));
					}
					else if (strOperator == "lessThanEqual")
					{
						result = (compareValueDateTime <= DateTime.Parse(strValue));
					}
					break;

				case "keystroke_executable":
					if (strOperator == "equalTo")
					{
						result = (_ExecutableId == int.Parse(strValue));
					}
					else if (strOperator == "notEqualTo")
					{
						result = (!(_ExecutableId == int.Parse(strValue)));
					}
					break;

				case "keystroke_alertword":
					if (strOperator == "alertWordIsPresent")
					{
						result = (!String.IsNullOrEmpty(_Patterns));
					}
					else if (strOperator == "includes")
					{
						List<Entities.Settings.Pattern> patternList = Helper.SelectPatternSetPatterns(int.Parse(strValue));

						if (!String.IsNullOrEmpty(_Patterns))
						{
							foreach (Entities.Settings.Pattern p in patternList)
							{
								result = (_Patterns.IndexOf(p.PatternText) != -1);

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
						List<Entities.Settings.Pattern> patternList = Helper.SelectPatternSetPatterns(int.Parse(strValue));

						if (!String.IsNullOrEmpty(_Patterns))
						{
							foreach (Entities.Settings.Pattern p in patternList)
							{
								result = (_Patterns.IndexOf(p.PatternText) == -1);

								if (!result)
								{
									break;
								}
							}
						}
						else
						{
							result = true;
						}
					}
					break;
			}

			return result;
		}
	}
}

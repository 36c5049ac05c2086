using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	[Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class InstantMessageMetaData : MetaData
	{
		#region Private Fields

		private System.DateTime _StartTime;
		private System.DateTime _EndTime;
		private string _Participants;
		private InstantMessageType _Type;
		private System.DateTime _AlterTimestamp;
		private int _StorageLocationId;
		private string _Patterns;
		private string _Conversation;
		private string _InstantMessageTypeName;
		private InstantMessageItem _Item;

		#endregion

		[DataMember]
		public System.DateTime StartTime
		{
			get
			{
				return _StartTime;
			}
			set
			{
				_StartTime = value;
			}
		}

		[DataMember]
		public System.DateTime EndTime
		{
			get
			{
				return _EndTime;
			}
			set
			{
				_EndTime = value;
			}
		}

		[DataMember]
		public string Participants
		{
			get
			{
				return _Participants;
			}
			set
			{
				_Participants = value;
			}
		}

		[DataMember]
		public InstantMessageType Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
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
		public virtual string Conversation
		{
			get
			{
				return _Conversation;
			}
			set
			{
				_Conversation = value;
			}
		}

		[DataMember]
		public virtual string InstantMessageTypeName
		{
			get
			{
				return _InstantMessageTypeName;
			}
			set
			{
				_InstantMessageTypeName = value;
			}
		}

		[DataMember]
		public InstantMessageItem Item
		{
			get
			{
				return _Item;
			}
			set
			{
				_Item = value;
			}
		}

		public static InstantMessageMetaData Convert(MetaData metaData)
		{
			return (InstantMessageMetaData)metaData;
		}

		public override bool Eval(string strField, string strOperator, string strValue)
		{
			bool result = true;
			switch (strField)
			{
				case "im_computer":
				case "im_participants":
				case "im_conversation":
					string compareValue = string.Empty;
					switch (strField)
					{
						case "im_computer":
							compareValue = _ComputerId.ToString();
							break;

						case "im_participants":
							compareValue = _Participants;
							break;

						case "im_conversation":
							compareValue = _Conversation;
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

				case "im_duration":
					int compareValueInt = (int)(_EndTime - _StartTime).TotalSeconds;
					if (strOperator == "equalTo")
					{
						result = (compareValueInt == int.Parse(strValue));
					}
					else if (strOperator == "notEqualTo")
					{
						result = (!(compareValueInt == int.Parse(strValue)));
					}
					else if (strOperator == "greaterThan")
					{
						result = (compareValueInt > int.Parse(strValue));
					}
					else if (strOperator == "greaterThanEqual")
					{
						result = (compareValueInt >= int.Parse(strValue));
					}
					else if (strOperator == "lessThan")
					{
						result = (compareValueInt < int.Parse(strValue));
					}
					else if (strOperator == "lessThanEqual")
					{
						result = (compareValueInt <= int.Parse(strValue));
					}
					break;

				case "im_capturetimestamp":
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

				case "im_type":
					if (strOperator == "equalTo")
					{
						result = (_Type == ((InstantMessageType)Enum.Parse(typeof(InstantMessageType), int.Parse(strValue).ToString())));
					}
					else if (strOperator == "notEqualTo")
					{
						result = !(_Type == ((InstantMessageType)Enum.Parse(typeof(InstantMessageType), int.Parse(strValue).ToString())));
					}
					break;

				case "im_alertword":
					if (strOperator == "alertWordIsPresent")
					{
						result = (!String.IsNullOrEmpty(_Patterns));
					}
					else if (strOperator == "includes")
					{
						System.Collections.Generic.List<Entities.Settings.Pattern> patternList = Helper.SelectPatternSetPatterns(int.Parse(strValue));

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
						System.Collections.Generic.List<Entities.Settings.Pattern> patternList = Helper.SelectPatternSetPatterns(int.Parse(strValue));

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

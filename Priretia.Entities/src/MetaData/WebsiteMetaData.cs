/*
 * Carries one website record (domain, URL, search term, window title, duration, blocking outcome
 * and category) and tests it against a single rule condition. Eval takes a field key, an operator
 * name and a string value, reads the matching property or inherited field, and returns whether the
 * condition holds. Field keys and operators that no branch handles leave the result at true. The
 * value string is parsed per field as an integer, a date or an enum number. The alert-word checks
 * load a pattern set through Helper and search BlockedReasonText. Convert is a plain cast from the
 * MetaData base type.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections.Generic;
using System.Data.SqlClient;
using Priretia.Entities;
using Priretia.Entities.Settings;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	/// <summary>
	/// Summary description for Website.
	/// </summary>
	[DataContract]
	[KnownType(typeof(Priretia.Entities.Monitors.WebsiteFilter))]
	[Serializable]
	[XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	public class WebsiteMetaData : MetaData
	{       
		private int _DomainId;
        private string _DomainName;
		private string _WindowTitle;
		private int _Duration;
        private bool _Blocked;
		private WebsiteBlockType _BlockType;
		private string _Url;
		private string _SearchTerm;
		private string _CategoryName;
		private int _WebsiteBlockCategoryId;
		/// <summary>
		/// The text recorded for a block; Eval's alert-word operators search it for pattern text.
		/// </summary>
		private string _BlockedReasonText;
		private int _ActiveTime;
		private int _Productive;
		private string _Patterns;
		private bool _BadCategory;
				
		[DataMember(IsRequired=true)]
		public int DomainId
		{
			get{return _DomainId;}
			set{_DomainId = value;}
		}

		[DataMember(IsRequired=true)]
		public string DomainName
		{
            get { return _DomainName; }
            set { _DomainName = value; }
		}

		[DataMember(IsRequired=true)]
		public string WindowTitle
		{
			get {return _WindowTitle;}
			set {_WindowTitle = value;}
		}

		[DataMember(IsRequired=true)]
		public int Duration
		{
			get {return _Duration;}
			set {_Duration = value;}
		}

		[DataMember(IsRequired=true)]
        public bool Blocked
		{
			get {return _Blocked;}
			set {_Blocked = value;}
		}

		[DataMember(IsRequired=true)]
		public WebsiteBlockType BlockType
		{
			get {return _BlockType;}
			set {_BlockType = value;}
		}

		[DataMember(IsRequired=true)]
		public string Url
		{
			get {return _Url;}
			set {_Url = value;}
		}
		
		[DataMember(IsRequired=true)]
		public string SearchTerm
		{
			get {return _SearchTerm;}
			set {_SearchTerm = value;}
		}

		/// <summary>
		/// The only data member here that is not required and the only virtual property, so
		/// deserialization accepts input without it and derived types may override it.
		/// </summary>
		[DataMember()]
		public virtual string Patterns
		{
			get {return _Patterns;}
			set {_Patterns = value;}
		}

		[DataMember(IsRequired=true)]
		public string CategoryName
		{
			get {return _CategoryName;}
			set {_CategoryName = value;}
		}

		[DataMember(IsRequired=true)]
		public int WebsiteBlockCategoryId
		{
			get {return _WebsiteBlockCategoryId;}
			set {_WebsiteBlockCategoryId = value;}
		}

		[DataMember(IsRequired=true)]
		public string BlockedReasonText
		{
			get {return _BlockedReasonText;}
			set {_BlockedReasonText = value;}
		}

		[DataMember(IsRequired=true)]
		public int ActiveTime
		{
			get {return _ActiveTime;}
			set {_ActiveTime = value;}
		}

		[DataMember(IsRequired=true)]
		public int Productive
		{
			get {return _Productive;}
			set {_Productive = value;}
		}

		[DataMember(IsRequired=true)]
		public bool BadCategory
		{
			get {return _BadCategory;}
			set {_BadCategory = value;}
		}
		
		/// <summary>
		/// A direct cast, so a MetaData that is not a WebsiteMetaData throws InvalidCastException,
		/// while a null argument passes through as null.
		/// </summary>
		public static WebsiteMetaData Convert( MetaData metaData )
		{
			return (WebsiteMetaData)metaData;
		}
        
		public override bool Eval( string strField, string strOperator, string strValue)
		{
			// Starts true, so a field key or operator matched by no branch below makes the
			// condition pass.
			bool bRetVal = true;

			switch(strField)
			{
				// These four keys fall through to one shared block, which picks the string to test
				// and then applies the same text operators.
				case("website_computer"):
					
				case("website_url"):
					
				case("website_searchterm"):
					
				case("website_windowtitle"):
					
					//need to get computer, url, search term, and title
					string strThisVal = string.Empty;
					switch( strField )
					{
						case("website_computer"):
							// The inherited computer id is compared as its decimal text, so for
							// example an id of 42 matches the value "42".
							strThisVal = _ComputerId.ToString();
							break;
						case("website_url"):
							strThisVal = this.Url;
							break;
						case("website_searchterm"):
							strThisVal = this.SearchTerm;
							break;
						case("website_windowtitle"):
							strThisVal = this.WindowTitle;
							break;
					}

					// A null or empty property value skips every operator and leaves the result
					// true, even for equalTo or includes.
					if(!string.IsNullOrEmpty(strThisVal))
					{
						if(strOperator=="equalTo")
						{
							// string.Compare with ignoreCase true, so "ABC" equals "abc" here.
							if(string.Compare(strThisVal,strValue,true) == 0)
								bRetVal = true;
							else
								bRetVal = false;
						}
						
						if(strOperator=="notEqualTo")
						{
							if(string.Compare(strThisVal,strValue,true) != 0)
								bRetVal = true;
							else
								bRetVal = false;
						}
						
						// IndexOf(string) is case-sensitive, unlike equalTo above, so "News" does
						// not include "news".
						if(strOperator=="includes")
						{
							if(strThisVal.IndexOf(strValue) == -1)
								bRetVal = false;
							else
								bRetVal = true;
						}
						
						if(strOperator=="doesNotInclude")
						{
							if(strThisVal.IndexOf(strValue) != -1)
								bRetVal = false;
							else
								bRetVal = true;
						}
					}
										
					break;
				case("website_duration"):
											
					// Each duration operator parses strValue with int.Parse, which throws
					// FormatException on non-numeric text instead of returning false.
					int InduSpyDuration = this.Duration;
					if(strOperator=="equalTo")
					{
						bRetVal = InduSpyDuration==int.Parse(strValue);
					}
							
					if(strOperator=="notEqualTo")
					{
						bRetVal = InduSpyDuration!=int.Parse(strValue);
					}
								
					if(strOperator=="greaterThan")
					{
						bRetVal = InduSpyDuration>int.Parse(strValue);
					}
							
					if(strOperator=="greaterThanEqual")
					{
						bRetVal = InduSpyDuration>=int.Parse(strValue);
					}
								
					if(strOperator=="lessThan")
					{
						bRetVal = InduSpyDuration<int.Parse(strValue);
					}
								
					if(strOperator=="lessThanEqual")
					{
						bRetVal = InduSpyDuration<=int.Parse(strValue);
					}
					break;
				case("website_capturetimestamp"):

					// The inherited capture time is compared with DateTime.Parse of the value in
					// the current culture's format. equalTo needs an exact match down to the tick,
					// so a value giving only a date matches only a capture made at midnight.
					System.DateTime InduSpyCaptureTimestamp = _CaptureTimestamp;

					if(strOperator=="equalTo")
					{
						bRetVal = InduSpyCaptureTimestamp==System.DateTime.Parse(strValue);
					}
							
					if(strOperator=="notEqualTo")
					{
						bRetVal = InduSpyCaptureTimestamp!=System.DateTime.Parse(strValue);
					}
				
					if(strOperator=="greaterThan")
					{
						bRetVal = InduSpyCaptureTimestamp>System.DateTime.Parse(strValue);
					}
							
					if(strOperator=="greaterThanEqual")
					{
						bRetVal = InduSpyCaptureTimestamp>=System.DateTime.Parse(strValue);
					}
								
					if(strOperator=="lessThan")
					{
						bRetVal = InduSpyCaptureTimestamp<System.DateTime.Parse(strValue);
					}

					if(strOperator=="lessThanEqual")
					{
						bRetVal = InduSpyCaptureTimestamp<=System.DateTime.Parse(strValue);
					}

					break;
				case("website_blocktype"):

					// blockingHappened ignores strValue and reports the Blocked flag.
					if(strOperator=="blockingHappened")
					{
                        bRetVal = this.Blocked;
					}

					if(strOperator=="equalTo")
					{
						// The value goes through int.Parse and back to text before Enum.Parse, so
						// only numeric values are accepted. For example, "2" maps to the member
						// whose value is 2, and a number with no member still parses to that
						// undefined value rather than throwing.
						bRetVal = this.BlockType==(WebsiteBlockType)Enum.Parse(typeof(WebsiteBlockType),int.Parse(strValue).ToString());
					}

					if(strOperator=="notEqualTo")
					{
						bRetVal = this.BlockType!=(WebsiteBlockType)Enum.Parse(typeof(WebsiteBlockType),int.Parse(strValue).ToString());

					}
					break;
			    case("website_blockcategory"):
					
					if(strOperator=="equalTo")
					{
						// The category is matched by id only; CategoryName plays no part.
						bRetVal = this.WebsiteBlockCategoryId==int.Parse(strValue);
					}

					if(strOperator=="notEqualTo")
					{
						bRetVal = this.WebsiteBlockCategoryId!=int.Parse(strValue);
					}
					break;
				case("website_alertword"):

					if(strOperator=="alertWordIsPresent")
					{
						// True only when the block came from a content match; strValue is not
						// used.
						bRetVal = BlockType==WebsiteBlockType.ContentMatch;
					}

					if(strOperator=="includes")
					{
						// strValue is read as a pattern set id, and that set's patterns are
						// fetched through Helper on every call.
						List<Pattern> patternList = Helper.SelectPatternSetPatterns(int.Parse(strValue));
						
						// Only content-match blocks with recorded reason text are searched; any
						// other record counts as not including the alert words.
						if(BlockType == WebsiteBlockType.ContentMatch && !string.IsNullOrEmpty(BlockedReasonText))
						{
							// Stops at the first pattern found in the reason text; if the pattern
							// list is empty the loop never runs and the result stays at its
							// starting true.
							foreach(Pattern p in patternList)
							{
								bRetVal = BlockedReasonText.IndexOf(p.PatternText)!=-1;
								if(bRetVal)
									break;
							}
						}
						else
							bRetVal = false;
					}
				
					if(strOperator=="doesNotInclude")
					{
						List<Pattern> patternList = Helper.SelectPatternSetPatterns(int.Parse(strValue));

						// With no content-match reason text there is nothing that could contain
						// the words, so the check passes.
						if(BlockType == WebsiteBlockType.ContentMatch && !string.IsNullOrEmpty(BlockedReasonText))
						{
							foreach(Pattern p in patternList)
							{
								// The result ends true only if no pattern occurs in the reason
								// text; the first match sets it false and stops the loop.
								bRetVal = BlockedReasonText.IndexOf(p.PatternText)==-1;
								if(!bRetVal)
									break;
							}
						}
						else
							bRetVal = true;
					}
					
					break;
			}
			
			return bRetVal;
		}

		/// <summary>
		/// Leaves every field at its default, so the string properties are null and Eval's text
		/// operators return true for them.
		/// </summary>
		public WebsiteMetaData()
		{
		}
	}
}

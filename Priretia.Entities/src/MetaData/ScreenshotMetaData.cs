using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Priretia.Entities.Monitors;

namespace Priretia.Entities.MetaData
{
	[Serializable, DataContract, XmlRoot(Namespace = "PriretiaApi/xml/v1/schema/PriretiaApiSchema.xsd")]
	[KnownType(typeof(ScreenshotFilter))]
	public class ScreenshotMetaData : MetaData
	{
		#region Private Fields

		private int _SessionId;
		private int _SequenceId;
		private int _Width;
		private int _Height;
		private string _Trigger;
		private int _ImageCount;
		private int _ScreenshotTypeId;
		private ScreenshotType _ScreenshotType;
		private string _Patterns;
		private bool _keyphraseProcessed;
		private bool _SessionKeyphraseProcessed;

		#endregion

		#region Public Properties

		[DataMember(IsRequired = true)]
		public bool KeyphraseProcessed
		{
			get
			{
				return _keyphraseProcessed;
			}
			set
			{
				_keyphraseProcessed = value;
			}
		}

		[DataMember(IsRequired = true)]
		public bool SessionKeyphraseProcessed
		{
			get
			{
				return _SessionKeyphraseProcessed;
			}
			set
			{
				_SessionKeyphraseProcessed = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int SessionId
		{
			get
			{
				return _SessionId;
			}
			set
			{
				_SessionId = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int SequenceId
		{
			get
			{
				return _SequenceId;
			}
			set
			{
				_SequenceId = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int Width
		{
			get
			{
				return _Width;
			}
			set
			{
				_Width = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int Height
		{
			get
			{
				return _Height;
			}
			set
			{
				_Height = value;
			}
		}

		[DataMember(IsRequired = true)]
		public string Trigger
		{
			get
			{
				return _Trigger;
			}
			set
			{
				_Trigger = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int ImageCount
		{
			get
			{
				return _ImageCount;
			}
			set
			{
				_ImageCount = value;
			}
		}

		[DataMember(IsRequired = true)]
		public int ScreenshotTypeId
		{
			get
			{
				return _ScreenshotTypeId;
			}
			set
			{
				_ScreenshotTypeId = value;
			}
		}

		[DataMember(IsRequired = true)]
		public ScreenshotType ScreenshotType
		{
			get
			{
				return _ScreenshotType;
			}
			set
			{
				_ScreenshotType = value;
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

		public static ScreenshotMetaData Convert(MetaData metaData)
		{
			return (ScreenshotMetaData)metaData;
		}

		#endregion
	}
}

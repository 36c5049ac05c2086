using System;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// This class represents a site theme feature, e.g., "Smart Camera"
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	public class SiteThemeFeatureEntity
	{
		/// <summary>GUID for this feature</summary>
		private Guid _guid = Guid.Empty;
		/// <summary>Feature Name, e.g., "Smart Camera"</summary>
		private string _name = string.Empty;
		/// <summary>Information URL</summary>
		private string _infoUrl = string.Empty;
		/// <summary>Purchase URL (optional)</summary>
		private string _purchaseUrl = string.Empty;

		/// <summary>GUID for this feature</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public Guid Guid
		{
			// Guid.Empty is the unset default. Known features are matched on values such as
			// SiteThemeFeatures.SmartCamera.
			get
			{
				return this._guid;
			}
			set
			{
				this._guid = value;
			}
		}

		/// <summary>Feature Name, e.g., "Smart Camera"</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		/// <summary>Information URL</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string InfoUrl
		{
			get
			{
				return this._infoUrl;
			}
			set
			{
				this._infoUrl = value;
			}
		}

		/// <summary>Purchase URL (optional)</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string PurchaseUrl
		{
			get
			{
				return this._purchaseUrl;
			}
			// Optional, but IsRequired means the member must be present when deserializing. An
			// empty string is the "none" value.
			set
			{
				this._purchaseUrl = value;
			}
		}
	}
	
	
	/// <summary>
	/// Collection of known GUIDs that represent features
	/// </summary>
	public static class SiteThemeFeatures
	{
		/// <summary>This feature is required for a Smart Camera site to work</summary>
		public static readonly Guid SmartCamera = new Guid("0A0A4D8A-D3A3-4D6B-BAC3-2EDBC0F7EF99");
	}
}

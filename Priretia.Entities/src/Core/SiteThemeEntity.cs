using System;
using System.Collections.Generic;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// This class represents a site theme.
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	public class SiteThemeEntity
	{
		/// <summary>The site theme identifier.</summary>
		protected int _siteThemeId = -1;
		/// <summary>The site theme's name</summary>
		protected string _siteThemeName = string.Empty;
		/// <summary>The theme name. </summary>
		protected string _theme = string.Empty;
		/// <summary>The domain name.  This property is used in conjunction
		/// with the VirtualDirectory property to set the site root path in SiteMap.cs.</summary>
		protected string _domainName = string.Empty;
		/// <summary>The virtual directory.  This is typically 'smartsocial'.  It should never
		/// be 'customers' or 'smartframe'.</summary>
		protected string _virtualDirectory = string.Empty;
		/// <summary>True for ssl, false for plain ole http.</summary>
		protected bool _requireSsl;
		/// <summary>The application root, e.g., "<domainName>/<virtualDirectory>"</summary>
		protected string _applicationRoot = string.Empty;
		/// <summary>Relative path to navigation xml file for this site.</summary>
		protected string _navbarXmlPath = string.Empty;
		/// <summary>True if user must accept terms when visiting MyPage() login</summary>
		protected bool _requireTermsAcceptance;
		/// <summary>Base string for page title</summary>
		protected string _pageTitleBase = string.Empty;
		/// <summary>True if site has custom help (e.g., customer portal, smartframe)</summary>
		protected bool _hasCustomHelp;
		/// <summary>Email address used to register a site on the email software</summary>
		protected string _supportEmailAddress = string.Empty;
		/// <summary>Set a sites home page</summary>
		protected string _homePage = string.Empty;
		/// <summary>Collection of features for this site. (e.g., cameras for SmartSocial)</summary>
		protected List<SiteThemeFeatureEntity> _features = new List<SiteThemeFeatureEntity>();

		/// <summary>The site theme identifier.</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public virtual int SiteThemeId
		{
			// -1 means an unsaved theme. IsRequired makes deserialization fail when a member is
			// missing, and this holds for every member of this class.
			get
			{
				return this._siteThemeId;
			}
			set
			{
				this._siteThemeId = value;
			}
		}

		/// <summary>The site theme's name</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string SiteThemeName
		{
			get
			{
				return this._siteThemeName;
			}
			set
			{
				this._siteThemeName = value;
			}
		}

		/// <summary>The theme name. </summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string Theme
		{
			get
			{
				return this._theme;
			}
			set
			{
				this._theme = value;
			}
		}

		/// <summary>The domain name.</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string DomainName
		{
			get
			{
				return this._domainName;
			}
			set
			{
				this._domainName = value;
			}
		}

		/// <summary>The virtual directory.</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string VirtualDirectory
		{
			get
			{
				return this._virtualDirectory;
			}
			set
			{
				this._virtualDirectory = value;
			}
		}

		/// <summary>True for ssl, false for plain ole http.</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public bool RequireSsl
		{
			get
			{
				return this._requireSsl;
			}
			set
			{
				this._requireSsl = value;
			}
		}

		/// <summary>The application root.</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string ApplicationRoot
		{
			get
			{
				// Expected to be DomainName joined with VirtualDirectory. Nothing here keeps the
				// three in step.
				return this._applicationRoot;
			}
			set
			{
				this._applicationRoot = value;
			}
		}

		/// <summary>Relative path to navigation xml file for this site.</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string NavbarXmlPath
		{
			get
			{
				return this._navbarXmlPath;
			}
			set
			{
				this._navbarXmlPath = value;
			}
		}

		/// <summary>True if user must accept terms when visiting MyPage() login</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public bool RequireTermsAcceptance
		{
			get
			{
				return this._requireTermsAcceptance;
			}
			set
			{
				this._requireTermsAcceptance = value;
			}
		}

		/// <summary>Base string for page title</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string PageTitleBase
		{
			get
			{
				return this._pageTitleBase;
			}
			set
			{
				this._pageTitleBase = value;
			}
		}

		/// <summary>True if site has custom help (e.g., customer portal, smartframe)</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public bool HasCustomHelp
		{
			get
			{
				return this._hasCustomHelp;
			}
			set
			{
				this._hasCustomHelp = value;
			}
		}

		/// <summary>Email address used to register a site on the email software</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string SupportEmailAddress
		{
			get
			{
				return this._supportEmailAddress;
			}
			set
			{
				this._supportEmailAddress = value;
			}
		}

		/// <summary>Set a sites home page, e.g., "/home.aspx"</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public string HomePage
		{
			get
			{
				return this._homePage;
			}
			set
			{
				this._homePage = value;
			}
		}

		/// <summary>Collection of features for this site. (e.g., cameras for SmartSocial)</summary>
		[System.Runtime.Serialization.DataMember(IsRequired=true)]
		public List<SiteThemeFeatureEntity> Features
		{
			get
			{
				return this._features;
			}
			// Accepts null. Only the field initializer guarantees a list.
			set
			{
				this._features = value;
			}
		}
	}
}

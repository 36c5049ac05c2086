using System;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// Concrete storage location entity
	/// </summary>
	[Serializable()]
	[System.Runtime.Serialization.DataContract()]
	public class StorageLocationEntity
	{
		/// <summary>
		/// Storage location identifier
		/// </summary>
		public virtual int StorageLocationId
		{
			// No member carries DataMember, so DataContractSerializer writes none of these
			// properties. Binary serialization copies the protected fields instead.
			get
			{
				return _storageLocationId;
			}
			set
			{
				_storageLocationId = value;
			}
		}
		
		/// <summary>
		/// Server name
		/// </summary>
		public string ServerName
		{
			get
			{
				return this._serverName;
			}
			set
			{
				_serverName = value;
			}
		}

		/// <summary>
		/// Base path where we store data
		/// </summary>
		public string BasePath
		{
			get
			{
				return this._basePath;
			}
			set
			{
				_basePath = value;
			}
		}

		/// <summary>
		/// Index server catalog name
		/// </summary>
		public string IndexServerCatalogName
		{
			get { return _indexServerCatalogName; }
			set { _indexServerCatalogName = value; }
		}

		/// <summary>
		/// Storage group id
		/// </summary>
		public int StorageGroupId
		{
			get
			{
				return this._storageGroupId;
			}
			set
			{
				_storageGroupId = value;
			}
		}

		/// <summary>
		/// Storage location capacity
		/// </summary>
		public long  Capacity
		{
			get
			{
				return this._capacity;
			}
			set
			{
				_capacity = value;
			}
		}

		/// <summary>
		/// How much of the capacity has been used
		/// </summary>
		public long CapacityUsed
		{
			// Stored separately from Capacity. Nothing here keeps CapacityUsed within Capacity.
			get
			{
				return this._capacityUsed;
			}
			set
			{
				_capacityUsed = value;
			}
		}

		/// <summary>
		/// Default storage location flag
		/// </summary>
		public bool IsDefault
		{
			get
			{
				return this._isDefault;
			}
			set
			{
				_isDefault = value;
			}
		}

		/// <summary>
		/// How many accounts are associated with this storage location?
		/// </summary>
		public int AccountReferenceCount
		{
			// Counts the accounts that use this location. It is kept by hand, with no checks.
			get { return _accountReferenceCount; }
			set { _accountReferenceCount = value; }
		}

		/// <summary>
		/// Index server name where the catalog lives
		/// </summary>
		public string IndexServerName
		{
			get
			{
				return this._indexServerName;
			}
			set
			{
				this._indexServerName = value;
			}
		}

		/// <summary>Storage location identifier</summary>
		protected int _storageLocationId;
		/// <summary>Server name</summary>
		protected string _serverName = string.Empty;
		/// <summary>Base path where we store data</summary>
		protected string _basePath = string.Empty;
		/// <summary>Index server catalog name</summary>
		protected string _indexServerCatalogName = string.Empty;
		/// <summary>Index server name where the catalog lives</summary>
		protected string _indexServerName = string.Empty;
		/// <summary>Storage group id</summary>
		protected int _storageGroupId;
		/// <summary>Storage location capacity</summary>
		protected long  _capacity;
		/// <summary> How much of _capacity has been used</summary>
		protected long _capacityUsed;
		/// <summary>True if this is the default storage location, false if it is not</summary>
		protected bool _isDefault;
		/// <summary>How many accounts are using this storage location?</summary>
		protected int _accountReferenceCount;
		
	}
}

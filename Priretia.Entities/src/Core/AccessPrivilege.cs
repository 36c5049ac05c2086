using System;

namespace Priretia.Entities.Core
{

	/// <summary>Default privilege class.  Defines a privilege made up of a guid, title,
	/// description, child privileges and the path it is associated with</summary>
	[Serializable()]
	public class AccessPrivilege : IPrivilege
	{
		private Guid _guid;
		private string _title;
		private string _desc; 
		private string[] _catagories;
		private string _path;
        /// <summary>
        /// Defaults to an empty array so callers can iterate without a null check.
        /// </summary>
        private IPrivilegeExtender[] _extenders = new IPrivilegeExtender[0];

        /// <summary>
        /// Creates a new Privilege object. Property attributes parameters:
        /// 
        /// <para>Guid: Guid for this object</para>
        /// <para>Title: Title of this object. Also used when constructing access menus</para>
        /// <para>Description: Descriptive information about this object</para>
        /// <para>Catagories: <see cref="IPrivilege.Catagories" /> component of this object.
        /// Corresponds to a user class</para>
        /// <para>Path: Specifies a resource to link to in addition to those resources found
        /// in the IPrivilege.Extenders component</para>
        /// </summary>
        /// <param name="guid">Guid for this object</param>
        /// <param name="title">Title of this object.</param>
        /// <param name="description">Descriptive information about this object</param>
        /// <param name="catagories">A single category, e.g., "Administration", or a 
        /// comma-delimited set of categories, e.g., "Administration,Publishing,Shopping"</param>
        /// <param name="path">Specify a resource to link to, e.g., "~/admin/users/list"</param>
        /// <param name="extenders">Zero of more IPrivilegeExtender objects</param>
		public AccessPrivilege(Guid guid, string title, string description, string catagories, string path, params IPrivilegeExtender[] extenders)
			: this(guid, title, description, catagories, path)
		{
            // Passing null explicitly through the params parameter stores null here.
            this._extenders = extenders;
		}

        /// <summary>
        /// Creates a new Privilege object. Property attributes parameters:
        /// 
        /// Guid: Guid for this object
        /// Title: <see cref="IPrivilege.Title" />
        /// Catagories: <see cref="IPrivilege.Catagories" /> component of this
        /// object.  Corresponds to a user class
        /// Description: <see cref="IPrivilege.Description" />
        /// 
        /// If you are referencing multiple categories in the _catagories parameter,
        /// use the comma as a delimiter (e.g., "Administration,Publishing,Shopping")
        /// </summary>
        /// <param name="guid">Guid for this object</param>
        /// <param name="title">Title of this object.</param>
        /// <param name="description">Descriptive information about this object</param>
        /// <param name="catagories">A single category, e.g., "Administration", or a 
        /// comma-delimited set of categories, e.g., "Administration,Publishing,Shopping"</param>
        /// <param name="path">Specify a resource to link to, e.g., "~/admin/users/list"</param>
		public AccessPrivilege(Guid guid, string title, string description, string catagories, string path)
		{
			_guid = guid;
			_title = title;
			_desc = description;
			// The split does not trim, so "Admin, Pub" yields "Admin" and " Pub", and " Pub" will
			// not match "Pub". A null argument throws here.
			_catagories = catagories.Split(new char[] {','});
			_path = path;
		}

		/// <summary>The unique identifying guid for this privilege</summary>
		public Guid Guid
		{
			get	{return this._guid;}
			set	{this._guid = value;}
		}

		/// <summary>The title of the privilege</summary>
		public string Title
		{
			get	{return this._title;}
			set	{this._title = value;}
		}

		/// <summary>The description of what this privilege does</summary>
		public string Description
		{
			get	{return this._desc;}
			set	{this._desc = value;}
		}

		/// <summary>The list of PrivilegeCategories that this privilege relates to</summary>
		public string[] Catagories
		{
			// Category strings are compared exactly, case and spaces included, against excluded
			// categories.
			get	{return this._catagories;}
			set	{this._catagories = value;}
		}

		/// <summary>The path this privilege links to</summary>
		public string Path
		{
			get	{return this._path;}
			set	{this._path = value;}
		}

		/// <summary>
		/// AccessManager scans these for Excludes when granting and for SupersededBy when checking.
		/// </summary>
		public IPrivilegeExtender[] Extenders
		{
			get	{return this._extenders;}
			set	{this._extenders = value;}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// This class provides the ability to test for access to multiple privileges
	/// at once instead of testing them one at a time.
	/// </summary>
	[Serializable()]
	public class AccessQuery : IPrivilege, ISerializable
	{
		private BitwiseOperator _Operator;
        private	Guid _Guid;
        private string _Title;
        private string _Description;
        private string _Path;
		private List<IPrivilege> _Privileges = new List<IPrivilege>();

		/// <summary>
		/// Deserialization constructor. Its keys must match GetObjectData exactly, and renaming one
		/// breaks reading data that is already stored.
		/// </summary>
		public AccessQuery(SerializationInfo info, StreamingContext context)
		{
			this._Privileges = (List<IPrivilege>)info.GetValue("privileges", typeof(List<IPrivilege>));
			this._Operator = (BitwiseOperator)info.GetValue("operator", typeof(BitwiseOperator));
			this._Guid = (Guid)info.GetValue("guid", typeof(Guid));
			this._Title = (string)info.GetValue("title", typeof(string));
			this._Description = (string)info.GetValue("description", typeof(string));
			this._Path = (string)info.GetValue("path", typeof(string));
		}

		/// <summary>Creates a new AccessQuery object</summary>
		/// <param name="guid">A guid identifying this query</param>
		/// <param name="title">A title used by the privilege screens summarizing
		/// what tests this query relates to</param>
		/// <param name="description">A description of what these tests are doing</param>
		/// <param name="path">A resource this privilege relates to</param>
		/// <param name="bitwiseOperator">Cond. operator to use (AND or OR)</param>
		/// <param name="privileges">One or more privileges to run these tests against</param>
		public AccessQuery(Guid guid, string title, string description, string path, BitwiseOperator bitwiseOperator, params IPrivilege[] privileges)
		{
			// The params array is copied into the list, so changing the caller's array later does
			// not change the query.
			foreach(IPrivilege priv in privileges)
				this._Privileges.Add(priv);

			// Unlike the constructor's copy, this setter adopts the caller's list as it is, so
			// later changes to that list show up in the query.
			this._Operator = bitwiseOperator;
			this._Guid  = guid;
			this._Title = title;
			this._Description = description;
			this._Path = path;
		}

		/// <summary>Gets or sets a list of privileges predicates to test for access against</summary>
		public List<IPrivilege> Privileges
		{
			get	{return this._Privileges;}
			set	{this._Privileges = value;}
		}

		/// <summary>Gets or sets the bitwise operator to use (AND or OR)</summary>
		public BitwiseOperator Operator
		{
			get	{return _Operator;}
			set	{this._Operator = value;}
		}

		/// <summary>The guid of this query, which does not correspond to any of the
		/// guids of the IPrivileges that this query contains.</summary>
		Guid IPrivilege.Guid
		{
			// Guid and the other members below are explicit interface members. They are reachable
			// only through an IPrivilege reference and have no setters, so they can be set only in
			// the constructors.
			get	{return _Guid;}
		}
		/// <summary>The title of the query</summary>
		string IPrivilege.Title
		{
			get	{return _Title;}
		}
		
		/// <summary>The description attribute identifies what this query's tests 
		/// are trying to gather and check for.</summary>
		string IPrivilege.Description
		{
			get	{return _Description;}
		}
		
		/// <summary>Gets a list of categories represented by the IPrivileges
		/// that were passed to this AcccessQuery</summary>
		string[] IPrivilege.Catagories
		{
			get
			{
				// Union of the child privileges' categories, with duplicates dropped and order of
				// first appearance kept. For example, children "A,B" and "B,C" give A, B, C.
				// AccessManager tests this union against excluded categories, so one excluded
				// child category blocks the whole query.
				List<string> cat = new List<string>();
				for (int i = 0; i < _Privileges.Count; i++)
				{
					for (int j = 0; j < _Privileges[i].Catagories.Length; j++)
					{
						if (!cat.Contains(_Privileges[i].Catagories[j])) cat.Add(_Privileges[i].Catagories[j]);
					}
				}
				string[] catStr = new string[cat.Count];
				for (int i = 0; i < cat.Count; i++) catStr[i] = cat[i];
				return catStr;
			}
		}
		
		/// <summary>Implements the Path component of the IPrivilege</summary>
		string IPrivilege.Path
		{
			get	{return _Path;}
		}

		/// <summary>Implements the IPrivilegeExtenders of the IPrivilege</summary>
		IPrivilegeExtender[] IPrivilege.Extenders
		{
			get
			{
				// Flattens every child's extenders into one array in child order. For example,
				// children with 2 and 1 extenders give 3.
				int extendersCount = 0;
				IPrivilegeExtender[] extenders = new IPrivilegeExtender[0];

				for (int i = 0; i < _Privileges.Count; i++)
					extendersCount += _Privileges[i].Extenders.Length;

				// With no extenders at all, this returns an empty array.
				if (extendersCount > 0)
				{
					extenders = new IPrivilegeExtender[extendersCount];
					int k = 0;
					for (int i = 0; i < _Privileges.Count; i++)
						for (int j = 0; j < _Privileges[i].Extenders.Length; j++)
							extenders[k++] = _Privileges[i].Extenders[j];
				}
				return extenders;
			}
		}

		/// <summary>
		/// Writes the six keys read back by the deserialization constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("privileges", this._Privileges);
			info.AddValue("operator", this._Operator);
			info.AddValue("guid", this._Guid);
			info.AddValue("title", this._Title);
			info.AddValue("description", this._Description);
			info.AddValue("path", this._Path);
		}

		/// <summary>
		/// The bitwise operator dictates whether the access will only be granted 
		/// if every privilege resolves to true (And) or if one of them does (Or)
		/// </summary>
		public enum BitwiseOperator 
		{
			/// <summary>Every privilege must be true for access to be rendered true</summary>
			And,
			/// <summary>At least one privilege must be true</summary>
			Or
		}
		
	}

}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// This object controls what pages and privileges are 
	/// granted to a user class
	/// </summary>
	[Serializable()]
    public class AccessManager : ISerializable
	{
		/// <summary>
		/// Granted privileges, keyed by Guid. A Guid appears here only through a grant call.
		/// </summary>
		private Dictionary<Guid, IPrivilege> _grantedPrivileges = new Dictionary<Guid, IPrivilege>();
		/// <summary>
		/// Catalog of every known privilege. Guid-based calls resolve their Guid through this
		/// catalog.
		/// </summary>
		private Dictionary<Guid, IPrivilege> _privileges = new Dictionary<Guid, IPrivilege>();
		/// <summary>
		/// Categories blocked by granted Excludes extenders. A blocked category overrides explicit
		/// grants in IsGranted.
		/// </summary>
		private List<string> _excludedPrivilegeCategories = new List<string>();

		/// <summary>Creates a new <see cref="AccessManager"/> object.</summary>
		/// <returns>A new AccessManager object.</returns>
		public AccessManager()
		{

		}

		/// <summary>Creates a new <see cref="AccessManager"/> object with a list
		/// of privileges to manage access to.</summary>
		/// <param name="privList">A List of Privilege objects</param>
		public AccessManager(Dictionary<Guid, IPrivilege> privList)
		{
			// The given dictionary is used as it is, not copied.
			this._privileges = privList;
		}

		/// <summary>
		/// Deserialization constructor. The key strings must match those written in GetObjectData.
		/// </summary>
		public AccessManager(SerializationInfo info, StreamingContext context)
		{
			this._grantedPrivileges = (Dictionary<Guid, IPrivilege>)info.GetValue("grantedPrivs", typeof(Dictionary<Guid, IPrivilege>));
			this._privileges = (Dictionary<Guid, IPrivilege>)info.GetValue("allPrivs", typeof(Dictionary<Guid, IPrivilege>));
			this._excludedPrivilegeCategories = (List<string>)info.GetValue("excludedCats", typeof(List<string>));
		}

		/// <summary>Gets the privileges managed by this access manager.</summary>
		public Dictionary<Guid, IPrivilege> Privileges
		{
			get { return this._privileges; }
			set { this._privileges = value; }
		}

		/// <summary>Gets a list of Privileges that are granted to users via this 
		/// access manager</summary>
		public Dictionary<Guid, IPrivilege> GrantedPrivileges
		{
			get	{return this._grantedPrivileges;}
		}

		/// <summary>Gets or sets a list of categories of privileges which have
		/// been prevented for access</summary>
		public List<string> ExcludedPrivilegeCategories
		{
			get	{return this._excludedPrivilegeCategories;}
			set	{this._excludedPrivilegeCategories = value;}
		}

		/// <summary>Revokes a privilege</summary>
		/// <param name="privilege">A Privilege to revoke</param>
		public void RevokePrivilege(IPrivilege privilege)
		{
			this.RevokePrivilege(privilege.Guid);
		}

		/// <summary>Revokes a specific privilege</summary>
		/// <param name="privilegeGuid">The privilege identified by it's GUID</param>
		public void RevokePrivilege(Guid privilegeGuid)
		{
			// Removing an ungranted Guid is a no-op. Revoking does not take back categories that
			// the privilege's Excludes added.
			if (_grantedPrivileges.ContainsKey(privilegeGuid))
				_grantedPrivileges.Remove(privilegeGuid);
		}

		/// <summary>Revokes all privileges</summary>
		public void RevokeAllPrivileges()
		{
			this._grantedPrivileges.Clear();
		}

		public void GrantPrivilege(Guid guid)
		{
			// A Guid missing from the catalog is ignored silently.
			if (this._privileges.ContainsKey(guid))
				GrantPrivilege(this._privileges[guid]);
		}

		/// <summary>Grants a privilege</summary>
		/// <param name="priv">A Privilege to grant</param>
		public void GrantPrivilege(IPrivilege priv)
		{
			// Granting again is a no-op, so exclusions are only gathered on the first grant.
			if (!this._grantedPrivileges.ContainsKey(priv.Guid))
			{
				this._grantedPrivileges.Add(priv.Guid, priv);
				
				// The exact-type comparison means subclasses of Excludes are not applied.
				// Categories are added once each.
				for (int i = 0; i < priv.Extenders.Length; i++)
					if (priv.Extenders[i].GetType() == typeof(Excludes))
						foreach (string cat in ((Excludes)priv.Extenders[i]).Categories)
							if (!_excludedPrivilegeCategories.Contains(cat))
							    _excludedPrivilegeCategories.Add(cat);
			}
		}

		/// <summary>Grants a list of privileges to this group</summary>
		/// <param name="privilegesGuids">An enumerable list of guids</param>
		public void GrantPrivileges(IEnumerable<Guid> privilegesGuids)
		{
			foreach (Guid privilegesGuid in privilegesGuids)
			    GrantPrivilege(privilegesGuid);
		}

		/// <summary> Grants a list of privileges to this group</summary>
		/// <param name="privileges">An enumerable list of Privilege</param>
		public void GrantPrivileges(IEnumerable<IPrivilege> privileges)
		{
			foreach (IPrivilege priv in privileges)
				this.GrantPrivilege(priv);
		}

		/// <summary>Returns true if access to this object is granted, or false otherwise</summary>
		/// <param name="guid">The guid of the object to check permissions for</param>
		/// <returns>True if it is granted, otherwise false</returns>
		public bool IsGranted(Guid guid)
		{
			bool isGranted = false;

			// A Guid missing from the catalog is reported as not granted.
			if (_privileges.ContainsKey(guid))
				isGranted = IsGranted(_privileges[guid]);

			return isGranted;
		}

		/// <summary>Takes a Privilege object and checks whether it has been granted or not</summary>
		/// <param name="privilege">A Privilege object to check</param>
		/// <returns>True if it is granted, otherwise false</returns>
		public bool IsGranted(IPrivilege privilege)
		{
			bool isGranted = false;

			// check whether any of the exclusion categories are in which are specified 
			// by the privileges; if they are then this access to the privilege will 
			// be revoked.
			if (this._excludedPrivilegeCategories.Count > 0)
				foreach(string cat in privilege.Catagories)
					if (_excludedPrivilegeCategories.Contains(cat))
						return false;

			// Order of checks: an explicit grant first, then query evaluation, then SupersededBy
			// extenders.
			if (_grantedPrivileges.ContainsKey(privilege.Guid)) 
			{
				isGranted = true;
			} 
			    // Check if the type is an AccessQuery
			else if (privilege is AccessQuery) 
				isGranted = IsAccessQueryGranted((AccessQuery)privilege);
			else 
				// since the privilege hasn't been explicity granted, let's allow other 
				// mechanisms to grant a privilege 
				isGranted = IsGranted(privilege.Extenders);

			return isGranted;
		}

		/// <summary>Private method which deals with the tricky business of recursing through
		/// privilege hierachies dealing with bitwise tests.  Very cool.
		/// </summary>
		/// <param name="query">The query to check for access against</param>
		/// <returns>True if access is granted, otherwise false</returns>
		private bool IsAccessQueryGranted(AccessQuery query)
		{
			bool isGranted = false;

			// Stops early with short-circuit logic. Or stops at the first true, And at the first
			// false. The result is the last child evaluated, so an empty query gives false. For
			// example, Or over (false, true, x) gives true without looking at x.
			for (int i = 0; i < query.Privileges.Count; i++)
			{
				// check any embedded access queries
				if (query.Privileges[i] is AccessQuery) 
				{
					// insert some really cool recursion so embedded
					// access queries will be honored
					isGranted = IsAccessQueryGranted((AccessQuery)query.Privileges[i]);
				}
				else 
				{
					isGranted = _grantedPrivileges.ContainsKey(query.Privileges[i].Guid);
	                
					// Check ExtenderImplementations if they were not determined yet
					// to have permission
					if (!isGranted)
						isGranted = IsGranted(query.Privileges[i].Extenders);
				}

				if ((query.Operator ==  AccessQuery.BitwiseOperator.Or && isGranted == true) || 
					(query.Operator == AccessQuery.BitwiseOperator.And && isGranted == false))
					break;
			}
            
			return isGranted;
		}
        
		/// <summary>Takes a PrivilegeExtender test make sure that any granted extenders
		/// are heeded (ultra cool r0xorz)</summary>
		/// <param name="extenders">Test the array of the privilege's extenders, 
		/// since some of those extenders will represent permissions</param>
		/// <returns>True if the access is granted, otherwise false</returns>
		private bool IsGranted(IPrivilegeExtender[] extenders)
		{
			// Any one granted superseder grants access. Only extenders of exactly type
			// SupersededBy count.
			foreach (IPrivilegeExtender ext in extenders)
				if (ext.GetType() == typeof(SupersededBy))
					foreach (IPrivilege superseder in ((SupersededBy)ext).Privileges)
						if (_grantedPrivileges.ContainsKey(superseder.Guid))
							return true;

			return false;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names are the contract with the deserialization constructor.
			info.AddValue("grantedPrivs", this._grantedPrivileges);
			info.AddValue("allPrivs", this._privileges);
			info.AddValue("excludedCats", this._excludedPrivilegeCategories);
		}

	}

}

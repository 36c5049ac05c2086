using System;

namespace Priretia.Entities.Core
{
	
	/// <summary>
	/// This class mandates that a certain type must have run 
	/// any of its associated permissions to also be taken 
	/// into consideration
	/// </summary>
	[Serializable()]
	public class SupersededBy : IPrivilegeExtender
	{
		/// <summary>
		/// Privileges whose grant also satisfies the privilege carrying this extender. See
		/// AccessManager.IsGranted.
		/// </summary>
		private IPrivilege[] _privileges;
		
		/// <summary>Creates a new SupersededBy object using the supplied
		/// privileges to superesede</summary>
		public SupersededBy(params IPrivilege[] privileges)
		{
			// The params array is stored as it is, not copied.
			this._privileges = privileges;
		}
		
		public IPrivilege[] Privileges
		{
			get	{return this._privileges;}
			set	{this._privileges = value;}
		}
	}

}

using System;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// Tells system the item is NOT assignable (in most cases this is no longer used)
	/// </summary>
	[AttributeUsage(AttributeTargets.All,Inherited = false,AllowMultiple = true)]
	public sealed class UserAssignableAttribute : Attribute
	{
		/// <summary>
		/// Indicates the user can assign this private to other users
		/// </summary>
		public UserAssignableAttribute()
		{
		}
	}
}

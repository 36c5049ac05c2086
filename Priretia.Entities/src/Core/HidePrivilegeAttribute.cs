using System;

namespace Priretia.Entities.Core
{
	/// <summary>
	/// Indicates this privilege should not be shown on the privilege screens
	/// </summary>
	[AttributeUsage(AttributeTargets.All,Inherited = false,AllowMultiple = true)]
	public sealed class HidePrivilegeAttribute : Attribute
	{
		/// <summary>
		/// Creates a new HidePrivilegeAttribute.
		/// </summary>
		public HidePrivilegeAttribute()
		{
		}
	}
}

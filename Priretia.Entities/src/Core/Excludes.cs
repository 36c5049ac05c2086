/*
 * Privilege extender listing categories; once a privilege carrying it is granted,
 * AccessManager.IsGranted refuses any privilege in those categories.
 */
using System;

namespace Priretia.Entities.Core
{
	[Serializable()]
	public class Excludes : IPrivilegeExtender
	{
		private string[] _catagories;

		public Excludes(params string[] categories)
		{
            this._catagories = categories;
		}

		public string[] Categories
		{
			get { return this._catagories; }
			set { this._catagories = value; }
		}
	}
}

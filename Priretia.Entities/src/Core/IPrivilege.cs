using System;
using System.Web;
using System.ComponentModel;


namespace Priretia.Entities.Core
{
    /// <summary>
    /// An extensible type that contains all relevant data
    /// needed to identify authorized usage of a given 
    /// system feature.
    /// </summary>
    public interface IPrivilege
    {
        /// <summary>
        /// The System.Guid that uniquely defines this privilege.
        /// </summary>
        Guid Guid { get; }

        /// <summary>
        /// The display name for this privilege.
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Description of this privilege
        /// </summary>
        string Description { get; }

        /// <summary>
        /// All catagories this privilege falls under.
        /// </summary>
        string[] Catagories { get; }

        /// <summary>
        /// The optional path used for resolution of URL-backed 
        /// privilege elements.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// The list of extensions for this privilege.
        /// </summary>
        IPrivilegeExtender[] Extenders { get; }
    }
}

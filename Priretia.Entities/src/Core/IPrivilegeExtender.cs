using System;

namespace Priretia.Entities.Core
{
    /// <summary>
    /// Marks an extension object attached to a privilege (see IPrivilege.Extenders). AccessManager
    /// tells the kinds apart by their exact type (Excludes, SupersededBy). Implementations are kept
    /// in serialized objects, so they must be [Serializable].
    /// </summary>
    public interface IPrivilegeExtender
    {
    }
}

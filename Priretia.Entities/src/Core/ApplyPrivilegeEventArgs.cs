using System;

namespace Priretia.Entities.Core
{
    /// <summary>
    /// Arguments of an ApplyPrivilegeEventHandler callback.
    /// </summary>
    public class ApplyPrivilegeEventArgs : EventArgs
    {
    }
}

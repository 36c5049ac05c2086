using System;
using System.Web;

namespace Priretia.Entities.Core
{
    /// <summary>
    /// Delegate type that represents a callback method for an
    /// IPrivilegeExtender that is responding to an ApplyAt method
    /// call on this object.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public delegate void ApplyPrivilegeEventHandler(Object sender, ApplyPrivilegeEventArgs args);
}

using System.Windows.Forms;

namespace Priretia.Windows.Forms
{
    /// <summary>
    /// Reads and writes control properties from any thread: the call runs on the thread that owns the control.
    /// </summary>
    public static class CrossThreadOperation
    {
        private delegate void SetPropertyCallback(Control control, string propertyName, object[] index, object value);
        private delegate object GetPropertyCallback(Control control, string propertyName, object[] index);

        /// <summary>
        /// Sets a property of the control on the control's thread.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="propertyName">The name of the property (ex. "Text").</param>
        /// <param name="index">Index values for an indexed property; null otherwise.</param>
        /// <param name="value">The new value.</param>
        public static void SetProperty(Control control, string propertyName, object[] index, object value)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(new SetPropertyCallback(SetProperty), new object[] { control, propertyName, index, value });
            }
            else
            {
                control.GetType().GetProperty(propertyName).SetValue(control, value, index);
            }
        }

        /// <summary>
        /// Gets a property of the control on the control's thread.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="propertyName">The name of the property (ex. "Text").</param>
        /// <param name="index">Index values for an indexed property; null otherwise.</param>
        /// <returns>The value of the property.</returns>
        public static object GetProperty(Control control, string propertyName, object[] index)
        {
            if (control.InvokeRequired)
            {
                return control.Invoke(new GetPropertyCallback(GetProperty), new object[] { control, propertyName, index });
            }
            return control.GetType().GetProperty(propertyName).GetValue(control, index);
        }
    }
}

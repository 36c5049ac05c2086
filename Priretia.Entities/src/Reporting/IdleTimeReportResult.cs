namespace Priretia.Entities.Reporting
{
    /// <summary>
    /// Used for IdleTimeReport
    /// </summary>
    public class IdleTimeReportResult
    {
        #region Member Variables
        /// <summary>
        /// Defaults to empty, so a result that was never filled in has a blank logon name rather
        /// than null.
        /// </summary>
        private string _logonName = string.Empty;
        /// <summary>
        /// Stored in whole minutes as an int, so any fractional idle time has already been dropped
        /// by whoever fills it.
        /// </summary>
        private int _idleMinutes;
        #endregion

        #region Properties
        /// <summary>
        /// Logon Name assoiciate with idle minutes count
        /// </summary>
        public string LogonName
        {
            get { return _logonName; }
            set { _logonName = value; }
        }

        /// <summary>
        /// Idle Minutes count
        /// </summary>
        public int IdleMinutes
        {
            get { return _idleMinutes; }
            set { _idleMinutes = value; }
        }
        #endregion
    }
}

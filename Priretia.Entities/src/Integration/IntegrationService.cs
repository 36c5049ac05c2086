namespace Priretia.Entities.Integration
{

    /// <summary>
    /// Enumeration of the remote services that can be called.
    /// </summary>
    public enum IntegrationService
    {
        /// <summary>
        /// Undetermined remote service target.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The Connect Wise service target.
        /// </summary>
        ConnectWise = 1
    }
}

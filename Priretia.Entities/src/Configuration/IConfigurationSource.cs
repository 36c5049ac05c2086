namespace Priretia.Entities.Configuration
{
    /// <summary>
    /// Interface for the capabilities that the current configuration
    /// storage system has at creation time.
    /// </summary>
    interface IConfigurationSource
    {
        /// <summary>
        /// The filename that the parser has loaded.
        /// </summary>
        string Filename { get; }

        /// <summary>
        /// The line number that initiated the displayed error.
        /// </summary>
        int LineNumber { get; }
    }
}

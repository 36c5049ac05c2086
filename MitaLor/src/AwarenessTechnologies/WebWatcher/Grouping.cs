namespace AwarenessTechnologies.WebWatcher
{
    /// <summary>
    /// How a recorded-data grid groups its rows. Profiles store the member names, so renaming a
    /// member breaks stored profiles.
    /// </summary>
    public enum Grouping
    {
        Logon,
        Department,
        Category,
        CaptureDate,
        Cluster,
        EmailType,
        InstantMessageTypeId,
        ExecutableName,
        ApplicationName,
        WindowTitle,
        BookmarkType,
        BookmarkUserName,
        PolicyId,
        PolicyTypeName,
        PolicySeverityName,
        SentDate,
        Recipient,
        Sender,
        PrinterName,
        SourceFilename,
        IPAddress
    }
}

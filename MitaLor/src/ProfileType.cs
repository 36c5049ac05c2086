namespace MitaLor
{
    /// <summary>
    /// Kinds of stored user profile; UserProfile maps each to its setting name.
    /// </summary>
    public enum ProfileType
    {
        RecordedData = 0,
        Notification = 1,
        UserSetting = 2
    }
}

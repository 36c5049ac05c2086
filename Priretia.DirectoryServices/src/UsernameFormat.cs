namespace Priretia.DirectoryServices
{
    /// <summary>
    /// Chooses the shape of the username, and each shape pairs with a matching domain format.
    /// </summary>
    public enum UsernameFormat
    {
        DN,
        UPN,
        SAM
    }
}

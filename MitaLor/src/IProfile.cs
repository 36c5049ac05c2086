namespace MitaLor
{
    /// <summary>
    /// A part of a user profile whose edits mark the profile as changed, so that it is saved.
    /// </summary>
    public interface IProfile
    {
        bool Changed { get; set; }
    }
}

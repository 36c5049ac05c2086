/*
 * Directory object kinds for entities; Any is the default for schema classes that aren't
 * recognized.
 */
namespace Priretia.DirectoryServices
{
    public enum ActiveDirectoryObjectType
    {
        Any,
        Forest,
        Domain,
        Container,
        OrganizationalUnit,
        Computer,
        User,
        Group
    }
}

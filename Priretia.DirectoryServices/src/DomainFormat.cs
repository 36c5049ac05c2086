/*
 * Layouts FormatDomain renders: distinguished name, DNS name, or NetBIOS name.
 */
namespace Priretia.DirectoryServices
{
    public enum DomainFormat
    {
        DN,
        FQDN,
        NetBIOS
    }
}

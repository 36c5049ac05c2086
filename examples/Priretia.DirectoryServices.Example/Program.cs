using System;
using System.Configuration;
using Priretia.DirectoryServices;

namespace Priretia.DirectoryServices.Example
{
    /// <summary>
    /// Prints the current domain's hierarchy (units and containers with their members) and checks a sign-in.
    /// Usage: Priretia.DirectoryServices.Example.exe [user password domain]; without arguments it checks the
    /// configured account and a wrong password for it.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            ActiveDirectoryObjectEntity domain = ActiveDirectory.GetDomainHierarchy(false);
            Console.WriteLine("Forest {0}, domain {1} ({2}, {3})", ActiveDirectory.GetCurrentForestName(), domain.CommonName,
                ActiveDirectory.FormatDomain(domain.CommonName, DomainFormat.NetBIOS), domain.Sid);
            Print(domain, 1);

            string[] account = ConfigurationManager.AppSettings["DirectoryServices.Username"].Split('\\');
            string user = args.Length == 3 ? args[0] : account[1];
            string password = args.Length == 3 ? args[1] : ConfigurationManager.AppSettings["DirectoryServices.Password"];
            string domainName = args.Length == 3 ? args[2] : account[0];
            Console.WriteLine("Authenticate {0}\\{1}: {2}", domainName, user, ActiveDirectory.Authenticate(user, password, domainName));
            if (args.Length != 3)
            {
                Console.WriteLine("Authenticate {0}\\{1} with a wrong password: {2}", domainName, user, ActiveDirectory.Authenticate(user, password + "x", domainName));
            }
        }

        private static void Print(ActiveDirectoryObjectEntity parent, int depth)
        {
            foreach (ActiveDirectoryObjectEntity unit in parent.OrganizationalUnits)
            {
                Console.WriteLine("{0}{1} [{2}]", new string(' ', depth * 2), unit.CommonName, unit.ObjectType);
                foreach (ActiveDirectoryObjectEntity member in unit.Members)
                {
                    Console.WriteLine("{0}- {1} [{2}{3}]", new string(' ', depth * 2 + 2), member.Name, member.ObjectType, member.Enabled ? string.Empty : ", disabled");
                }
                Print(unit, depth + 1);
            }
        }
    }
}

using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Text;

namespace Priretia.DirectoryServices.Tests
{
    /// <summary>
    /// Fills the domain that stubs/DirectoryServices/samba.sh provisions, once (WS02, added last, marks it done):
    /// OU=Sales (alice, WS01, group SalesTeam with alice and bob as members) holding OU=Europe (bob, whose primary
    /// group is SalesTeam), and OU=Engineering (carol, disabled, and WS02). Writes go through ldapadd/ldapmodify over
    /// LDAPS (passwords need an encrypted connection) as the configured administrator.
    /// </summary>
    public class DirectoryFixture
    {
        public const string Domain = "priretia.test", NetBios = "PRIRETIA", DomainDn = "DC=priretia,DC=test", Password = "Passw0rd!Test1";

        public DirectoryFixture()
        {
            if (Ldap("ldapsearch", null, false, "-b", "CN=WS02,OU=Engineering," + DomainDn, "-s", "base", "dn").Contains("dn:"))
            {
                return;
            }

            Ldap("ldapdelete", null, false, "-r", "-c", "OU=Sales," + DomainDn, "OU=Engineering," + DomainDn);
            string pwd = "unicodePwd:: " + Convert.ToBase64String(Encoding.Unicode.GetBytes("\"" + Password + "\""));
            Ldap("ldapadd", string.Join("\n\n",
                Entry("OU=Sales", "organizationalUnit"),
                Entry("OU=Europe,OU=Sales", "organizationalUnit"),
                Entry("OU=Engineering", "organizationalUnit"),
                Entry("CN=alice,OU=Sales", "user", "sAMAccountName: alice", "userPrincipalName: alice@" + Domain, pwd, "userAccountControl: 512"),
                Entry("CN=bob,OU=Europe,OU=Sales", "user", "sAMAccountName: bob", pwd, "userAccountControl: 512"),
                Entry("CN=carol,OU=Engineering", "user", "sAMAccountName: carol", pwd, "userAccountControl: 514"),
                Entry("CN=WS01,OU=Sales", "computer", "sAMAccountName: WS01$", "userAccountControl: 4096"),
                Entry("CN=SalesTeam,OU=Sales", "group", "sAMAccountName: SalesTeam", "member: CN=alice,OU=Sales," + DomainDn, "member: CN=bob,OU=Europe,OU=Sales," + DomainDn)), true);
            string rid = Sid("CN=SalesTeam,OU=Sales").Split('-').Last();
            Ldap("ldapmodify", "dn: CN=bob,OU=Europe,OU=Sales," + DomainDn + "\nchangetype: modify\nreplace: primaryGroupID\nprimaryGroupID: " + rid + "\n", true);
            Ldap("ldapadd", Entry("CN=WS02,OU=Engineering", "computer", "sAMAccountName: WS02$", "userAccountControl: 4096"), true);
        }

        public static string PathOf(string rdns)
        {
            return string.Format("LDAP://{0}/{1}", Domain, Dn(rdns));
        }

        /// <summary>
        /// objectGUID and objectSid as the directory holds them, read with ldapsearch.
        /// </summary>
        public static Guid Guid(string rdns)
        {
            return new Guid(Read(rdns, "objectGUID"));
        }

        public static string Sid(string rdns)
        {
            return new SecurityIdentifier(Read(rdns, "objectSid"), 0).ToString();
        }

        private static byte[] Read(string rdns, string attribute)
        {
            string line = Ldap("ldapsearch", null, true, "-b", Dn(rdns), "-s", "base", attribute)
                .Split('\n').First(l => l.StartsWith(attribute + ":: "));
            return Convert.FromBase64String(line.Substring(attribute.Length + 3).Trim());
        }

        /// <summary>
        /// The relative names under the domain, or the domain itself for an empty string.
        /// </summary>
        private static string Dn(string rdns)
        {
            return rdns.Length == 0 ? DomainDn : rdns + "," + DomainDn;
        }

        private static string Entry(string rdns, string objectClass, params string[] attributes)
        {
            return string.Join("\n", new[] { "dn: " + Dn(rdns), "objectClass: " + objectClass }.Concat(attributes));
        }

        private static string Ldap(string tool, string ldif, bool check, params string[] args)
        {
            var all = new[] { "-x", "-H", "ldaps://" + ConfigurationManager.AppSettings["DirectoryServices.Server"],
                "-D", ConfigurationManager.AppSettings["DirectoryServices.Username"], "-w", ConfigurationManager.AppSettings["DirectoryServices.Password"] }
                .Concat(tool == "ldapsearch" ? new[] { "-LLL", "-o", "ldif-wrap=no" } : new string[0]);
            ProcessStartInfo info = new ProcessStartInfo(tool, string.Join(" ", all.Concat(args).Select(a => "'" + a.Replace("'", "'\\''") + "'")))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            info.EnvironmentVariables["LDAPTLS_REQCERT"] = "never";
            using (Process process = Process.Start(info))
            {
                process.StandardInput.Write(ldif ?? string.Empty);
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (check && process.ExitCode != 0)
                {
                    throw new InvalidOperationException(tool + " failed: " + error.Result + output);
                }
                return output;
            }
        }
    }
}

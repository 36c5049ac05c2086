// Stand-in for the LDAP layer (ADSI) beneath the framework's System.DirectoryServices, which Mono cannot carry (see
// DirectoryEntry.cs). Every bind and search is handed to Debian's ldapsearch (package ldap-utils), one process per
// operation, so no LDAP connection lives in this process. Values are typed by the server's schema: octet strings
// and SIDs as byte[], integers as int (long when larger), large integers as long, booleans as bool, the rest as
// strings.
//
// Settings (appSettings of the program's App.config), the stand-in for the Windows DC locator and logged-on user:
//   DirectoryServices.Server    the domain controller (host or host:port, for example 127.0.0.1) that serverless
//                               paths (LDAP://RootDSE), paths naming a domain it serves (LDAP://priretia.test/...),
//                               Domain.GetDomain/GetCurrentDomain and Forest.GetForest/GetCurrentForest go to;
//   DirectoryServices.Username  the "current user" (DOMAIN\user) for entries opened without credentials;
//   DirectoryServices.Password  that account's password.
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.DirectoryServices
{
    internal class LdapEntry
    {
        public string Dn;
        public Dictionary<string, List<object>> Attributes = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
    }

    internal static class LdapClient
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _syntaxes = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, HashSet<string>> _domainNames = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public static string Setting(string name)
        {
            string value = ConfigurationManager.AppSettings["DirectoryServices." + name];
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidOperationException(string.Format("The appSetting DirectoryServices.{0} is not set.", name));
            }

            return value;
        }

        /// <summary>
        /// A path without a server, or one naming a domain that the configured domain controller serves, goes to
        /// that domain controller; any other server is used as named.
        /// </summary>
        public static string Server(string host)
        {
            string dc = Setting("Server");
            if (string.IsNullOrEmpty(host) || string.Equals(host, dc, StringComparison.OrdinalIgnoreCase))
            {
                return dc;
            }

            lock (_domainNames)
            {
                HashSet<string> names;
                if (!_domainNames.TryGetValue(dc, out names))
                {
                    // The RootDSE can be read without a bind, as in Active Directory.
                    names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (LdapEntry rootDse in Run(dc, null, null, string.Empty, SearchScope.Base, "(objectClass=*)", null, false, new[] { "defaultNamingContext", "rootDomainNamingContext" }))
                    {
                        foreach (List<object> values in rootDse.Attributes.Values)
                        {
                            names.Add(DnsName(Encoding.UTF8.GetString((byte[])values[0])));
                        }
                    }
                    _domainNames[dc] = names;
                }

                return names.Contains(host) ? dc : host;
            }
        }

        /// <summary>
        /// DC=corp,DC=local gives corp.local.
        /// </summary>
        public static string DnsName(string dn)
        {
            List<string> labels = new List<string>();
            foreach (string rdn in dn.Split(','))
            {
                if (rdn.Trim().StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                {
                    labels.Add(rdn.Trim().Substring(3));
                }
            }

            return string.Join(".", labels);
        }

        /// <summary>
        /// Binds as the given user (the configured account when none is given) and searches. A NetBIOS name
        /// (DOMAIN\user) is bound as it is; a DNS domain (corp.local\user), which a Windows negotiated bind would
        /// accept, is bound as user@corp.local.
        /// </summary>
        public static List<LdapEntry> Search(string host, string username, string password, string baseDn, SearchScope scope, string filter, SortOption sort, bool namesOnly, IList<string> attributes)
        {
            if (username == null)
            {
                username = Setting("Username");
                password = Setting("Password");
            }

            int slash = username.IndexOf('\\');
            if (slash > 0 && username.Substring(0, slash).Contains("."))
            {
                username = username.Substring(slash + 1) + "@" + username.Substring(0, slash);
            }

            string server = Server(host);
            List<LdapEntry> entries = Run(server, username, password ?? string.Empty, baseDn, scope, filter, sort, namesOnly, attributes);
            Dictionary<string, string> syntaxes = Syntaxes(server, username, password ?? string.Empty);
            foreach (LdapEntry entry in entries)
            {
                foreach (KeyValuePair<string, List<object>> attribute in entry.Attributes)
                {
                    string syntax;
                    syntaxes.TryGetValue(attribute.Key, out syntax);
                    for (int i = 0; i < attribute.Value.Count; i++)
                    {
                        attribute.Value[i] = Convert((byte[])attribute.Value[i], syntax);
                    }
                }
            }

            return entries;
        }

        private static object Convert(byte[] value, string syntax)
        {
            string text = Encoding.UTF8.GetString(value);
            long number;
            switch (syntax)
            {
                case "1.3.6.1.4.1.1466.115.121.1.40":
                    return value;
                case "1.3.6.1.4.1.1466.115.121.1.7":
                    return string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase);
                case "1.3.6.1.4.1.1466.115.121.1.27":
                    number = long.Parse(text, CultureInfo.InvariantCulture);
                    return number >= int.MinValue && number <= int.MaxValue ? (object)(int)number : number;
                case "1.2.840.113556.1.4.906":
                    return long.Parse(text, CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }

        /// <summary>
        /// Attribute name to syntax OID, read once per server from the subschema entry (attributeTypes).
        /// </summary>
        private static Dictionary<string, string> Syntaxes(string server, string username, string password)
        {
            lock (_syntaxes)
            {
                Dictionary<string, string> syntaxes;
                if (!_syntaxes.TryGetValue(server, out syntaxes))
                {
                    syntaxes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    string subschema = Encoding.UTF8.GetString((byte[])Run(server, null, null, string.Empty, SearchScope.Base, "(objectClass=*)", null, false, new[] { "subschemaSubentry" })[0].Attributes["subschemaSubentry"][0]);
                    foreach (LdapEntry entry in Run(server, username, password, subschema, SearchScope.Base, "(objectClass=*)", null, false, new[] { "attributeTypes" }))
                    {
                        foreach (object type in entry.Attributes["attributeTypes"])
                        {
                            Match match = Regex.Match(Encoding.UTF8.GetString((byte[])type), @"NAME '([^']+)'.* SYNTAX '?([0-9.]+)");
                            if (match.Success)
                            {
                                syntaxes[match.Groups[1].Value] = match.Groups[2].Value;
                            }
                        }
                    }
                    _syntaxes[server] = syntaxes;
                }

                return syntaxes;
            }
        }

        /// <summary>
        /// Runs ldapsearch and reads its LDIF; values stay raw bytes. A failed bind or search throws a COMException
        /// carrying the LDAP result code and ldapsearch's message.
        /// </summary>
        private static List<LdapEntry> Run(string server, string username, string password, string baseDn, SearchScope scope, string filter, SortOption sort, bool namesOnly, IList<string> attributes)
        {
            List<string> args = new List<string> { "-x", "-LLL", "-o", "ldif-wrap=no", "-o", "nettimeout=10", "-H", "ldap://" + server };
            if (username != null)
            {
                args.AddRange(new[] { "-D", username, "-w", password });
            }
            args.AddRange(new[] { "-b", baseDn, "-s", scope == SearchScope.Base ? "base" : scope == SearchScope.OneLevel ? "one" : "sub" });
            if (namesOnly)
            {
                args.Add("-A");
            }
            if (sort != null && !string.IsNullOrEmpty(sort.PropertyName))
            {
                args.AddRange(new[] { "-E", "sss=" + (sort.Direction == SortDirection.Descending ? "-" : string.Empty) + sort.PropertyName });
            }
            args.Add(filter);
            args.AddRange(attributes);

            ProcessStartInfo info = new ProcessStartInfo("ldapsearch")
            {
                // Mono splits the argument string as a POSIX shell would, so every argument is single-quoted.
                Arguments = string.Join(" ", args.ConvertAll(a => "'" + a.Replace("'", "'\\''") + "'")),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };

            string output, error;
            int exitCode;
            using (Process process = Process.Start(info))
            {
                var errorTask = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                error = errorTask.Result;
                exitCode = process.ExitCode;
            }

            if (exitCode != 0)
            {
                throw new COMException(string.Format("LDAP error {0} from {1} ({2}): {3}", exitCode, server, baseDn, error.Trim()), exitCode);
            }

            List<LdapEntry> entries = new List<LdapEntry>();
            LdapEntry current = null;
            foreach (string line in output.Split('\n'))
            {
                if (line.Length == 0)
                {
                    current = null;
                    continue;
                }
                if (line.StartsWith("#"))
                {
                    continue;
                }

                int colon = line.IndexOf(':');
                string name = line.Substring(0, colon);
                byte[] value = line.Length > colon + 1 && line[colon + 1] == ':'
                    ? System.Convert.FromBase64String(line.Substring(colon + 2).Trim())
                    : Encoding.UTF8.GetBytes(line.Substring(Math.Min(line.Length, colon + 2)));

                if (current == null)
                {
                    // Search references (ref: lines) carry no dn and are skipped, as with ReferralChasing None.
                    if (name == "dn")
                    {
                        current = new LdapEntry { Dn = Encoding.UTF8.GetString(value) };
                        entries.Add(current);
                    }
                    continue;
                }

                List<object> values;
                if (!current.Attributes.TryGetValue(name, out values))
                {
                    current.Attributes[name] = values = new List<object>();
                }
                if (!namesOnly)
                {
                    values.Add(value);
                }
            }

            return entries;
        }
    }
}

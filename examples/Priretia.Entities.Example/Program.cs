using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Priretia.Entities.Core;
using Priretia.Entities.MetaData;
using Priretia.Entities.Monitors;
using Priretia.Entities.Reporting;

namespace Priretia.Entities.Example
{
    /// <summary>
    /// Uses Priretia.Entities as a caller does: access rights from the Privileges catalogue, and an
    /// alert rule evaluated against a recorded website visit.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // The catalogue: every IPrivilege field of Privileges, keyed by its Guid.
            Dictionary<Guid, IPrivilege> catalogue = new Dictionary<Guid, IPrivilege>();
            foreach (FieldInfo field in typeof(Privileges).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (typeof(IPrivilege).IsAssignableFrom(field.FieldType))
                {
                    IPrivilege privilege = (IPrivilege)field.GetValue(null);
                    catalogue.Add(privilege.Guid, privilege);
                }
            AccessManager access = new AccessManager(catalogue);
            Console.WriteLine("Privileges in the catalogue: {0}", catalogue.Count);

            access.GrantPrivilege(Privileges.WebwatcherPrivilege);
            access.GrantPrivilege(Privileges.FeatureNotes);
            access.GrantPrivilege(Privileges.DLPOverrideManager);
            Print(access, "Webwatcher Features", Privileges.WebwatcherPrivilege);
            Print(access, "Notes (Sonar category, excluded by Webwatcher)", Privileges.FeatureNotes);
            Print(access, "DLP override self (superseded by DLP override manager)", Privileges.DLPOverrideSelf);
            Print(access, "Primary package (AccessQuery, Or)", Privileges.PrimaryPackageAccessQuery);
            Print(access, "Premium package (AccessQuery, Or)", Privileges.PremiumPackageAccessQuery);

            access.RevokePrivilege(Privileges.DLPOverrideManager);
            Console.WriteLine("Revoked DLP override manager.");
            Print(access, "DLP override self", Privileges.DLPOverrideSelf);

            // An alert rule as stored in JSON, for the Website data view.
            string json = "{\"conditions\":[{\"dataview\":4,\"condition\":{\"all\":[" +
                          "{\"name\":\"website_url\",\"operator\":\"includes\",\"value\":\"casino\"}," +
                          "{\"name\":\"website_duration\",\"operator\":\"greaterThan\",\"value\":\"60\"}]}}]}";
            DataViewCondition rule = JsonConvert.DeserializeObject<Condition>(json).dataviewConditions[0];
            Console.WriteLine();
            Console.WriteLine("Alert rule for {0}:", EnumStringAttribute.GetStringValue(rule.dataview));
            Console.Write(rule.rule.Stringify(0));

            WebsiteMetaData visit = new WebsiteMetaData();
            visit.Url = "http://casino.example/poker";
            visit.Duration = 300;
            Console.WriteLine("{0} for {1}s: {2}", visit.Url, visit.Duration, rule.rule.Eval(visit) ? "ALERT" : "no alert");
            visit.Duration = 20;
            Console.WriteLine("{0} for {1}s: {2}", visit.Url, visit.Duration, rule.rule.Eval(visit) ? "ALERT" : "no alert");
        }

        private static void Print(AccessManager access, string label, IPrivilege privilege)
        {
            Console.WriteLine("{0}: {1}", label, access.IsGranted(privilege) ? "granted" : "denied");
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Priretia.Entities.MetaData;
using Priretia.Entities.Notifications;
using Priretia.Entities.Settings;
using Xunit;
using Policy = MitaLor.Settings.Policy;

namespace MitaLor.Tests
{
    /// <summary>
    /// Rows that no MitaLor method creates (accounts, users, computers, logons, captured activity), made with plain SQL
    /// through the SQL Server stand-in. Every call makes new rows, so tests don't depend on each other.
    /// </summary>
    internal static class SettingsTestData
    {
        internal static object Sql(string text, params object[] nameValues)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            using (SqlCommand cmd = new SqlCommand(text, conn))
            {
                for (int i = 0; i < nameValues.Length; i += 2)
                {
                    cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                }
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        internal static int NewAccount()
        {
            return (int)Sql("INSERT INTO dbo.account (email) VALUES (@Email) RETURNING accountid", "@Email", Guid.NewGuid() + "@example.com");
        }

        internal static int NewUser(int accountId, string userName)
        {
            return (int)Sql("INSERT INTO dbo.users (accountid, username) VALUES (@AccountId, @Name) RETURNING userid", "@AccountId", accountId, "@Name", userName);
        }

        internal static int NewComputer(int accountId, int groupId, string name)
        {
            return (int)Sql("INSERT INTO dbo.computer (accountid, groupid, computername) VALUES (@AccountId, @GroupId, @Name) RETURNING computerid",
                "@AccountId", accountId, "@GroupId", groupId, "@Name", name);
        }

        internal static int NewLogon(int accountId, int groupId, string name)
        {
            return (int)Sql("INSERT INTO dbo.logon (accountid, groupid, logonname) VALUES (@AccountId, @GroupId, @Name) RETURNING logonid",
                "@AccountId", accountId, "@GroupId", groupId, "@Name", name);
        }
    }

    /// <summary>
    /// Policies (ins_, upd_, del_ and sel_Policy, sel_GroupPolicy, sel_PolicySeverity, upd_PolicyIncidentOverrideStatus)
    /// and internal e-mail domains, against the SQL Server stand-in.
    /// </summary>
    public class PolicyTests
    {
        private static Priretia.Entities.Settings.Policy NewPolicy(string name, int patternSetId, int groupId)
        {
            return new Priretia.Entities.Settings.Policy
            {
                Name = name,
                Type = PolicyType.Email,
                Description = "Keep secrets in",
                severity = new Severity { Id = 3 },
                Actions = PolicyAction.Scan,
                ResponseFlags = 5,
                RemovableDeviceAccessRestriction = 2,
                NotificationFrequency = NotificationFrequency.Daily,
                NotificationRecipients = "boss@example.com",
                Groups = new List<int> { groupId },
                Conditions = new List<Condition>
                {
                    new Condition
                    {
                        Flags = ConditionFlag.EmailContentAndAttachments,
                        AlertWordCategories = new List<ConditionAlertWordCategory>
                        {
                            new ConditionAlertWordCategory { AlertWordCategoryId = patternSetId, Occurrences = 2, EmailPolicyCoverage = Coverage.InTheSubject },
                        },
                    },
                    new Condition { Flags = ConditionFlag.FileType, FileTypeCategories = new List<Priretia.Entities.IdNameObject> { new Priretia.Entities.IdNameObject { Id = 5 } } },
                },
            };
        }

        [Fact]
        public void PolicyIsSavedListedReadUpdatedAndDeleted()
        {
            int accountId = SettingsTestData.NewAccount();
            int userId = SettingsTestData.NewUser(accountId, "dlp-" + Guid.NewGuid());
            int setId = Policy.InsertPatternSet(accountId, "Secrets");
            int groupId = Groups.InsertGroup(accountId, "Finance", Guid.NewGuid());

            Assert.True(Policy.Save(NewPolicy("No secrets", setId, groupId), userId, accountId) > 0);
            PolicyMetaData listed = Policy.GetGroupPolicies(accountId, groupId).Single();
            Assert.Equal(new object[] { "No secrets", "Email / Email Attachment", 1, true, true, 5L }, new object[] { listed.Name, listed.TypeName, listed.VersionNumber, listed.Enabled, listed.IsOverridable, listed.ResponseFlags });
            Assert.Empty(Policy.GetGroupPolicies(accountId, groupId + 1000000));

            var policy = Policy.Get(listed.Id);
            Assert.Equal(new object[] { listed.Id, "No secrets", PolicyType.Email, 3, PolicyAction.Scan, 2L, NotificationFrequency.Daily, "boss@example.com" },
                new object[] { policy.Id, policy.Name, policy.Type, policy.severity.Id, policy.Actions, policy.RemovableDeviceAccessRestriction, policy.NotificationFrequency, policy.NotificationRecipients });
            Assert.Equal(new[] { groupId }, policy.Groups);
            Assert.Equal(new[] { "EmailContentAndAttachments", "FileType" }, policy.Conditions.Select(c => c.Flags.ToString()));
            ConditionAlertWordCategory category = policy.Conditions[0].AlertWordCategories.Single();
            Assert.Equal(new object[] { setId, 2, false, Coverage.InTheSubject }, new object[] { category.AlertWordCategoryId, category.Occurrences, category.IsExclude, category.EmailPolicyCoverage });
            Assert.Equal("Archives", policy.Conditions[1].FileTypeCategories.Single().Name);

            policy.Name = "Secrets allowed";
            policy.Enabled = false;
            policy.ResponseFlags = 4;
            policy.Conditions[0].AlertWordCategories[0].EmailPolicyCoverage = Coverage.AllEmail;
            policy.Conditions.RemoveAt(1);
            Assert.True(Policy.Update(policy, userId, accountId) > 0);
            Assert.Equal(0, Policy.Update(policy, userId, SettingsTestData.NewAccount()));
            var updated = Policy.Get(policy.Id);
            Assert.Equal(new object[] { "Secrets allowed", false, 4L }, new object[] { updated.Name, updated.Enabled, updated.ResponseFlags });
            // An included set covering all e-mail is stored without coverage rows, and reads back as AllEmail.
            Assert.Equal(Coverage.AllEmail, updated.Conditions.Single().AlertWordCategories.Single().EmailPolicyCoverage);
            PolicyMetaData relisted = Policy.GetGroupPolicies(accountId, groupId).Single();
            Assert.Equal(new object[] { 2, false, false }, new object[] { relisted.VersionNumber, relisted.Enabled, relisted.IsOverridable });

            Assert.Equal(1, Policy.Delete(accountId, policy.Id));
            Assert.Equal(0, Policy.Delete(accountId, policy.Id));
            Assert.Equal(0, Policy.Get(policy.Id).Id);
            Assert.Empty(Policy.GetGroupPolicies(accountId, groupId));
        }

        [Fact]
        public void AccountWidePoliciesRaiseTheRemovableMediaFlags()
        {
            int accountId = SettingsTestData.NewAccount();
            string userName = "dlp-" + Guid.NewGuid();
            int userId = SettingsTestData.NewUser(accountId, userName);
            int groupId = Groups.InsertGroup(accountId, "Lab", Guid.NewGuid());
            var policy = NewPolicy("Read only USB", Policy.InsertPatternSet(accountId, "Any"), groupId);
            policy.Type = PolicyType.FileRemovable;
            Policy.Save(policy, userId, accountId);

            bool hasDisable, hasDisabled;
            var policies = Policy.GetGroupPolicies(accountId, 0, out hasDisable, out hasDisabled);
            Assert.Equal("High", policies.Single().Severity.Name);
            Assert.Equal(new[] { userName, userName }, new[] { policies[0].CreateUserName, policies[0].ModifyUserName });
            Assert.False(hasDisable);
            Assert.True(hasDisabled);

            policy.Type = PolicyType.FileDisableRemovable;
            policy.Name = "No USB";
            Policy.Save(policy, userId, accountId);
            Assert.Equal(2, Policy.GetGroupPolicies(accountId, -1, out hasDisable, out hasDisabled).Count);
            Assert.True(hasDisable);
            Assert.Empty(Policy.GetGroupPolicies(SettingsTestData.NewAccount(), 0, out hasDisable, out hasDisabled));
            Assert.False(hasDisabled);
        }

        [Fact]
        public void SeveritiesAreListed()
        {
            Assert.Equal(new[] { "Low", "Medium", "High" }, Policy.GetSeverities().Select(s => s.Name));
        }

        [Fact]
        public void OverrideDecisionIsRecordedOnTheIncident()
        {
            Guid incident = Guid.NewGuid();
            SettingsTestData.Sql("INSERT INTO dbo.policyincident (policyincidentguid, policyid, computerid, logonid, policyincidentoverridestatusid) VALUES (@Guid, 1, 1, 1, 1)", "@Guid", incident);
            int userId = SettingsTestData.NewUser(SettingsTestData.NewAccount(), "approver-" + incident);

            Policy.UpdateOverrideStatus(userId, incident, OverrideStatus.Approved, "Customer asked for it");

            Assert.Equal("2|" + userId + "|Customer asked for it", SettingsTestData.Sql(
                "SELECT policyincidentoverridestatusid || '|' || overrideuserid || '|' || overridereason FROM dbo.policyincident WHERE policyincidentguid = @Guid", "@Guid", incident));
        }

        [Fact]
        public void InternalEmailsAreAddedUpdatedAndFiltered()
        {
            int accountId = SettingsTestData.NewAccount();
            Assert.Equal(0, Policy.SetInternalEmail(1, accountId, new List<InternalEmail>()));
            Assert.Equal(1, Policy.SetInternalEmail(1, accountId, new List<InternalEmail>
            {
                new InternalEmail(-1, "example.com", true, true),
                new InternalEmail(0, "ceo@partner.org", false, true),
            }));
            Assert.Equal(new[] { "ceo@partner.org", "example.com" }, Policy.GetInternalEmails(accountId, false, false).Select(e => e.EmailDomainString));

            InternalEmail domain = Policy.GetInternalEmails(accountId, false, true).Single();
            Assert.True(domain.EntireDomain);
            Assert.Equal(1, Policy.SetInternalEmail(1, accountId, new List<InternalEmail> { new InternalEmail(domain.EmailDomainId, "example.com", true, false) }));
            Assert.Equal("ceo@partner.org", Policy.GetInternalEmails(accountId, true, false).Single().EmailDomainString);
            Assert.False(Policy.GetInternalEmails(accountId, false, true).Single().Active);
            // Another account's entry is not touched.
            Assert.Equal(0, Policy.SetInternalEmail(1, SettingsTestData.NewAccount(), new List<InternalEmail> { new InternalEmail(domain.EmailDomainId, "x.org", false, true) }));
        }
    }
}

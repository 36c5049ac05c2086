using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities.Notifications;
using Priretia.Entities.Settings;
using Xunit;
using Policy = MitaLor.Settings.Policy;

namespace MitaLor.Tests
{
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
            int accountId = TestDb.NewAccount();
            int userId = TestDb.NewUser(accountId, "dlp-" + Guid.NewGuid());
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
            Assert.Equal(0, Policy.Update(policy, userId, TestDb.NewAccount()));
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
            int accountId = TestDb.NewAccount();
            string userName = "dlp-" + Guid.NewGuid();
            int userId = TestDb.NewUser(accountId, userName);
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
            Assert.Empty(Policy.GetGroupPolicies(TestDb.NewAccount(), 0, out hasDisable, out hasDisabled));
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
            TestDb.Sql("INSERT INTO dbo.policyincident (policyincidentguid, policyid, computerid, logonid, policyincidentoverridestatusid) VALUES (@Guid, 1, 1, 1, 1)", "@Guid", incident);
            int userId = TestDb.NewUser(TestDb.NewAccount(), "approver-" + incident);

            Policy.UpdateOverrideStatus(userId, incident, OverrideStatus.Approved, "Customer asked for it");

            Assert.Equal("2|" + userId + "|Customer asked for it", TestDb.Sql(
                "SELECT policyincidentoverridestatusid || '|' || overrideuserid || '|' || overridereason FROM dbo.policyincident WHERE policyincidentguid = @Guid", "@Guid", incident));
        }

        [Fact]
        public void InternalEmailsAreAddedUpdatedAndFiltered()
        {
            int accountId = TestDb.NewAccount();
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
            Assert.Equal(0, Policy.SetInternalEmail(1, TestDb.NewAccount(), new List<InternalEmail> { new InternalEmail(domain.EmailDomainId, "x.org", false, true) }));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Priretia.Entities.Core;
using Xunit;

namespace Priretia.Entities.Tests
{
    public class AccessTests
    {
        /// <summary>
        /// The catalogue as a caller builds it: every IPrivilege field of Privileges, keyed by Guid.
        /// </summary>
        internal static AccessManager FromCatalogue()
        {
            Dictionary<Guid, IPrivilege> all = new Dictionary<Guid, IPrivilege>();
            foreach (FieldInfo field in typeof(Privileges).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (typeof(IPrivilege).IsAssignableFrom(field.FieldType))
                {
                    IPrivilege p = (IPrivilege)field.GetValue(null);
                    all.Add(p.Guid, p);
                }
            return new AccessManager(all);
        }

        [Fact]
        public void GrantCheckAndRevokeThroughTheCatalogue()
        {
            AccessManager manager = FromCatalogue();
            Assert.False(manager.IsGranted(Privileges.ViewEncryptedData.Guid));

            manager.GrantPrivilege(Privileges.ViewEncryptedData.Guid);
            Assert.True(manager.IsGranted(Privileges.ViewEncryptedData));
            Assert.False(manager.IsGranted(Privileges.ViewSubscriptions));

            manager.RevokePrivilege(Privileges.ViewEncryptedData);
            Assert.False(manager.IsGranted(Privileges.ViewEncryptedData.Guid));

            // Guids outside the catalogue are ignored on grant and denied on check.
            Guid unknown = Guid.NewGuid();
            manager.GrantPrivilege(unknown);
            Assert.False(manager.IsGranted(unknown));
        }

        [Fact]
        public void ExcludesBlocksItsCategoriesEvenForExplicitGrants()
        {
            AccessManager manager = FromCatalogue();
            manager.GrantPrivilege(Privileges.FeatureNotes);     // categories General,Sonar
            manager.GrantPrivilege(Privileges.WebwatcherPrivilege); // Excludes Sonar

            Assert.Equal(new List<string> { "Sonar" }, manager.ExcludedPrivilegeCategories);
            Assert.False(manager.IsGranted(Privileges.FeatureNotes));
            Assert.True(manager.IsGranted(Privileges.WebwatcherPrivilege));

            // Granting the second Webwatcher level adds the category only once, and revoking
            // does not lift the exclusion.
            manager.GrantPrivilege(Privileges.WebwatcherPremPrivilege);
            manager.RevokePrivilege(Privileges.WebwatcherPrivilege);
            Assert.Single(manager.ExcludedPrivilegeCategories);
            Assert.False(manager.IsGranted(Privileges.FeatureNotes));
        }

        [Fact]
        public void SupersededByGrantsThroughTheSuperseder()
        {
            AccessManager manager = FromCatalogue();
            Assert.False(manager.IsGranted(Privileges.DLPOverrideSelf));

            manager.GrantPrivilege(Privileges.DLPOverrideManager);
            Assert.True(manager.IsGranted(Privileges.DLPOverrideSelf));
            Assert.False(manager.IsGranted(Privileges.EditSettings));

            manager.GrantPrivilege(Privileges.AllPrivileges);
            Assert.True(manager.IsGranted(Privileges.EditSettings));
            Assert.True(manager.IsGranted(Privileges.EditUserAccess.Guid));
        }

        [Fact]
        public void AccessQueriesCombineWithOrAndAnd()
        {
            AccessManager manager = FromCatalogue();
            Assert.False(manager.IsGranted(Privileges.TrialOrDemoAccount));

            // Or, nested: one test-drive privilege passes TestDriveAccount and the query around it.
            manager.GrantPrivilege(Privileges.TestDriveLTCAccountPrivilege);
            Assert.True(manager.IsGranted(Privileges.TestDriveAccountPrivilege));
            Assert.True(manager.IsGranted(Privileges.TrialOrDemoAccount));
            Assert.False(manager.IsGranted(Privileges.ConsumerPackageAccessQuery));

            AccessQuery both = new AccessQuery(Guid.NewGuid(), "both", "", "", AccessQuery.BitwiseOperator.And,
                Privileges.SonarPrivilege, Privileges.DLPOverrideSelf);
            manager.GrantPrivilege(Privileges.SonarPrivilege);
            Assert.False(manager.IsGranted(both));
            // A child passes through its SupersededBy extender inside the query as well.
            manager.GrantPrivilege(Privileges.DLPOverrideManager);
            Assert.True(manager.IsGranted(both));

            Assert.False(manager.IsGranted(new AccessQuery(Guid.NewGuid(), "empty", "", "", AccessQuery.BitwiseOperator.And)));

            // An excluded category of any child blocks the whole query.
            manager.GrantPrivilege(new AccessPrivilege(Guid.NewGuid(), "x", "", "General", "", new Excludes("LaptopCop")));
            Assert.False(manager.IsGranted(Privileges.ViewLaptopCop));
        }

        [Fact]
        public void AnAccessQueryCanBeGrantedItself()
        {
            AccessManager manager = FromCatalogue();
            manager.GrantPrivilege(Privileges.TestDriveAccountPrivilege.Guid);
            Assert.True(manager.IsGranted(Privileges.TestDriveAccountPrivilege));
            Assert.False(manager.IsGranted(Privileges.TestDriveSonarAccountPrivilege));
        }

        [Fact]
        public void SerializationRoundTripKeepsGrantsAndExclusions()
        {
            AccessManager manager = FromCatalogue();
            manager.GrantPrivilege(Privileges.WebwatcherPrivilege);
            manager.GrantPrivilege(Privileges.AllPrivileges);

            BinaryFormatter formatter = new BinaryFormatter();
            AccessManager copy;
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, manager);
                stream.Position = 0;
                copy = (AccessManager)formatter.Deserialize(stream);
            }

            Assert.Equal(manager.Privileges.Count, copy.Privileges.Count);
            Assert.Equal(2, copy.GrantedPrivileges.Count);
            Assert.Equal(new List<string> { "Sonar" }, copy.ExcludedPrivilegeCategories);
            Assert.True(copy.IsGranted(Privileges.EditSettings.Guid));
            Assert.True(copy.IsGranted(Privileges.PrimaryPackageAccessQuery.Guid));
            Assert.False(copy.IsGranted(Privileges.FeatureNotes.Guid));
        }
    }
}

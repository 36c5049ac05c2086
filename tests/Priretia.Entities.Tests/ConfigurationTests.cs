using System.Configuration;
using Priretia.Entities.Configuration;
using Xunit;

namespace Priretia.Entities.Tests
{
    /// <summary>
    /// Section of the test App.config that holds one of each collection.
    /// </summary>
    public class TestSection : ConfigurationSection
    {
        [ConfigurationProperty("queueServers")]
        public QueueServersCollection QueueServers { get { return (QueueServersCollection)this["queueServers"]; } }

        [ConfigurationProperty("queues")]
        public QueuesCollection Queues { get { return (QueuesCollection)this["queues"]; } }

        [ConfigurationProperty("recipients")]
        public MailAddressConfigurationElementCollection Recipients { get { return (MailAddressConfigurationElementCollection)this["recipients"]; } }

        [ConfigurationProperty("settings")]
        public NameValuePairConfigurationElementCollection Settings { get { return (NameValuePairConfigurationElementCollection)this["settings"]; } }

        [ConfigurationProperty("domains")]
        public StringConfigurationElementCollection Domains { get { return (StringConfigurationElementCollection)this["domains"]; } }
    }

    public class ConfigurationTests
    {
        private static TestSection Section()
        {
            return (TestSection)ConfigurationManager.GetSection("priretiaTest");
        }

        [Fact]
        public void CollectionsReadFromAppConfig()
        {
            TestSection section = Section();

            // mq1 is listed twice in the file and counts once.
            Assert.Equal(2, section.QueueServers.Count);
            Assert.Equal("mq2", section.QueueServers[1].Name);
            Assert.NotNull(section.QueueServers["mq1"]);
            Assert.Null(section.QueueServers["mq9"]);
            Assert.Equal("alerts", section.Queues["alerts"].Name);
            Assert.Equal("ops@example.com", section.Recipients["ops@example.com"].Address);
            Assert.Equal("25", section.Settings["smtpPort"].Value);
            Assert.Equal("example.org", section.Domains[1].Value);
        }

        [Fact]
        public void EntriesAreKeyedByTheirKey()
        {
            StringConfigurationElementCollection domains = new StringConfigurationElementCollection();
            domains.Add(new StringConfigurationElement { Value = "a.example" });
            domains.Add(new StringConfigurationElement { Value = "a.example" });
            Assert.Equal(1, domains.Count);
            domains.Add(new StringConfigurationElement { Value = "b.example" });
            domains.Remove("a.example");
            Assert.Equal("b.example", domains[0].Value);
        }
    }
}

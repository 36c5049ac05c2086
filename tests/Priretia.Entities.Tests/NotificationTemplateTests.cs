using System.IO;
using System.Runtime.Serialization;
using Priretia.Entities.Notifications;
using Xunit;

namespace Priretia.Entities.Tests
{
    public class NotificationTemplateTests
    {
        [Fact]
        public void TokensFillBodyAndSummaryBody()
        {
            NotificationTemplate template = new NotificationTemplate();
            template.BodyTemplate = "Hi <recipientname>, <datatype> alert (<priority>) from <companyname>: <triggers> <notificationurl>";
            template.SummaryBodyTemplate = "<companyname> summary for <recipientname> <custom>";
            template.RecipientName = "Ann";
            template.DataType = "Email";
            template.Priority = "High";
            template.CompanyName = "Acme";
            template.Triggers = "casino";
            template.SetTokenValue("<custom>", "!");

            Assert.Equal("Hi Ann, Email alert (High) from Acme: casino <notificationurl>", template.GetBody());
            Assert.Equal("Acme summary for Ann !", template.GetSummaryBody());
            Assert.Equal(string.Empty, template.NotificationUrl);
        }

        [Fact]
        public void DataContractRoundTripKeepsBodyAndTokens()
        {
            NotificationTemplate template = new NotificationTemplate();
            template.BodyTemplate = "Hi <recipientname>, <datatype> <custom>";
            template.RecipientName = "Ann";
            template.DataType = "Email";
            template.SetTokenValue("<custom>", "!");

            DataContractSerializer serializer = new DataContractSerializer(typeof(NotificationTemplate));
            NotificationTemplate copy;
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, template);
                stream.Position = 0;
                copy = (NotificationTemplate)serializer.ReadObject(stream);
            }

            Assert.Equal("Hi Ann, Email !", copy.GetBody());
            Assert.Equal("Ann", copy.RecipientName);
        }

        [Fact]
        public void CopyHasItsOwnTokens()
        {
            NotificationTemplate template = new NotificationTemplate();
            template.BodyTemplate = "<recipientname>";
            template.RecipientName = "Ann";

            NotificationTemplate copy = new NotificationTemplate(template);
            copy.RecipientName = "Bob";
            Assert.Equal("Ann", template.GetBody());
            Assert.Equal("Bob", copy.GetBody());

            copy.ClearTokens();
            Assert.Equal("<recipientname>", copy.GetBody());
        }
    }
}

using System;
using Newtonsoft.Json;
using Priretia.Entities.MetaData;
using Priretia.Entities.Monitors;
using Priretia.Entities.Reporting;
using Xunit;

namespace Priretia.Entities.Tests
{
    public class AlertRuleTests
    {
        private const string RuleJson =
            "{\"conditions\":[{\"dataview\":4,\"condition\":{\"all\":[" +
            "{\"name\":\"website_url\",\"operator\":\"includes\",\"value\":\"casino\"}," +
            "{\"any\":[{\"name\":\"website_duration\",\"operator\":\"greaterThan\",\"value\":\"60\"}," +
            "{\"name\":\"website_blocktype\",\"operator\":\"equalTo\",\"value\":\"1\"}]}]}}]}";

        private static WebsiteMetaData Visit(string url, int duration, WebsiteBlockType blockType)
        {
            WebsiteMetaData visit = new WebsiteMetaData();
            visit.Url = url;
            visit.Duration = duration;
            visit.BlockType = blockType;
            return visit;
        }

        [Fact]
        public void RuleFromJsonEvaluatesAndRendersAgainstAVisit()
        {
            DataViewCondition condition = JsonConvert.DeserializeObject<Condition>(RuleJson).dataviewConditions[0];

            Assert.Equal(DataView.Website, condition.dataview);
            Assert.True(condition.rule.Eval(Visit("http://casino.example", 120, WebsiteBlockType.NotBlocked)));
            Assert.True(condition.rule.Eval(Visit("http://casino.example", 5, WebsiteBlockType.UrlMatch)));
            Assert.False(condition.rule.Eval(Visit("http://casino.example", 5, WebsiteBlockType.NotBlocked)));
            Assert.False(condition.rule.Eval(Visit("http://news.example", 120, WebsiteBlockType.UrlMatch)));

            Assert.Equal(
                "All of the following are true :\r\n(\r\n(URL includes casino)\r\nand\r\n(" +
                "\tAny of the following is true :\r\n\t(\r\n\t(Duration (seconds) is greater than 60)\r\n\tor\r\n" +
                "\t(Website blocking type is equal to 1)\r\n\t)\r\n)\r\n)\r\n",
                condition.rule.Stringify(0));
        }

        [Fact]
        public void EmptyGroupsAllPassesAnyFails()
        {
            WebsiteMetaData visit = Visit("u", 1, WebsiteBlockType.NotBlocked);
            Assert.True(new Statement { All = new Statement[0] }.Eval(visit));
            Assert.False(new Statement { Any = new Statement[0] }.Eval(visit));
            Assert.Equal(string.Empty, new Statement { All = new Statement[0] }.Stringify(0));
        }

        [Theory]
        [InlineData("equalTo", "120", true)]
        [InlineData("equalTo", "60", false)]
        [InlineData("notEqualTo", "60", true)]
        [InlineData("greaterThan", "120", false)]
        [InlineData("greaterThanEqual", "120", true)]
        [InlineData("lessThan", "121", true)]
        [InlineData("lessThanEqual", "119", false)]
        public void NumericOperators(string op, string value, bool expected)
        {
            ApplicationMetaData app = new ApplicationMetaData();
            app.Duration = 120;
            Assert.Equal(expected, app.Eval("application_duration", op, value));
        }

        [Theory]
        [InlineData("equalTo", "QUARTERLY report", true)]
        [InlineData("notEqualTo", "quarterly report", false)]
        [InlineData("includes", "report", true)]
        [InlineData("includes", "Report", false)]
        [InlineData("doesNotInclude", "budget", true)]
        public void TextOperators(string op, string value, bool expected)
        {
            EmailMetaData email = new EmailMetaData();
            email.Subject = "Quarterly report";
            Assert.Equal(expected, email.Eval("email_subject", op, value));
            // A field without a value is compared as empty: only the negative operators pass.
            Assert.Equal(op == "notEqualTo" || op == "doesNotInclude", email.Eval("email_cc", op, value));
        }

        [Theory]
        [InlineData("equalTo", "2026-03-01 10:00:00", true)]
        [InlineData("notEqualTo", "2026-03-01 10:00:00", false)]
        [InlineData("greaterThan", "2026-03-01 09:00:00", true)]
        [InlineData("greaterThanEqual", "2026-03-01 11:00:00", false)]
        [InlineData("lessThan", "2026-03-01 10:00:00", false)]
        [InlineData("lessThanEqual", "2026-03-01 10:00:00", true)]
        public void DateOperators(string op, string value, bool expected)
        {
            LogonEventMetaData logon = new LogonEventMetaData();
            logon.CaptureTimestamp = new DateTime(2026, 3, 1, 10, 0, 0);
            Assert.Equal(expected, logon.Eval("logonevent_capturetimestamp", op, value));
        }

        [Fact]
        public void FlagFieldsFollowTheirValues()
        {
            EmailMetaData received = new EmailMetaData();
            received.Sent = false;
            received.HasAttachments = true;
            Assert.True(received.Eval("email_sent", "equalTo", "false"));
            Assert.False(received.Eval("email_sent", "equalTo", "true"));
            Assert.True(received.Eval("email_attachment", "attachmentIsPresent", null));
            Assert.False(received.Eval("email_attachment", "attachmentIsNotPresent", null));

            WebsiteMetaData blocked = Visit("u", 1, WebsiteBlockType.ContentMatch);
            blocked.Blocked = true;
            Assert.True(blocked.Eval("website_blocktype", "blockingHappened", null));
            Assert.True(blocked.Eval("website_alertword", "alertWordIsPresent", null));
            Assert.False(blocked.Eval("website_blocktype", "notEqualTo", "2"));

            ApplicationMetaData app = new ApplicationMetaData();
            app.StartTime = app.EndTime = new DateTime(2026, 1, 1);
            Assert.True(app.Eval("application_blocked", "equalTo", "true"));
            Assert.False(app.Eval("application_blocked", "equalTo", "false"));

            // Location records never match; unknown fields always do.
            Assert.False(new GeoLocateMetaData().Eval("website_url", "equalTo", "x"));
            Assert.True(app.Eval("no_such_field", "equalTo", "x"));
        }

        [Fact]
        public void StringifyNamesFieldsAndOperators()
        {
            Assert.Equal("Alert Word is present", new Statement { Name = "email_alertword", Operator = "alertWordIsPresent" }.Stringify(0));
            Assert.Equal("Website blocking type is not equal to 2", new Statement { Name = "website_blocktype", Operator = "notEqualTo", Value = "2" }.Stringify(0));
            Assert.Equal("Subject is not equal to x", new Statement { Name = "email_subject", Operator = "notEqualTo", Value = "x" }.Stringify(0));
            Assert.Equal("Printer Name does not include x", new Statement { Name = "printing_printername", Operator = "doesNotInclude", Value = "x" }.Stringify(0));
            Assert.Equal("custom is less than or equal to 3", new Statement { Name = "custom", Operator = "lessThanEqual", Value = "3" }.Stringify(5));
        }
    }
}

using Priretia.Entities.Monitors;
using Xunit;

namespace Priretia.Entities.Tests
{
    public class EnumStringTests
    {
        [Fact]
        public void DisplayStringAndDescription()
        {
            Assert.Equal("Any User", EnumStringAttribute.GetStringValue(WebMessageType.SingleAccountUser));
            Assert.Equal("Each user in the account will receive a message for the specified order.", EnumStringAttribute.GetDescription(WebMessageType.Order));
            Assert.Equal("Emails", EnumStringAttribute.GetStringValue(DataView.Email));
            Assert.Null(EnumStringAttribute.GetDescription(DataView.Email));
            // Members without the attribute use their identifier for both.
            Assert.Equal("RecoveredData", EnumStringAttribute.GetStringValue(DataView.RecoveredData));
            Assert.Equal("RecoveredData", EnumStringAttribute.GetDescription(DataView.RecoveredData));
        }

        [Fact]
        public void ParseByDisplayStringWithAndWithoutDefault()
        {
            Assert.Equal(WebMessageType.SingleAccountUser, EnumStringAttribute.ParseStringValue(typeof(WebMessageType), "ANY user"));
            Assert.Equal(DataView.RecoveredData, EnumStringAttribute.ParseStringValue(typeof(DataView), "recovereddata"));
            Assert.Null(EnumStringAttribute.ParseStringValue(typeof(WebMessageType), "SingleAccountUser"));
            Assert.Equal(WebMessageType.User, EnumStringAttribute.ParseStringValue(typeof(WebMessageType), "nobody", WebMessageType.User));
        }
    }
}

using System.Linq;
using MitaLor;
using Priretia.Entities.User;
using Xunit;

namespace MitaLor.Tests
{
    public class AccountSplitTests
    {
        [Fact]
        public void Split_YieldsTheMembersWhoseBitsAreSet()
        {
            LicenseType[] types = Account.Split<LicenseType>((int)(LicenseType.Keystroke | LicenseType.Email)).ToArray();

            Assert.Equal(new[] { LicenseType.Keystroke, LicenseType.Email }, types);
            // The None member (0) shares no bit with any value, so an empty mask gives nothing.
            Assert.Empty(Account.Split<LicenseType>(0));
        }
    }
}

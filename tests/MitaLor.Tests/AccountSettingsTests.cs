using System;
using Priretia.Entities.MetaData;
using Priretia.Entities.Settings;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Account settings and flags and a user's security flags, run against the SQL Server stand-in. Each test makes its
    /// own account or user.
    /// </summary>
    public class AccountSettingsTests
    {
        [Fact]
        public void SettingsAreStoredByNameReadByNameOrIdAndCleared()
        {
            int accountId = TestDb.NewAccount();
            string name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 20);
            Assert.Equal(string.Empty, Account.GetStringSetting(accountId, null, name));

            Account.UpdateSetting(accountId, null, name, "first");
            Account.UpdateSetting(accountId, null, name.ToUpperInvariant(), "second");
            Assert.Equal("second", Account.GetStringSetting(accountId, null, name));
            Assert.Equal(string.Empty, Account.GetStringSetting(TestDb.NewAccount(), null, name));

            Account.UpdateSetting(accountId, null, "CompanyLogoUrl", "https://example.com/logo.png");
            int settingId;
            string url;
            Account.GetCompanyLogoUrl(accountId, out settingId, out url);
            Assert.Equal("https://example.com/logo.png", url);
            Assert.Equal(url, Account.GetStringSetting(accountId, settingId, null));

            Account.UpdateSetting(accountId, settingId, null, null);
            Account.GetCompanyLogoUrl(accountId, out settingId, out url);
            Assert.Equal(0, settingId);
            Assert.Equal(string.Empty, url);
        }

        [Fact]
        public void HotKeyIsStoredAndReadBack()
        {
            int accountId = TestDb.NewAccount();
            string conn = SqlConfiguration.DefaultConnectionString;

            Assert.Equal(0, Account.UpdateHotKey(conn, accountId, new HotKey { Key = 72, Modifier1 = 17, Modifier2 = 18, Modifier3 = 16 }));
            HotKey hotKey = Account.SelectHotKey(conn, accountId);
            Assert.Equal(new[] { 72, 17, 18, 16 }, new[] { hotKey.Key, hotKey.Modifier1, hotKey.Modifier2, hotKey.Modifier3 });
            Assert.Equal(1, Account.UpdateHotKey(conn, -accountId, hotKey));
        }

        [Fact]
        public void RecordRetentionAndBlockingRedirect()
        {
            int accountId = TestDb.NewAccount();
            Assert.Equal(7, Account.GetAccountRecordRetention(accountId));
            TestDb.Sql("UPDATE dbo.account SET accountrecordretention = 90 WHERE accountid = @Id", "@Id", accountId);
            Assert.Equal(90, Account.GetAccountRecordRetention(accountId));
            Assert.Equal(7, Account.GetAccountRecordRetention(-accountId));

            Assert.Equal(string.Empty, Account.GetAccountBlockNavigation(accountId));
            Account.SetBlockingRedirect(accountId, "https://example.com/blocked");
            Assert.Equal("https://example.com/blocked", Account.GetAccountBlockNavigation(accountId));
            Account.SetBlockingRedirect(accountId, string.Empty);
            Assert.Equal(string.Empty, Account.GetAccountBlockNavigation(accountId));
        }

        [Fact]
        public void EndAlertMessageEndsAnActiveMessageOnce()
        {
            int messageId = (int)TestDb.Sql("INSERT INTO dbo.alertmessage (messagetext) VALUES (@Text) RETURNING messageid", "@Text", "Maintenance");

            Assert.Equal(1, Account.EndAlertMessage(messageId));
            Assert.Equal(0, Account.EndAlertMessage(messageId));
        }

        [Fact]
        public void FreeTrialWelcomeShownIsStored()
        {
            int accountId = TestDb.NewAccount();
            Assert.False(Account.IsFreeTrialWelcomeShown(accountId));
            Account.SetFreeTrialWelcomeShown(accountId, true);
            Assert.True(Account.IsFreeTrialWelcomeShown(accountId));
            Assert.False(Account.IsFreeTrialWelcomeShown(-accountId));
        }

        [Fact]
        public void AccountFlagsAreStored()
        {
            int accountId = TestDb.NewAccount();
            Account.UpdateAccountCustomerId(accountId, 4711);
            Account.UpdateAccountMobileUI(accountId, true);
            Account.UpdateAccountPumpic(accountId, true);
            Account.UpdateAccountAcceptedTAndS(accountId, true);
            Account.UpdateAccountConsumersAdvocate(accountId, true);
            Account.UpdateAccountKimKomando(accountId, true);
            Account.UpdateAccountLicenseTokenCreated(accountId, true);
            Account.UpdateAccountIsDemoAccount(accountId, true);
            Account.UpdateAccountFreeTrialA(accountId, true);
            Account.UpdateAccountFreeTrial3(accountId, true);
            Account.UpdateAccountFreeTrialiOS(accountId, true);
            Account.UpdateAccountAlertLog(accountId, true);
            Account.UpdateAccountIsFreemium(accountId, true);
            Account.UpdateAccountWasFreemium(accountId, true);

            // No MitaLor method reads these back, so the stored row is read directly.
            Assert.Equal("4711/1111111111111", TestDb.Sql(
                "SELECT concat(customerid, '/', mobileui::int, ispumpic::int, acceptedtands::int, consumersadvocate::int, kimkomando::int, "
                + "licensetokencreated::int, isdemoaccount::int, freetriala::int, freetrial3::int, freetrialios::int, alertlog::int, "
                + "isfreemium::int, wasfreemium::int) FROM dbo.account WHERE accountid = @Id", "@Id", accountId));
        }

        [Fact]
        public void UserSecurityFlagsAreStored()
        {
            int userId = TestDb.NewUser(TestDb.NewAccount());
            Assert.False(Account.IsPasswordSet(userId));
            Assert.False(Account.IsScreenshotPopUpSeen(userId));
            Assert.False(Account.IsGoogleAuthenticatorEnabled(userId));

            Account.SetPassword(userId, new string('a', 40), "cipher");
            Account.SetScreenshotPopUpSeen(userId, true);
            Account.SetGoogleAuthenticatorEnabled(userId, true);

            Assert.True(Account.IsPasswordSet(userId));
            Assert.True(Account.IsScreenshotPopUpSeen(userId));
            Assert.True(Account.IsGoogleAuthenticatorEnabled(userId));
            Assert.Equal(new string('a', 40), TestDb.Sql("SELECT passwordhash FROM dbo.users WHERE userid = @Id", "@Id", userId));
            Account.SetGoogleAuthenticatorEnabled(userId, false);
            Assert.False(Account.IsGoogleAuthenticatorEnabled(userId));
            Assert.False(Account.IsPasswordSet(-userId));
        }
    }
}

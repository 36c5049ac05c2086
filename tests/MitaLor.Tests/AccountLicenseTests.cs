using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Priretia.Entities;
using Priretia.Entities.Account;
using Priretia.Entities.Core;
using Priretia.Entities.MetaData;
using Xunit;
using User = Priretia.Entities.User;

namespace MitaLor.Tests
{
    /// <summary>
    /// Account registration, licences, account rights and client downloads (Account.cs), run against the SQL Server
    /// stand-in. Each test makes its own accounts, products and computers; catalogue rows and rows no MitaLor
    /// method writes (products, versions, computers, privileges, orders) are added with plain SQL.
    /// </summary>
    public class AccountLicenseTests
    {
        private static readonly string Cs = SqlConfiguration.DefaultConnectionString;

        private static Guid KeyOf(int licenseId)
        {
            return (Guid)TestDb.Sql("SELECT registrationkey FROM dbo.license WHERE licenseid = @Id", "@Id", licenseId);
        }

        [Fact]
        public void CreateAccount_RegistersTheAccountItsOwnerRoleAndItsLicense()
        {
            int productId = TestDb.NewLicenseProduct();
            User.UserEntity user = TestDb.NewUserEntity();

            int accountId = Account.CreateAccount(Cs, user, 3, AccountType.Sonar, 0, 41, productId, DateTime.Today.AddYears(1), 0);

            Assert.True(accountId > 0);
            Assert.NotEqual(Guid.Empty, Account.SelectAccountGuid(Cs, accountId));
            Assert.Equal(new[] { "Administrator" }, Account.GetRoles(accountId).Select(r => r.Value));
            ProductInfo product = Assert.Single(Account.GetProductsInfo(accountId));
            Assert.Equal(productId, product.ProductId);
            Assert.Equal(new[] { 3, 0, 3 }, new[] { product.Purchased, product.Used, product.Remaining });
            Assert.NotEqual(Guid.Empty, product.RegistrationKey);
            // A user name can be registered once; the second registration gives 0.
            Assert.Equal(0, Account.CreateAccount(Cs, user, 3, AccountType.Sonar, 0, 41, productId, DateTime.MinValue, 0));
            Assert.Equal(0, Account.InsertAccount(Cs, user, 1, AccountType.Sonar));
        }

        [Fact]
        public void ImportedAccount_GetsTheOrderLicenseAndLaterOrdersOfItsCustomerByProcessAddLicense()
        {
            int productId = TestDb.NewLicenseProduct(), otherProductId = TestDb.NewLicenseProduct();
            int customerId = (int)TestDb.Sql("INSERT INTO dbo.customers (name) VALUES ('Ann') RETURNING idcustomer");
            int accountId = Account.InsertAccount(Cs, TestDb.NewUserEntity(), 2, AccountType.Sonar, customerId, 51, productId, DateTime.MinValue, 0);
            int orderId = (int)TestDb.Sql("INSERT INTO dbo.orders (idcustomer) VALUES (@CustomerId) RETURNING idorder", "@CustomerId", customerId);
            TestDb.Sql("INSERT INTO dbo.productsordered (idorder, idproduct, quantity) VALUES (@OrderId, @ProductId, 5)", "@OrderId", orderId, "@ProductId", otherProductId);

            Account.ProcessAddLicense(orderId);
            Account.ProcessAddLicense(orderId);

            List<LicenseInventoryRow> rows = Account.GetLicenseInventoryList(accountId, 0, null);
            Assert.Equal(new[] { productId + ":2", otherProductId + ":5" }.OrderBy(s => s), rows.Select(r => r.ProductId + ":" + r.Purchased).OrderBy(s => s));
            ComputerLicense renewal = Assert.Single(Account.SelectRenewalLicenses(accountId, int.Parse(rows.Single(r => r.ProductId == otherProductId.ToString()).LicenseId)));
            Assert.Equal(orderId, renewal.OrderId);
            Assert.True(renewal.ExpirationDate > DateTime.Today.AddMonths(11));
            Assert.Throws<SqlException>(() => Account.ProcessAddLicense(-1));
        }

        [Fact]
        public void InsertedLicense_IsAssignedToComputersWhileSeatsRemain()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct();
            int licenseId = Account.InsertLicense(Cs, accountId, 2, (int)LicenseStatus.Activated, DateTime.Today.AddYears(1), 61, productId, false);
            Guid key = KeyOf(licenseId);
            int pc1 = TestDb.NewComputer(accountId, 7, "pc1"), pc2 = TestDb.NewComputer(accountId, 8, "pc2"), pc3 = TestDb.NewComputer(accountId, 8, "pc3");

            Assert.False(Account.IsInstalled(TestDb.NewRegisteredAccount()));
            Assert.True(Account.IsInstalled(accountId));
            Assert.Equal(new[] { 1, 1, 0 }, new[] { Account.UpdateComputerLicense(key, pc1), Account.UpdateComputerLicense(key, pc2), Account.UpdateComputerLicense(key, pc3) });

            Assert.Equal(new[] { pc1, pc2 }, Account.GetComputerLicenses(accountId, 0).Select(c => c.ComputerId));
            ComputerLicense inGroup = Assert.Single(Account.GetComputerLicenses(accountId, 7));
            Assert.Equal(new object[] { "pc1", licenseId, key, LicenseStatus.Activated, ClientType.WindowsClient }, new object[] { inGroup.ComputerName, inGroup.LicenseId, inGroup.RegistrationKey, inGroup.LicenseStatus, inGroup.ClientType });
            ProductInfo product = Assert.Single(Account.GetProductsInfo(accountId));
            Assert.Equal(new[] { 2, 2, 0 }, new[] { product.Purchased, product.Used, product.Remaining });
        }

        [Fact]
        public void UpdateComputerLicense_RefusesAnotherAccountsSuspendedOrExpiredLicense()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct();
            int computerId = TestDb.NewComputer(accountId, 0, "pc");
            int foreign = Account.InsertLicense(Cs, TestDb.NewRegisteredAccount(), 5, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false);
            int suspended = Account.InsertLicense(Cs, accountId, 5, (int)LicenseStatus.Suspended, DateTime.MinValue, 0, productId, false);
            int expired = Account.InsertLicense(Cs, accountId, 5, (int)LicenseStatus.Activated, DateTime.Today.AddDays(-1), 0, productId, false);

            Assert.Equal(0, Account.UpdateComputerLicense(KeyOf(foreign), computerId));
            Assert.Equal(0, Account.UpdateComputerLicense(KeyOf(suspended), computerId));
            Assert.Equal(0, Account.UpdateComputerLicense(KeyOf(expired), computerId));
            Assert.Equal(0, Account.UpdateComputerLicense(Guid.NewGuid(), computerId));
            Assert.Empty(Account.GetComputerLicenses(accountId, 0));
            Assert.Equal(0, Account.InsertLicense(Cs, -1, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false));
        }

        [Fact]
        public void UpdateLicense_AddsAndCancelsSeatsAndSetsTheExpiry()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct();
            int licenseId = Account.InsertLicense(Cs, accountId, 2, (int)LicenseStatus.Activated, DateTime.MinValue, 71, productId, true, 9);
            DateTime expiry = new DateTime(2031, 5, 1);

            Account.UpdateLicense(accountId, 72, productId, 3, 1, expiry);

            ComputerLicense license = Assert.Single(Account.SelectRenewalLicenses(accountId, 0));
            Assert.Equal(new[] { licenseId, 4, 72, 0 }, new[] { license.LicenseId, license.LicenseCount, license.OrderId, license.ComputerId });
            Assert.Equal(expiry, license.ExpirationDate);
            Assert.Equal(productId, license.UpgradeProductId);
        }

        [Fact]
        public void GetLicenseStats_CountsActiveAddOnAndDeviceSeatsAndAssignedComputers()
        {
            int accountId = TestDb.NewRegisteredAccount(), device = TestDb.NewLicenseProduct(), uup = TestDb.NewLicenseProduct(isUup: true);
            Account.InsertLicense(Cs, accountId, 3, (int)LicenseStatus.Activated, DateTime.MinValue, 0, device, false);
            Account.InsertLicense(Cs, accountId, 4, (int)LicenseStatus.Deactivated, DateTime.MinValue, 0, device, false);
            Account.InsertLicense(Cs, accountId, 2, (int)LicenseStatus.Activated, DateTime.MinValue, 0, uup, false);
            TestDb.Sql("UPDATE dbo.computer SET isuupassigned = true WHERE computerid = @Id", "@Id", TestDb.NewComputer(accountId, 0, "pc"));

            int uupPurchased, uupAssigned, enotifyPurchased, enotifyAssigned, total;
            Account.GetLicenseStats(accountId, out uupPurchased, out uupAssigned, out enotifyPurchased, out enotifyAssigned, out total);

            Assert.Equal(new[] { 2, 1, 0, 0, 3 }, new[] { uupPurchased, uupAssigned, enotifyPurchased, enotifyAssigned, total });
            Assert.Equal(new[] { device, device }, Account.GetProductsInfo(accountId, true).Select(p => p.ProductId));
        }

        [Fact]
        public void NonRenewingLicenses_ListTheirComputersAndTellWhetherAnotherLicenseIsActive()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct();
            int first = Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false);
            Account.UpdateComputerLicense(KeyOf(first), TestDb.NewComputer(accountId, 0, "pc1"));
            bool hasOther;

            ComputerLicense only = Assert.Single(Account.GetAccountNonRenewingLicenses(accountId, first, out hasOther));
            Assert.Equal("pc1", only.ComputerName);
            Assert.False(hasOther);

            int second = Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false);
            Assert.Single(Account.GetAccountNonRenewingLicenses(accountId, first, out hasOther));
            Assert.True(hasOther);
            TestDb.Sql("UPDATE dbo.license SET autorenew = true WHERE licenseid = @Id", "@Id", second);
            Assert.Single(Account.GetAccountNonRenewingLicenses(accountId, 0, out hasOther));
            Assert.True(hasOther);
        }

        [Fact]
        public void LicenseProductPlatformAndVersions_ComeFromTheLicensesProduct()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct(ClientType.AndroidClient, Platform.Android);
            int licenseId = Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false);
            TestDb.Sql("INSERT INTO dbo.productversion VALUES (@Id, 0, 8, 1, 2, 345), (@Id, 3, 9, 0, 0, 7)", "@Id", productId);

            int id;
            string name;
            Account.SelectLicenseProduct(Cs, licenseId, out id, out name);
            Assert.Equal(productId + "/Product " + productId, id + "/" + name);
            Assert.Equal(Platform.Android, Account.SelectLicensePlatform(Cs, licenseId));

            string prefix;
            int major, minor, release, build;
            Account.SelectRegistrationKeyVersion(KeyOf(licenseId), OperatingSystemType.WindowsVista, out prefix, out major, out minor, out release, out build);
            Assert.Equal("P" + productId + " 9.0.0.7", string.Format("{0} {1}.{2}.{3}.{4}", prefix, major, minor, release, build));

            ProductVersion version = Assert.Single(Account.GetProductVersionInfo(accountId, OperatingSystemType.WindowsXP));
            Assert.Equal("8.1.2.345", version.Version);
            Assert.Equal("P" + productId + "_812_345.exe", version.FileName);
            Assert.Equal(KeyOf(licenseId).ToString(), version.RegistrationKey);
        }

        [Fact]
        public void GetLicenseInventoryList_KeepsOnlyEvaluationOrPaidLicensesWhenAsked()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct();
            int paid = Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false);
            int eval = Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false);
            TestDb.Sql("UPDATE dbo.license SET iseval = true WHERE licenseid = @Id", "@Id", eval);

            Assert.Equal(2, Account.GetLicenseInventoryList(accountId, 0, null).Count);
            Assert.Equal(eval.ToString(), Assert.Single(Account.GetLicenseInventoryList(accountId, 0, true)).LicenseId);
            LicenseInventoryRow row = Assert.Single(Account.GetLicenseInventoryList(accountId, 0, false));
            Assert.Equal(new object[] { paid.ToString(), KeyOf(paid).ToString(), "cart/" + productId, 1 }, new object[] { row.LicenseId, row.RegistrationKey, row.CartURL, row.ClientTypeId });
        }

        [Fact]
        public void GetLicenseInventoryList_CountsTheGroupsComputersOnTheLicense()
        {
            int accountId = TestDb.NewRegisteredAccount(), productId = TestDb.NewLicenseProduct();
            Guid key = KeyOf(Account.InsertLicense(Cs, accountId, 5, (int)LicenseStatus.Activated, DateTime.MinValue, 0, productId, false));
            int sales = TestDb.NewGroup(accountId, "Sales"), support = TestDb.NewGroup(accountId, "Support");
            foreach (int computerId in new[] { TestDb.NewComputer(accountId, sales, "s1"), TestDb.NewComputer(accountId, sales, "s2"), TestDb.NewComputer(accountId, support, "t1") })
                Account.UpdateComputerLicense(key, computerId);

            LicenseInventoryRow row = Assert.Single(Account.GetLicenseInventoryList(accountId, sales, null));
            Assert.Equal(new[] { "2", "3" }, new[] { row.Used, row.Remaining });
            Assert.Equal("1", Assert.Single(Account.GetLicenseInventoryList(accountId, support, null)).Used);
            Assert.Equal(3, Assert.Single(Account.GetProductsInfo(accountId)).Used);
        }

        [Fact]
        public void AccountRights_PrivilegeAndBillingFlag()
        {
            int accountId = TestDb.NewRegisteredAccount();
            Guid privilege = Guid.NewGuid();
            TestDb.Sql("INSERT INTO dbo.accountprivilege (accountid, privilegeguid) VALUES (@AccountId, @Privilege)", "@AccountId", accountId, "@Privilege", privilege);

            Assert.True(Account.SelectAccountHasPrivilege(Cs, accountId, privilege));
            Assert.False(Account.SelectAccountHasPrivilege(Cs, accountId, Guid.NewGuid()));

            Account.SetToggleBillingFlag(accountId, null);
            Assert.True((bool)TestDb.Sql("SELECT billingflag FROM dbo.account WHERE accountid = @Id", "@Id", accountId));
            Account.SetToggleBillingFlag(accountId, true);
            Assert.True((bool)TestDb.Sql("SELECT billingflag FROM dbo.account WHERE accountid = @Id", "@Id", accountId));
            Account.SetToggleBillingFlag(accountId, null);
            Assert.False((bool)TestDb.Sql("SELECT billingflag FROM dbo.account WHERE accountid = @Id", "@Id", accountId));
        }

        [Fact]
        public void UnknownAccount_HasNoGuidRolesLicensesOrDownloads()
        {
            Assert.Equal(Guid.Empty, Account.SelectAccountGuid(Cs, -1));
            Assert.Empty(Account.GetRoles(-1));
            Assert.Empty(Account.GetProductsInfo(-1));
            Assert.Empty(Account.GetClientDownloadLinks(-1));
        }

        [Fact]
        public void ClientDownloadLinks_AreThoseOfTheClientTypesTheAccountIsLicensedFor()
        {
            TestDb.Sql("INSERT INTO dbo.clienttype VALUES (9, 'ChromeOS', 'https://dl/chrome', 'https://dl/chrome-silent') ON CONFLICT (clienttypeid) DO UPDATE SET downloadlink = excluded.downloadlink, silentdownloadlink = excluded.silentdownloadlink");
            TestDb.Sql("INSERT INTO dbo.clienttype VALUES (5, 'Mac', 'https://dl/mac', NULL) ON CONFLICT (clienttypeid) DO UPDATE SET downloadlink = excluded.downloadlink, silentdownloadlink = excluded.silentdownloadlink");
            int accountId = TestDb.NewRegisteredAccount();
            Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, TestDb.NewLicenseProduct(ClientType.ChromeOSClient), false);
            Account.InsertLicense(Cs, accountId, 1, (int)LicenseStatus.Activated, DateTime.MinValue, 0, TestDb.NewLicenseProduct(ClientType.MacintoshClient), false);

            Assert.Equal(new[] { "MacintoshClient https://dl/mac", "ChromeOSClient https://dl/chrome" }, Account.GetClientDownloadLinks(accountId).Select(l => l.ClientType + " " + l.DownloadLink));
            Assert.Equal(new[] { "MacintoshClient ", "ChromeOSClient https://dl/chrome-silent" }, Account.GetClientSilentDownloadLinks(accountId).Select(l => l.ClientType + " " + l.DownloadLink));
        }
    }
}

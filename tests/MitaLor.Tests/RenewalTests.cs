using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MitaLor.Customers;
using Priretia.Entities;
using Priretia.Entities.Customers;
using Priretia.Entities.Customers.Payment;
using Priretia.Entities.Net.Mail;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Renewal mailings and the renewal logs (Renewal.cs), run against the SQL Server stand-in.
    /// </summary>
    public class RenewalTests
    {
        private static int NewMailingProduct(int demographicId, int? relatedDemographicId)
        {
            int productId = TestDb.NewShopProduct(10m, 10m);
            TestDb.Sql("UPDATE product SET demographicid = @Demographic, relateddemographicid = @Related WHERE productid = @Id",
                "@Demographic", demographicId, "@Related", relatedDemographicId, "@Id", productId);
            return productId;
        }

        [Fact]
        public void SelectScheduledRenewalsGivesOneEntryPerAccountWithTheDemographicsOfItsDueLicenses()
        {
            string email = Guid.NewGuid().ToString("N") + "@Example.com";
            int accountId = TestDb.NewAccount("Rita", email: email);
            int firstName = TestDb.NewId(), d1 = TestDb.NewId(), d2 = TestDb.NewId(), d3 = TestDb.NewId(), d4 = TestDb.NewId(), d9 = TestDb.NewId();
            TestDb.NewLicense(accountId, NewMailingProduct(d1, d2), 0, 1, DateTime.Now.AddDays(10));
            TestDb.NewLicense(accountId, NewMailingProduct(d3, null), 0, 1, DateTime.Now.AddDays(20));
            TestDb.NewLicense(accountId, NewMailingProduct(d4, null), 0, 1, DateTime.Now.AddDays(60));
            CodedPropertyCollection additional = new CodedPropertyCollection();
            additional.Add(new CodedProperty(d3, "off"));
            additional.Add(new CodedProperty(d9, "off"));

            List<ScheduledRenewal> renewals = Renewal.SelectScheduledRenewals(firstName, additional);

            ScheduledRenewal renewal = renewals.Single(r => r.Email == email);
            Assert.Equal(accountId, renewal.AccountId);
            Assert.Equal(new[] { firstName + "=Rita", d3 + "=on", d9 + "=off", d1 + "=on", d2 + "=on" },
                renewal.Properties.Items.Select(p => p.DemographicId + "=" + p.Value));
            Assert.Equal("off", additional.Items[0].Value);
        }

        [Fact]
        public void InsertLicenseAutoRenewalHistoryLogsEachLicenseWithTheProcessorOrTheDecision()
        {
            int first = TestDb.NewId(), second = TestDb.NewId(), third = TestDb.NewId();
            Renewal.InsertLicenseAutoRenewalHistory("<Licenses><License LicenseId=\"" + first + "\"/><License LicenseId=\"" + second + "\"/></Licenses>", Processor.CyberSource);
            Renewal.InsertLicenseAutoRenewalHistory("<Licenses><License LicenseId=\"" + third + "\"/></Licenses>", 4, "Too expensive", true);

            DataTable rows = TestDb.Table("SELECT licenseid, processorid, autorenewaldecisionreasonid, autorenewaldecisionfeedback, accountmanagercontact FROM licenseautorenewalhistory WHERE licenseid IN (@A, @B, @C) ORDER BY id",
                "@A", first, "@B", second, "@C", third);
            Assert.Equal(3, rows.Rows.Count);
            Assert.Equal(new object[] { second, (int)Processor.CyberSource, DBNull.Value, DBNull.Value, DBNull.Value }, rows.Rows[1].ItemArray);
            Assert.Equal(new object[] { third, DBNull.Value, 4, "Too expensive", true }, rows.Rows[2].ItemArray);
        }

        [Fact]
        public void InsertPaypalSubscriptionTransactionHistoryLogsTheTransaction()
        {
            string transactionId = "TX-" + Guid.NewGuid().ToString("N").Substring(0, 20);
            DateTime when = new DateTime(2030, 3, 4, 5, 6, 7);
            Renewal.InsertPaypalSubscriptionTransactionHistory(11, transactionId, "I-SUB", when, 12, 13);

            DataRow row = TestDb.Row("SELECT originalpaypalorderid, subscriptionid, transactiontimestamp, orderid, neworderid FROM paypalsubscriptiontransactionhistory WHERE transactionid = @Id", "@Id", transactionId);
            Assert.Equal(new object[] { 11, "I-SUB", when, 12, 13 }, row.ItemArray);
        }

        [Fact]
        public void InsertRenewalEmailResultLogsTheSendAndThenTheClickOnTheSameEmail()
        {
            Guid emailGuid = Guid.NewGuid();
            Renewal.InsertRenewalEmailResult(emailGuid, 21, "r@example.com", true, null, null);
            Renewal.InsertRenewalEmailResult(emailGuid, true);

            DataTable rows = TestDb.Table("SELECT accountid, emailaddress, issent, isclicked, senderrormessage, clicktimestamp IS NOT NULL FROM renewalemailresult WHERE emailguid = @Guid", "@Guid", emailGuid);
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(new object[] { 21, "r@example.com", true, true, DBNull.Value, true }, rows.Rows[0].ItemArray);
        }

        [Fact]
        public void InsertAutoRenewalEmailResultLogsTheEmailAndAnEmptyErrorAsNull()
        {
            int orderId = TestDb.NewId();
            Renewal.InsertAutoRenewalEmailResult("a@example.com", AutoRenewalEmailType.CCExpNotification, 31, orderId, null, 7, string.Empty);
            Renewal.InsertAutoRenewalEmailResult("a@example.com", AutoRenewalEmailType.PurchaseReceiptAutoRenewal, 31, orderId, 99, null, "smtp down");

            DataTable rows = TestDb.Table("SELECT autorenewalemailtype, accountid, neworderid, daysbefore, errormessage FROM autorenewalemailresult WHERE orderid = @Id ORDER BY id", "@Id", orderId);
            Assert.Equal(new object[] { 4, 31, DBNull.Value, 7, DBNull.Value }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { 6, 31, 99, DBNull.Value, "smtp down" }, rows.Rows[1].ItemArray);
        }
    }
}

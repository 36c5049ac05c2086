using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MitaLor.Customers;
using Priretia.Entities.Customers.Payment;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Payment records (Payment.cs) and the PayPal text commands of Order.cs and Payment.cs, run against the SQL
    /// Server stand-in. Nothing here calls a gateway: the tests store what one would have answered.
    /// </summary>
    public class PaymentTests
    {
        [Fact]
        public void CimCustomerProfileIdsAreStoredAndReadBackOneByOneAndZeroClearsThem()
        {
            int customerId = TestDb.NewCustomer();
            Action<int, long>[] updates = { Payment.UpdateCimCustomerProfileId, Payment.UpdateCimCustomerProfile2Id, Payment.UpdateCimCustomerProfile3Id,
                Payment.UpdateCimCustomerProfile4Id, Payment.UpdateCimCustomerProfile5Id, Payment.UpdateCimCustomerProfileVId };
            Func<int, long>[] gets = { Payment.GetCimCustomerProfileId, Payment.GetCimCustomerProfile2Id, Payment.GetCimCustomerProfile3Id,
                Payment.GetCimCustomerProfile4Id, Payment.GetCimCustomerProfile5Id, Payment.GetCimCustomerProfileVId };

            for (int i = 0; i < updates.Length; i++)
                updates[i](customerId, 9000000000L + i);
            for (int i = 0; i < gets.Length; i++)
                Assert.Equal(9000000000L + i, gets[i](customerId));
            Assert.Equal(9000000003L, Customer.SelectCustomer(customerId).CimCustomerProfile4Id);

            Payment.UpdateCimCustomerProfile2Id(customerId, 0);
            Assert.Equal(0L, Payment.GetCimCustomerProfile2Id(customerId));
            Assert.Equal(9000000000L, Payment.GetCimCustomerProfileId(customerId));
            Assert.Equal(0L, Payment.GetCimCustomerProfileVId(-1));
        }

        [Fact]
        public void CyberSourcePaymentProfilesAreStoredListedNewestFirstAndReplaced()
        {
            int customerId = TestDb.NewCustomer();
            Payment.InsertCyberSourcePaymentProfile(customerId, "CS-OLD", 77L);
            Payment.InsertCyberSourcePaymentProfile(customerId, "CS-NEW");

            Assert.Equal(new List<string> { "CS-NEW", "CS-OLD" }, Payment.GetCyberSourcePaymentProfiles(customerId));
            Assert.Equal(new List<string> { "CS-NEW" }, Payment.GetCyberSourcePaymentProfileIds(customerId));
            Assert.Equal(77L, TestDb.Sql("SELECT cimpaymentprofileid FROM customercybersourcepaymentprofile WHERE customerid = @Id AND cybersourcepaymentprofileid = 'CS-OLD'", "@Id", customerId));

            Payment.UpdateCyberSourcePaymentProfile(customerId, "CS-OLD", "CS-REPLACED");
            Assert.Equal(new List<string> { "CS-NEW", "CS-REPLACED" }, Payment.GetCyberSourcePaymentProfiles(customerId));

            Assert.Empty(Payment.GetCyberSourcePaymentProfiles(-1));
            Assert.Empty(Payment.GetCyberSourcePaymentProfileIds(-1));
        }

        [Fact]
        public void AuthorizationIsRecordedThenSettledOrAbandonedWithoutChangingTheOrder()
        {
            int customerId = TestDb.NewCustomer();
            int settledOrder = TestDb.NewOrder(customerId);
            int abandonedOrder = TestDb.NewOrder(customerId);
            DateTime authorized = new DateTime(2030, 2, 3, 4, 5, 6);

            Payment.InsertOrderAuthorization(settledOrder, Processor.CyberSource, "TX-S", authorized, "AUTHORIZED");
            Payment.InsertOrderAuthorization(abandonedOrder, Processor.AuthorizeDotNet, "TX-A", DateTime.MinValue, "AUTHORIZED");
            Payment.UpdateOrderAuthorizationSettled(settledOrder, "TX-S", DateTime.MinValue, "SETTLED", 555);
            Payment.UpdateOrderAuthorizationAbandoned(abandonedOrder, "TX-A", true, "VOIDED");
            Payment.UpdateOrderAuthorizationAbandoned(settledOrder, "TX-OTHER", true, "ignored");

            DataRow settled = TestDb.Row("SELECT * FROM orders_authorizationsettlement WHERE idorder = @Id", "@Id", settledOrder);
            Assert.Equal(new object[] { (int)Processor.CyberSource, "TX-S", authorized, "AUTHORIZED", "SETTLED", 555, DBNull.Value },
                new[] { settled["processorid"], settled["transactionid"], settled["authorizationtimestamp"], settled["authorizationresultdetails"], settled["settlementresultdetails"], settled["idneworder"], settled["voided"] });
            Assert.NotEqual(DBNull.Value, settled["settlementtimestamp"]);

            DataRow abandoned = TestDb.Row("SELECT * FROM orders_authorizationsettlement WHERE idorder = @Id", "@Id", abandonedOrder);
            Assert.Equal(new object[] { (int)Processor.AuthorizeDotNet, true, "VOIDED", DBNull.Value },
                new[] { abandoned["processorid"], abandoned["voided"], abandoned["abandonedresultdetails"], abandoned["settlementtimestamp"] });
            Assert.NotEqual(DBNull.Value, abandoned["authorizationtimestamp"]);

            Assert.Equal(0, TestDb.Sql("SELECT max(orderstatus) FROM orders WHERE idcustomer = @Id", "@Id", customerId));
        }

        [Fact]
        public void OneOrderHoldsSeveralAuthorizationsEachSettledOrVoidedOnItsOwn()
        {
            int orderId = TestDb.NewOrder(TestDb.NewCustomer());
            Payment.InsertOrderAuthorization(orderId, Processor.CyberSource, "TX-1", DateTime.MinValue, "AUTHORIZED");
            Payment.UpdateOrderAuthorizationAbandoned(orderId, "TX-1", true, "VOIDED");
            Payment.InsertOrderAuthorization(orderId, Processor.CyberSource, "TX-2", DateTime.MinValue, "AUTHORIZED");
            Payment.UpdateOrderAuthorizationSettled(orderId, "TX-2", DateTime.MinValue, "SETTLED", 0);

            DataTable rows = TestDb.Table("SELECT transactionid, voided, settlementresultdetails FROM orders_authorizationsettlement WHERE idorder = @Id ORDER BY transactionid", "@Id", orderId);
            Assert.Equal(new[] { "TX-1 True ", "TX-2  SETTLED" }, rows.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + r[2]));
        }

        [Fact]
        public void GetPaymentGatewayAccountReturnsTheActiveAccountAddedLast()
        {
            int id = (int)TestDb.Sql("INSERT INTO authorizedotnetaccount (id, x_type, x_login, x_password, x_version, x_curcode, x_method, x_aimtype, x_cvv, x_testmode, x_echeck, x_securesource, x_echeckspending, x_cards) " +
                "SELECT coalesce(max(id), 0) + 1, 'AUTH_CAPTURE', 'login', 'key', '3.1', 'USD', 'CC', 'AIM', 1, 1, 0, 0, 0, 'V,M' FROM authorizedotnetaccount RETURNING id");
            TestDb.Sql("INSERT INTO authorizedotnetaccount (id, x_login, active) VALUES (@Id, 'inactive', false)", "@Id", id + 1);

            AuthorizeDotNetAccount account = Payment.GetPaymentGatewayAccount();
            Assert.Equal(new object[] { id, "AUTH_CAPTURE", "login", "key", "3.1", "USD", "CC", "AIM", 1, 1, 0, 0, 0, "V,M" },
                new object[] { account.id, account.x_Type, account.x_Login, account.x_Password, account.x_version, account.x_Curcode, account.x_Method, account.x_AIMType,
                    account.x_CVV, account.x_testmode, account.x_eCheck, account.x_secureSource, account.x_eChecksPending, account.x_cards });
        }

        [Fact]
        public void PayPalTokenAndSubscriptionAreStoredByTextAndFoundAgain()
        {
            int orderId = TestDb.NewOrder(TestDb.NewCustomer());
            string token = "EC-" + Guid.NewGuid().ToString("N").Substring(0, 17);
            string subscription = "I-" + Guid.NewGuid().ToString("N").Substring(0, 12);

            Payment.InsertOrderPayPalToken(orderId, token);
            Assert.Equal(orderId, Payment.GetOrderPayPalToken(token));
            Assert.Equal(0, Payment.GetOrderPayPalToken("EC-unknown-" + token));

            Payment.InsertOrderPayPalSubscription(orderId, subscription);
            Assert.Equal(subscription, Payment.GetPaypalSubscriptionProfileId(orderId));
            Assert.Equal(string.Empty, Payment.GetPaypalSubscriptionProfileId(-1));

            int otherOrderId = TestDb.NewOrder(TestDb.NewCustomer());
            Order.InsertOrderPayPalSubscription(otherOrderId, subscription + "B");
            Assert.Equal(subscription + "B", Payment.GetPaypalSubscriptionProfileId(otherOrderId));

            Order.InsertOrderPayPalSubscriptionTransaction(orderId, subscription, "TX-PP");
            DataRow row = TestDb.Row("SELECT idsubscription, idtransaction, createtimestamp FROM orders_paypalsubscriptiontransaction WHERE idorder = @Id", "@Id", orderId);
            Assert.Equal(new object[] { subscription, "TX-PP" }, new[] { row[0], row[1] });
            Assert.True((DateTime.UtcNow - (DateTime)row[2]).Duration() < TimeSpan.FromMinutes(5));
        }

        [Fact]
        public void UpdateSubscriptionKeepsOneOrderPerSubscriptionAndAdjustsTheLicense()
        {
            int customerId = TestDb.NewCustomer();
            int productId = TestDb.NewShopProduct(10m, 10m);
            int accountId = TestDb.NewAccount("Sub", email: "s@example.com");
            int licenseId = TestDb.NewLicense(accountId, productId, TestDb.NewOrder(customerId), 2, new DateTime(2031, 1, 1));
            long subscriptionId = TestDb.NewId();

            Payment.UpdateSubscription(subscriptionId, customerId, 30m, productId, 3, false, accountId, 0, 1, new DateTime(2030, 1, 1));

            DataRow order = TestDb.Row("SELECT * FROM orders WHERE subscriptionid = @Id", "@Id", subscriptionId.ToString());
            int orderId = (int)order["idorder"];
            Assert.Equal(new object[] { customerId, 30.0, 0 }, new[] { order["idcustomer"], order["total"], order["orderstatus"] });
            DataRow license = TestDb.Row("SELECT licensecount, cancelledcount, orderid FROM license WHERE licenseid = @Id", "@Id", licenseId);
            Assert.Equal(new object[] { 3, 0, orderId }, license.ItemArray);

            Payment.UpdateSubscription(subscriptionId, customerId, 20m, productId, 2, true, accountId, 1, 0, new DateTime(2030, 6, 1));

            Assert.Equal(1, TestDb.Table("SELECT idorder FROM orders WHERE subscriptionid = @Id", "@Id", subscriptionId.ToString()).Rows.Count);
            Assert.Equal(2, TestDb.Sql("SELECT quantity FROM productsordered WHERE idorder = @Id", "@Id", orderId));
            license = TestDb.Row("SELECT licensecount, cancelledcount, expirationdate FROM license WHERE licenseid = @Id", "@Id", licenseId);
            Assert.Equal(new object[] { 3, 1, new DateTime(2030, 6, 1) }, license.ItemArray);
        }
    }
}

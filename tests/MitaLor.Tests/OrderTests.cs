using System;
using System.Collections.Generic;
using System.Data;
using MitaLor.Customers;
using Priretia.Entities;
using Priretia.Entities.Customers;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Orders, their product lines, discounts, renewals and order licenses (Order.cs), run against the SQL
    /// Server stand-in. Each test makes its own customer, order and products.
    /// </summary>
    public class OrderTests
    {
        private static DataRow OrderRow(int orderId)
        {
            return TestDb.Row("SELECT * FROM orders WHERE idorder = @OrderId", "@OrderId", orderId);
        }

        [Fact]
        public void InsertOrderCreatesAnUnpaidOrderWithItsDetails()
        {
            int customerId = TestDb.NewCustomer();
            int parentId = Order.InsertOrder(customerId, 19.99m);
            int orderId = Order.InsertOrder(customerId, 5.5m, parentId, "TENOFF", true);

            Assert.True(parentId > 0);
            DataRow order = OrderRow(orderId);
            Assert.Equal(customerId, order["idcustomer"]);
            Assert.Equal(5.5, order["total"]);
            Assert.Equal(0, order["orderstatus"]);
            Assert.Equal(parentId, order["idparentorder"]);
            Assert.Equal("TENOFF", order["discountdetails"]);
            Assert.Equal(true, order["uipurchase"]);
            Assert.Equal(DBNull.Value, OrderRow(parentId)["discountdetails"]);
        }

        [Fact]
        public void InsertProductThenSelectOrderProductsListsTheLinesAndAddsToAnIncrementedLine()
        {
            int orderId = TestDb.NewOrder(TestDb.NewCustomer());
            int first = TestDb.NewShopProduct(19.99m, 29.99m);
            int second = TestDb.NewShopProduct(5m, 6m);

            Order.InsertProduct(orderId, first, 2, 0, 0, 19.99m, 1m, 0, "details", 0m, 0m, 12, null);
            Order.InsertProduct(orderId, first, 3, 0, 0, 19.99m, 1m, 0, null, 0m, 0m, 12, null, true);
            Order.InsertProduct(orderId, second, 1, 0, 0, 4.5m, 1m, 0, null, 0m, 0m, null, DateTime.Today);

            List<PurchasedProduct> products = Order.SelectOrderProducts(orderId);
            products.Sort((a, b) => a.UnitPrice.CompareTo(b.UnitPrice));
            Assert.Equal(2, products.Count);
            Assert.Equal(new object[] { second, "Product " + second, 1, 4.5m, 6m },
                new object[] { products[0].ProductId, products[0].ProductName, products[0].Quantity, products[0].UnitPrice, products[0].ListPrice });
            Assert.Equal(new object[] { first, 5, 19.99m, 29.99m },
                new object[] { products[1].ProductId, products[1].Quantity, products[1].UnitPrice, products[1].ListPrice });
            Assert.Empty(Order.SelectOrderProducts(-1));
        }

        [Fact]
        public void SelectProductReturnsTheCatalogueEntryOrADefaultProduct()
        {
            int productId = TestDb.NewShopProduct(9.95m, 12.5m);

            Product product = Order.SelectProduct(productId);
            Assert.Equal(new object[] { productId, "SKU" + productId, "Product " + productId, 9.95m, 12.5m },
                new object[] { product.ProductId, product.Sku, product.ProductName, product.UnitPrice, product.ListPrice });
            Assert.Equal(0, Order.SelectProduct(-1).ProductId);
        }

        [Fact]
        public void SelectDiscountFindsTheCodeWhateverItsCaseAndGivesADefaultForAnUnknownCode()
        {
            string code = "D" + Guid.NewGuid().ToString("N").Substring(0, 12);
            DateTime expires = new DateTime(2031, 5, 6);
            int id = (int)TestDb.Sql("INSERT INTO discounts (discountcode, discountdesc, onetime, expdate, pricetodiscount, percentagetodiscount, pcseparate) VALUES (@Code, 'Ten off', true, @Expires, 10, 2.5, false) RETURNING iddiscount",
                "@Code", code, "@Expires", expires);
            TestDb.Sql("INSERT INTO discounts (discountcode, onetime, pcseparate) VALUES (@Code, false, true)", "@Code", code + "X");

            Discount discount = Order.SelectDiscount(code.ToLowerInvariant());
            Assert.Equal(new object[] { id, code, "Ten off", true, expires, 10m, 2.5m, false },
                new object[] { discount.Id, discount.Code, discount.Description, discount.OneTime, discount.ExpirationDate, discount.PriceToDiscount, discount.PercentageToDiscount, discount.CanBeCombined });

            Discount other = Order.SelectDiscount(code + "x");
            Assert.Null(other.ExpirationDate);
            Assert.True(other.CanBeCombined);
            Assert.Equal(0, Order.SelectDiscount("no-such-" + code).Id);
        }

        [Fact]
        public void UpdateOrderTotalStatusAndIpTrackingChangeTheOrder()
        {
            int orderId = TestDb.NewOrder(TestDb.NewCustomer());

            Order.UpdateOrderTotal(orderId, 42.25m);
            Order.UpdateOrderStatus(orderId, 3, "AUTH-1");
            Order.UpdateOrderStatus(orderId, 4, string.Empty, "TX-9");
            Order.InsertOrderIpTracking(orderId, "192.0.2.44");

            DataRow order = OrderRow(orderId);
            Assert.Equal(new object[] { 42.25, 4, "AUTH-1", "TX-9", "192.0.2.44" },
                new[] { order["total"], order["orderstatus"], order["authorizationcode"], order["transactionid"], order["ipaddress"] });
        }

        [Fact]
        public void UpdateOrderRenewalDateMovesItOnByTheRenewalMonths()
        {
            int orderId = TestDb.NewOrder(TestDb.NewCustomer());
            DateTime next = new DateTime(2030, 1, 15);
            Order.InsertProduct(orderId, TestDb.NewShopProduct(1m, 1m), 1, 0, 0, 1m, 0m, 0, null, 0m, 0m, 3, next);

            Order.UpdateOrderRenewalDate(orderId);
            Assert.Equal(new DateTime(2030, 4, 15), OrderRow(orderId)["renewaldate"]);
            Order.UpdateOrderRenewalDate(orderId);
            Assert.Equal(new DateTime(2030, 7, 15), OrderRow(orderId)["renewaldate"]);
        }

        [Fact]
        public void InsertRenewalOrderCreatesAChildOrderOrReturnsZeroForAnUnknownOrder()
        {
            int customerId = TestDb.NewCustomer();
            int orderId = TestDb.NewOrder(customerId);
            int productId = TestDb.NewShopProduct(20m, 20m);

            int renewalId = Order.InsertRenewalOrder(orderId, 19.5m, "Visa 1111", false, productId);

            DataRow renewal = OrderRow(renewalId);
            Assert.Equal(new object[] { customerId, orderId, 19.5m, "Visa 1111", false, productId, 0 },
                new[] { renewal["idcustomer"], renewal["idparentorder"], renewal["amountpaid"], renewal["paymentdetails"], renewal["processed"], renewal["renewalproductid"], renewal["orderstatus"] });
            Assert.Equal(0, Order.InsertRenewalOrder(-1, 1m, "x", false, productId));
        }

        [Fact]
        public void ComputerRenewalsLinkTheOrderAndRemoveOrderLicensesTakesTheOrdersLicensesBack()
        {
            int orderId = TestDb.NewOrder(TestDb.NewCustomer());
            int productId = TestDb.NewShopProduct(10m, 10m);
            int accountId = TestDb.NewAccount("Ren", email: "r@example.com");
            int licenseId = TestDb.NewLicense(accountId, productId, orderId, 2, DateTime.Today.AddYears(1));
            int otherLicenseId = TestDb.NewLicense(accountId, productId, TestDb.NewId(), 1, DateTime.Today.AddYears(1));
            int computerId = (int)TestDb.Sql("INSERT INTO computer (accountid, groupid, computername, licenseid) VALUES (@AccountId, 0, 'pc', @LicenseId) RETURNING computerid",
                "@AccountId", accountId, "@LicenseId", licenseId);
            int renewalId = TestDb.NewOrder(TestDb.NewCustomer());

            Order.InsertComputerRenewal(renewalId, "<ComputerProducts><ComputerProduct ComputerId=\"" + computerId + "\" ProductId=\"" + productId + "\"/></ComputerProducts>");
            Order.InsertComputerAutoRenewal(renewalId, otherLicenseId, productId);

            DataTable links = TestDb.Table("SELECT licenseid, productid, computerid FROM orderlicense WHERE orderid = @OrderId ORDER BY licenseid", "@OrderId", renewalId);
            Assert.Equal(2, links.Rows.Count);
            Assert.Equal(new object[] { licenseId, productId, computerId }, links.Rows[0].ItemArray);
            Assert.Equal(new object[] { otherLicenseId, productId, DBNull.Value }, links.Rows[1].ItemArray);

            Order.RemoveOrderLicenses(orderId);

            Assert.Null(TestDb.Sql("SELECT licenseid FROM license WHERE orderid = @OrderId", "@OrderId", orderId));
            Assert.NotNull(TestDb.Sql("SELECT licenseid FROM license WHERE licenseid = @LicenseId", "@LicenseId", otherLicenseId));
            Assert.Equal(DBNull.Value, TestDb.Sql("SELECT licenseid FROM computer WHERE computerid = @ComputerId", "@ComputerId", computerId));
        }

        [Fact]
        public void InsertNewContactMessageStoresTheMessage()
        {
            string email = Guid.NewGuid().ToString("N") + "@example.com";
            Order.InsertNewContactMessage("Sales", "quote", "Ann", email, "Please call me.");

            DataRow row = TestDb.Row("SELECT department, subdata, name, message FROM contactmessage WHERE email = @Email", "@Email", email);
            Assert.Equal(new object[] { "Sales", "quote", "Ann", "Please call me." }, row.ItemArray);
        }

        [Fact]
        public void CheckIfAndroidFreeTrialOrdersExistedOnlyForAFreeAndroidProduct()
        {
            int customerId = TestDb.NewCustomer();
            int paid = TestDb.NewShopProduct(10m, 10m);
            Order.InsertProduct(TestDb.NewOrder(customerId), paid, 1, 0, 0, 10m, 0m, 0, null, 0m, 0m, null, null);
            TestDb.Sql("UPDATE product SET deviceplatformid = 202 WHERE productid = @Id", "@Id", paid);
            Assert.False(Order.CheckIfAndroidFreeTrialOrdersExisted(customerId));

            int trial = TestDb.NewShopProduct(0m, 0m);
            TestDb.Sql("UPDATE product SET deviceplatformid = 202, isfree = true WHERE productid = @Id", "@Id", trial);
            Order.InsertProduct(TestDb.NewOrder(customerId), trial, 1, 0, 0, 0m, 0m, 0, null, 0m, 0m, null, null);
            Assert.True(Order.CheckIfAndroidFreeTrialOrdersExisted(customerId));
        }

        [Fact]
        public void CheckIfUUPUpgradeEligibleReadsTheAccountsFlagAndIsTrueForAnUnknownAccount()
        {
            int accountId = TestDb.NewAccount("Uma", email: "u@example.com");
            Assert.True(Order.CheckIfUUPUpgradeEligible(accountId));

            TestDb.Sql("UPDATE account SET uupupgradeeligible = false WHERE accountid = @Id", "@Id", accountId);
            Assert.False(Order.CheckIfUUPUpgradeEligible(accountId));
            Assert.True(Order.CheckIfUUPUpgradeEligible(-1));
        }
    }
}

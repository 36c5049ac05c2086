using System;
using System.Data;
using System.Data.SqlClient;
using MitaLor.Customers;
using Priretia.Entities.Core;
using Priretia.Entities.Customers;
using Priretia.Entities.MetaData;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// Test data for the customer, order, payment and renewal tests, written straight into the stand-in's
    /// database where no MitaLor method stores it. Arguments are name/value pairs.
    /// </summary>
    internal static class ShopDb
    {
        private static readonly Random random = new Random();

        public static int NewId()
        {
            lock (random)
            {
                return random.Next(1000000, int.MaxValue);
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            DataTable table = Table(sql, args);
            return table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        public static DataRow Row(string sql, params object[] args)
        {
            DataTable table = Table(sql, args);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        public static DataTable Table(string sql, params object[] args)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand command = new SqlCommand(sql, connection);
                for (int i = 0; i < args.Length; i += 2)
                    command.Parameters.AddWithValue((string)args[i], args[i + 1]);
                DataTable table = new DataTable();
                new SqlDataAdapter(command).Fill(table);
                return table;
            }
        }

        public static int NewCustomer()
        {
            return (int)Scalar("INSERT INTO customers (name, lastname) VALUES (@Name, 'Test') RETURNING idcustomer", "@Name", "c-" + Guid.NewGuid().ToString("N"));
        }

        public static int NewOrder(int customerId)
        {
            return (int)Scalar("INSERT INTO orders (idcustomer, total) VALUES (@CustomerId, 10) RETURNING idorder", "@CustomerId", customerId);
        }

        public static int NewProduct(decimal price, decimal listPrice)
        {
            int productId = NewId();
            Scalar("INSERT INTO product (productid, sku, productname, price, listprice) VALUES (@Id, @Sku, @Name, @Price, @ListPrice)",
                "@Id", productId, "@Sku", "SKU" + productId, "@Name", "Product " + productId, "@Price", price, "@ListPrice", listPrice);
            return productId;
        }

        public static int NewAccount(string email, string firstName)
        {
            return (int)Scalar("INSERT INTO account (email, firstname) VALUES (@Email, @FirstName) RETURNING accountid", "@Email", email, "@FirstName", firstName);
        }

        public static int NewLicense(int accountId, int productId, int orderId, int count, DateTime expirationDate)
        {
            return (int)Scalar("INSERT INTO license (accountid, productid, orderid, licensecount, licensestatusid, expirationdate) VALUES (@AccountId, @ProductId, @OrderId, @Count, 1, @Expiration) RETURNING licenseid",
                "@AccountId", accountId, "@ProductId", productId, "@OrderId", orderId, "@Count", count, "@Expiration", expirationDate);
        }
    }

    /// <summary>
    /// Customers (ins_Customer, sel_Customer, upd_CustomerAddress) and the shop extras (sel_PromotionalBanner,
    /// ins_LiveChatSurvey), run against the SQL Server stand-in.
    /// </summary>
    public class CustomerTests
    {
        [Fact]
        public void AddCustomerDetailsThenSelectCustomerReturnsTheStoredCustomer()
        {
            string email = Guid.NewGuid().ToString("N") + "@example.com";
            CustomerEntity entity = new CustomerEntity
            {
                FirstName = "Ann", LastName = "Lee", Email = email, Phone = "555-0100", Password = "pw", CustomerType = 2,
                Address = "1 Main St", City = "Springfield", State = "Illinois", StateCode = "IL", Zip = "62701", CountryCode = "US",
                ShippingFirstName = "Ann", ShippingLastName = "Marie Lee", ShippingAddress = "9 Side St", ShippingCity = "Dover",
                ShippingStateCode = "DE", ShippingZip = "19901", ShippingCountryCode = "US"
            };

            int customerId;
            Assert.True(Customer.AddCustomerDetails(entity, out customerId));
            Assert.True(customerId > 0);

            CustomerEntity customer = Customer.SelectCustomer(customerId);
            Assert.Equal(customerId, customer.CustomerId);
            Assert.Equal(new[] { "Ann", "Lee", email, "555-0100", "1 Main St", "Springfield", "IL", "62701", "US" },
                new[] { customer.FirstName, customer.LastName, customer.Email, customer.Phone, customer.Address, customer.City, customer.State, customer.Zip, customer.CountryCode });
            Assert.Equal(2, customer.CustomerType);
            Assert.Equal(0L, customer.CimCustomerProfileId);
            Assert.Equal("Ann", customer.ShippingFirstName);
            Assert.Equal("Marie Lee", customer.ShippingLastName);
            Assert.Equal(new[] { "9 Side St", "Dover", "DE", "19901" },
                new[] { customer.ShippingAddress, customer.ShippingCity, customer.ShippingStateCode, customer.ShippingZip });
            Assert.True((DateTime.Now - customer.CreateTimestamp).Duration() < TimeSpan.FromDays(1));
        }

        [Fact]
        public void UpdateCustomerAddressReplacesTheBillingAddressAndAStateNameReplacesTheCode()
        {
            int customerId;
            Customer.AddCustomerDetails(new CustomerEntity { FirstName = "Bo", StateCode = "IL", State = "Illinois" }, out customerId);

            Customer.UpdateCustomerAddress(customerId, "2 Elm St", "Austin", "Texas", "78701", "US");

            CustomerEntity customer = Customer.SelectCustomer(customerId);
            Assert.Equal(new[] { "2 Elm St", "Austin", "Texas", "78701", "US" },
                new[] { customer.Address, customer.City, customer.State, customer.Zip, customer.CountryCode });

            Customer.UpdateCustomerAddress(customerId, "2 Elm St", "Austin", "TX", "78701", "US");
            Assert.Equal("TX", Customer.SelectCustomer(customerId).State);
        }

        [Fact]
        public void SelectCustomerOfAnUnknownIdGivesAnEmptyCustomer()
        {
            CustomerEntity customer = Customer.SelectCustomer(-1);
            Assert.Equal(0, customer.CustomerId);
            Assert.Null(customer.FirstName);
        }

        [Fact]
        public void GetPromotionalBannerReturnsTheAccountTypesBannerOrEmpty()
        {
            string html = "<b>" + Guid.NewGuid().ToString("N") + "</b>";
            ShopDb.Scalar("DELETE FROM promotionalbanner WHERE accounttype = @AccountType; INSERT INTO promotionalbanner (accounttype, html) VALUES (@AccountType, @Html)",
                "@AccountType", (int)AccountType.BlockSmart, "@Html", html);

            Assert.Equal(html, ShoppingCart.GetPromotionalBanner(AccountType.BlockSmart));
            Assert.Equal(string.Empty, ShoppingCart.GetPromotionalBanner((AccountType)(-5)));
        }

        [Fact]
        public void SaveLiveChatSurveyStoresTheAnswers()
        {
            int accountId = ShopDb.NewId();
            Survey.SaveLiveChatSurvey(accountId, 1, 2, 3);

            DataRow row = ShopDb.Row("SELECT assistanceneeded, licensestatus, subscriptionstatus FROM livechatsurvey WHERE accountid = @AccountId", "@AccountId", accountId);
            Assert.Equal(new object[] { 1, 2, 3 }, row.ItemArray);
        }
    }
}

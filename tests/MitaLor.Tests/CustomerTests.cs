using System;
using System.Data;
using MitaLor.Customers;
using Priretia.Entities.Core;
using Priretia.Entities.Customers;
using Xunit;

namespace MitaLor.Tests
{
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
            TestDb.Sql("DELETE FROM promotionalbanner WHERE accounttype = @AccountType; INSERT INTO promotionalbanner (accounttype, html) VALUES (@AccountType, @Html)",
                "@AccountType", (int)AccountType.BlockSmart, "@Html", html);

            Assert.Equal(html, ShoppingCart.GetPromotionalBanner(AccountType.BlockSmart));
            Assert.Equal(string.Empty, ShoppingCart.GetPromotionalBanner((AccountType)(-5)));
        }

        [Fact]
        public void SaveLiveChatSurveyStoresTheAnswers()
        {
            int accountId = TestDb.NewId();
            Survey.SaveLiveChatSurvey(accountId, 1, 2, 3);

            DataRow row = TestDb.Row("SELECT assistanceneeded, licensestatus, subscriptionstatus FROM livechatsurvey WHERE accountid = @AccountId", "@AccountId", accountId);
            Assert.Equal(new object[] { 1, 2, 3 }, row.ItemArray);
        }
    }
}

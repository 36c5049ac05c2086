using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.Account;
using Priretia.Entities.Core;
using Priretia.Entities.MetaData;
using Priretia.Entities.Notifications;
using User = Priretia.Entities.User;

namespace MitaLor.Tests
{
    /// <summary>
    /// Test data that no MitaLor method stores (accounts, users, groups, computers, logons, captured activity, products,
    /// customers, orders, licences), written with plain SQL through the SQL Server stand-in. Arguments are @name/value
    /// pairs. Every maker makes new rows with unique ids or names, so tests don't depend on each other.
    /// </summary>
    internal static class TestDb
    {
        private static readonly Random random = new Random();

        private static SqlCommand Command(SqlConnection conn, string text, object[] nameValues)
        {
            SqlCommand cmd = new SqlCommand(text, conn);
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>The first column of the first row: DBNull for a NULL, null when there is no row.</summary>
        internal static object Sql(string text, params object[] nameValues)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            using (SqlCommand cmd = Command(conn, text, nameValues))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        internal static DataRow Row(string text, params object[] nameValues)
        {
            DataTable table = Table(text, nameValues);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        internal static DataTable Table(string text, params object[] nameValues)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            using (SqlCommand cmd = Command(conn, text, nameValues))
            {
                DataTable table = new DataTable();
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            }
        }

        internal static int NewId()
        {
            lock (random) { return random.Next(100000000, 2000000000); }
        }

        internal static int NewAccount(string firstName = "", string timeZoneId = null, string email = null)
        {
            return (int)Sql("INSERT INTO dbo.account (email, firstname, timezoneid) VALUES (@Email, @FirstName, @TimeZoneId) RETURNING accountid",
                "@Email", email ?? Guid.NewGuid() + "@example.com", "@FirstName", firstName, "@TimeZoneId", timeZoneId);
        }

        /// <summary>An owner and account registered through Account.InsertAccount, as the sign-up does.</summary>
        internal static int NewRegisteredAccount()
        {
            return Account.InsertAccount(SqlConfiguration.DefaultConnectionString, NewUserEntity(), 0, AccountType.Sonar);
        }

        internal static User.UserEntity NewUserEntity()
        {
            User.UserEntity user = new User.UserEntity { UserName = "u-" + Guid.NewGuid().ToString("N"), PasswordHash = "5baa61e4c9b93f3f0682250b6cf8331b7ee68fd8", PasswordCipher = "cipher" };
            user.Contact.FirstName = "Ann";
            user.Contact.Email = "ann@example.org";
            return user;
        }

        internal static int NewUser(int accountId, string userName = null)
        {
            return (int)Sql("INSERT INTO dbo.users (accountid, username) VALUES (@AccountId, @Name) RETURNING userid",
                "@AccountId", accountId, "@Name", userName ?? "user-" + Guid.NewGuid().ToString("N"));
        }

        internal static int NewGroup(int accountId, string name)
        {
            return (int)Sql("INSERT INTO dbo.groups (accountid, groupname) VALUES (@AccountId, @Name) RETURNING groupid", "@AccountId", accountId, "@Name", name);
        }

        internal static int NewComputer(int accountId, int groupId, string name, int computerTypeId = 0, DateTime? lastCheckIn = null, int utcOffset = 0)
        {
            return (int)Sql("INSERT INTO dbo.computer (accountid, groupid, computername, computertypeid, lastcheckintimestamp, utcoffset) " +
                            "VALUES (@AccountId, @GroupId, @Name, @Type, @LastCheckIn, @UtcOffset) RETURNING computerid",
                "@AccountId", accountId, "@GroupId", groupId, "@Name", name, "@Type", computerTypeId, "@LastCheckIn", lastCheckIn, "@UtcOffset", utcOffset);
        }

        internal static int NewLogon(int accountId, int groupId, string name)
        {
            return (int)Sql("INSERT INTO dbo.logon (accountid, groupid, logonname) VALUES (@AccountId, @GroupId, @Name) RETURNING logonid",
                "@AccountId", accountId, "@GroupId", groupId, "@Name", name);
        }

        /// <summary>One captured item (DataType number, or 1001 searches, 18 idle periods).</summary>
        internal static Guid Capture(int accountId, int computerId, int logonId, int dataTypeId, DateTime at, string name,
            string category = null, string detail = null, int count = 1, int? durationSeconds = null, int? direction = null)
        {
            return (Guid)Sql("INSERT INTO dbo.activityevent (accountid, computerid, logonid, datatypeid, capturetimestamp, name, category, detail, count, durationseconds, direction) " +
                             "VALUES (@AccountId, @ComputerId, @LogonId, @DataTypeId, @At, @Name, @Category, @Detail, @Count, @Duration, @Direction) RETURNING dataguid",
                "@AccountId", accountId, "@ComputerId", computerId, "@LogonId", logonId, "@DataTypeId", dataTypeId, "@At", at,
                "@Name", name, "@Category", category, "@Detail", detail, "@Count", count, "@Duration", durationSeconds, "@Direction", direction);
        }

        internal static Guid NewReportSetting(int accountId, NotificationSettingType type, string xml, string json = null)
        {
            return Notifications.InsertNotificationSetting("report " + Guid.NewGuid().ToString("N"), NotificationDeliveryMethod.Unknown,
                NotificationFrequency.Any, type, NotificationPriority.Unknown, NotificationFileType.Unknown, true, null,
                xml, xml, xml, xml, json, xml, xml, xml, new List<NotificationRecipient>(), 0, accountId, null);
        }

        /// <summary>A product of the licences: client type, platform and upgrade plan.</summary>
        internal static int NewLicenseProduct(ClientType clientType = ClientType.WindowsClient, Platform platform = Platform.Windows, bool isUup = false)
        {
            int productId = NewId();
            Sql("INSERT INTO dbo.product (productid, productname, productprefix, clienttypeid, deviceplatformid, isuup, carturl) VALUES (@Id, @Name, @Prefix, @ClientType, @Platform, @IsUup, @CartUrl)",
                "@Id", productId, "@Name", "Product " + productId, "@Prefix", "P" + productId, "@ClientType", (int)clientType, "@Platform", (int)platform, "@IsUup", isUup, "@CartUrl", "cart/" + productId);
            return productId;
        }

        /// <summary>A product of the shop: SKU and prices.</summary>
        internal static int NewShopProduct(decimal price, decimal listPrice)
        {
            int productId = NewId();
            Sql("INSERT INTO dbo.product (productid, sku, productname, price, listprice) VALUES (@Id, @Sku, @Name, @Price, @ListPrice)",
                "@Id", productId, "@Sku", "SKU" + productId, "@Name", "Product " + productId, "@Price", price, "@ListPrice", listPrice);
            return productId;
        }

        internal static int NewCustomer()
        {
            return (int)Sql("INSERT INTO dbo.customers (name, lastname) VALUES (@Name, 'Test') RETURNING idcustomer", "@Name", "c-" + Guid.NewGuid().ToString("N"));
        }

        internal static int NewOrder(int customerId)
        {
            return (int)Sql("INSERT INTO dbo.orders (idcustomer, total) VALUES (@CustomerId, 10) RETURNING idorder", "@CustomerId", customerId);
        }

        internal static int NewLicense(int accountId, int productId, int orderId, int count, DateTime expirationDate)
        {
            return (int)Sql("INSERT INTO dbo.license (accountid, productid, orderid, licensecount, licensestatusid, expirationdate) VALUES (@AccountId, @ProductId, @OrderId, @Count, 1, @Expiration) RETURNING licenseid",
                "@AccountId", accountId, "@ProductId", productId, "@OrderId", orderId, "@Count", count, "@Expiration", expirationDate);
        }
    }
}

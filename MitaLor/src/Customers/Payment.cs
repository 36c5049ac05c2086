/*
 * Reads and writes customer payment data in the shopping-cart database through ADO.NET. Every
 * method builds its own SqlConnection from SqlConfiguration.ShoppingCartConnectionString and
 * issues one stored procedure or parameterized SQL statement, so no state is shared between calls
 * and none depends on another having run first. Most readers fill a DataSet through
 * SqlDataAdapter, or walk a SqlDataReader, and keep only the first row, returning 0, an empty
 * string, an empty list or a default object when nothing comes back. Writers send their parameters
 * and discard the affected-row count. UpdateSubscription alone goes further, passing the order id
 * its procedure returns on to Account.UpdateLicense.
 */
using Priretia.Entities.Customers;
using MitaLor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.MetaData;
using Microsoft.ApplicationBlocks.Data;

namespace MitaLor.Customers
{
    /// <summary>
    /// A static class with no fields. Callers never create or reset anything before a call, and
    /// concurrent calls never share a connection or command object.
    /// </summary>
    public static class Payment
    {
        /// <summary>
        /// Gets the Cyber Source Payment profile Id.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns>Cyber Source Payment Profile Id respective to customerId</returns>
        public static List<string> GetCyberSourcePaymentProfileIds(int customerId)
        {

            // Holds at most one id, because only the first row is read below. Callers get zero or
            // one element even though the return type is a list.
            List<string> profileId = new List<string>();
            DataSet ds = new DataSet();
            try
            {
                // The connection is never opened here. SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again when it finishes, so an explicit Open is
                // not needed.
                using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
                {
                    SqlCommand cmd;
                    // This is the same procedure that GetCyberSourcePaymentProfiles runs. The
                    // difference is that this method keeps only the first row and suppresses
                    // errors, while that one keeps every row and lets errors propagate.
                    cmd = new SqlCommand("sel_CustomerCyberSourcePaymentProfile", conn);
                    // Uses DefaultCommandTimeout, whereas GetCyberSourcePaymentProfiles uses
                    // ShoppingCartCommandTimeout for the same procedure. The two lookups can
                    // therefore time out at different limits.
                    cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                    cmd.Parameters["@CustomerId"].Value = customerId;

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    adapter.Fill(ds);
                }

                // The checks cover a result with no table or no rows; in both cases the list stays
                // empty. A failed query leaves it empty as well, because the catch below absorbs
                // the exception.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // ToString on a DBNull column yields an empty string. A NULL profile id is
                    // therefore added as an empty entry rather than skipped.
                    profileId.Add(ds.Tables[0].Rows[0]["CyberSourcePaymentProfileId"].ToString());
                }

            }
            catch (Exception)
            {
            }
            // Reached both on success and after any exception, such as a connection failure or
            // timeout. An empty list can mean either no stored profile or a failed query, and the
            // caller cannot tell which.
            return profileId;
        }

        /// <summary>
        /// Gets the Customer profile Id for the specified customerId.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static long GetCimCustomerProfileId(int customerId)
        {
            // Stays 0 when sel_Customer yields no row. The UpdateCimCustomerProfile*Id methods
            // below also treat 0 specially, writing NULL for it.
            long cimCustomerProfileId = 0;

            // Each GetCimCustomerProfile*Id method repeats this same sel_Customer call with the
            // same parameter and reads a different column of the first row. Reading several of
            // these ids therefore costs one database round trip per id.
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("sel_Customer");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                // Unlike the adapter-based readers, ExecuteReader needs an open connection, so
                // Open must come before it.
                conn.Open();

                // Only the first row is examined; any further rows or result sets from
                // sel_Customer are ignored.
                SqlDataReader dr = cmd.ExecuteReader();
                if (dr != null && dr.Read())
                {
                    // The column name is the only thing that separates this method from its
                    // numbered siblings. If sel_Customer returns no column with this name, the
                    // SqlDataReader indexer throws IndexOutOfRangeException.
                    cimCustomerProfileId = Utilities.IsDbNull<long>(dr["CimCustomerProfileId"], 0);
                }

                conn.Close();
            }

            return cimCustomerProfileId;
        }

        /// <summary>
        /// Gets the Customer profile 2 Id for the specified customerId.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static long GetCimCustomerProfile2Id(int customerId)
        {
            // The same 0 rule applies as in GetCimCustomerProfileId: a customer with no row from
            // sel_Customer produces 0.
            long cimCustomerProfileId = 0;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("sel_Customer");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                conn.Open();

                SqlDataReader dr = cmd.ExecuteReader();
                if (dr != null && dr.Read())
                {
                    // Reads the CimCustomerProfile2Id column from the same row shape sel_Customer
                    // returns to the other readers. With no row, the method returns 0.
                    cimCustomerProfileId = Utilities.IsDbNull<long>(dr["CimCustomerProfile2Id"], 0);
                }

                conn.Close();
            }

            return cimCustomerProfileId;
        }

        /// <summary>
        /// Gets the Customer profile 3 Id for the specified customerId.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static long GetCimCustomerProfile3Id(int customerId)
        {
            // Starts at 0 and stays there unless sel_Customer returns at least one row.
            long cimCustomerProfileId = 0;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("sel_Customer");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                conn.Open();

                SqlDataReader dr = cmd.ExecuteReader();
                if (dr != null && dr.Read())
                {
                    // Only the column name differs from the other GetCimCustomerProfile*Id
                    // methods. The column must exist in sel_Customer's result, or the indexer
                    // throws.
                    cimCustomerProfileId = Utilities.IsDbNull<long>(dr["CimCustomerProfile3Id"], 0);
                }

                conn.Close();
            }

            return cimCustomerProfileId;
        }

        /// <summary>
        /// Gets the Customer profile 4 Id for the specified customerId.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static long GetCimCustomerProfile4Id(int customerId)
        {
            // Starts at 0 and stays there unless sel_Customer returns at least one row.
            long cimCustomerProfileId = 0;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("sel_Customer");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                conn.Open();

                SqlDataReader dr = cmd.ExecuteReader();
                if (dr != null && dr.Read())
                {
                    // Reads CimCustomerProfile4Id from the first sel_Customer row through the same
                    // Utilities.IsDbNull<long> call, with 0 as its second argument.
                    cimCustomerProfileId = Utilities.IsDbNull<long>(dr["CimCustomerProfile4Id"], 0);
                }

                conn.Close();
            }

            return cimCustomerProfileId;
        }

        /// <summary>
        /// Gets the Customer profile 5 Id for the specified customerId.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static long GetCimCustomerProfile5Id(int customerId)
        {
            // Starts at 0 and stays there unless sel_Customer returns at least one row.
            long cimCustomerProfileId = 0;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("sel_Customer");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                conn.Open();

                SqlDataReader dr = cmd.ExecuteReader();
                if (dr != null && dr.Read())
                {
                    // Reads CimCustomerProfile5Id from the first row, in the same way as the other
                    // GetCimCustomerProfile*Id readers.
                    cimCustomerProfileId = Utilities.IsDbNull<long>(dr["CimCustomerProfile5Id"], 0);
                }

                conn.Close();
            }

            return cimCustomerProfileId;
        }

        /// <summary>
        /// Gets the virtual Customer profile Id for the specified customerId.
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public static long GetCimCustomerProfileVId(int customerId)
        {
            // Starts at 0 and stays there unless sel_Customer returns at least one row.
            long cimCustomerProfileId = 0;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("sel_Customer");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;

                conn.Open();

                SqlDataReader dr = cmd.ExecuteReader();
                if (dr != null && dr.Read())
                {
                    // Reads the CimCustomerProfileVId column. The call sequence is otherwise
                    // identical to the numbered readers above.
                    cimCustomerProfileId = Utilities.IsDbNull<long>(dr["CimCustomerProfileVId"], 0);
                }

                conn.Close();
            }

            return cimCustomerProfileId;
        }

        /// <summary>
        /// Updates the customer's CIM ID.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="cimCustomerProfileId">The customer's CIM profile ID.</param>
        public static void UpdateCimCustomerProfileId(int customerId, long cimCustomerProfileId)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // This procedure takes @idCustomer, whereas the readers pass @CustomerId to
                // sel_Customer. Each parameter name must match the declaration of the procedure it
                // is sent to.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("upd_CustomerCimCustomerProfileId");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                // Customer ID
                cmd.Parameters.Add("@idCustomer", SqlDbType.Int);
                cmd.Parameters["@idCustomer"].Value = customerId;

                // Customer CIM ID
                if (cimCustomerProfileId != 0)
                {
                    // Both branches add the same BigInt parameter; only its value differs. For
                    // example, (42, 987654) sends 987654, while (42, 0) sends SQL NULL. This
                    // method therefore can never store a literal 0.
                    cmd.Parameters.Add("@CimCustomerProfileId", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfileId"].Value = cimCustomerProfileId;
                }
                else
                {
                    cmd.Parameters.Add("@CimCustomerProfileId", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfileId"].Value = System.DBNull.Value;
                }

                conn.Open();
                // The affected-row count is discarded. An unknown customer id raises no error here
                // unless the procedure itself raises one.
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Updates the customer's CIM 2 ID.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="cimCustomerProfile2Id">The customer's CIM 2 profile ID.</param>
        public static void UpdateCimCustomerProfile2Id(int customerId, long cimCustomerProfile2Id)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Follows the same pattern as UpdateCimCustomerProfileId, but for the second
                // profile column and its own procedure name.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("upd_CustomerCimCustomerProfile2Id");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                // Customer ID
                cmd.Parameters.Add("@idCustomer", SqlDbType.Int);
                cmd.Parameters["@idCustomer"].Value = customerId;

                // Customer CIM 2 ID
                if (cimCustomerProfile2Id != 0)
                {
                    // A non-zero id is sent as given; an id of 0 falls to the else branch and
                    // becomes NULL. For example, (7, 0) clears the stored value to NULL.
                    cmd.Parameters.Add("@CimCustomerProfile2Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile2Id"].Value = cimCustomerProfile2Id;
                }
                else
                {
                    cmd.Parameters.Add("@CimCustomerProfile2Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile2Id"].Value = System.DBNull.Value;
                }

                conn.Open();
                // The affected-row count is discarded, so an unknown customer passes silently
                // unless the procedure raises an error.
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Updates the customer's CIM 3 ID.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="cimCustomerProfile3Id">The customer's CIM 3 profile ID.</param>
        public static void UpdateCimCustomerProfile3Id(int customerId, long cimCustomerProfile3Id)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Follows the same pattern as the other UpdateCimCustomerProfile*Id methods: the
                // customer id is always sent, and the profile value is mapped from 0 to NULL.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("upd_CustomerCimCustomerProfile3Id");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                // Customer ID
                cmd.Parameters.Add("@idCustomer", SqlDbType.Int);
                cmd.Parameters["@idCustomer"].Value = customerId;

                // Customer CIM 3 ID
                if (cimCustomerProfile3Id != 0)
                {
                    // The non-zero branch; 0 is converted to DBNull.Value in the else branch
                    // instead.
                    cmd.Parameters.Add("@CimCustomerProfile3Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile3Id"].Value = cimCustomerProfile3Id;
                }
                else
                {
                    cmd.Parameters.Add("@CimCustomerProfile3Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile3Id"].Value = System.DBNull.Value;
                }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Updates the customer's CIM 4 ID.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="cimCustomerProfile4Id">The customer's CIM 4 profile ID.</param>
        public static void UpdateCimCustomerProfile4Id(int customerId, long cimCustomerProfile4Id)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Follows the same pattern as the other UpdateCimCustomerProfile*Id methods, with
                // its own procedure and parameter name.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("upd_CustomerCimCustomerProfile4Id");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                // Customer ID
                cmd.Parameters.Add("@idCustomer", SqlDbType.Int);
                cmd.Parameters["@idCustomer"].Value = customerId;

                // Customer CIM 4 ID
                if (cimCustomerProfile4Id != 0)
                {
                    // The non-zero branch; 0 is converted to DBNull.Value in the else branch
                    // instead.
                    cmd.Parameters.Add("@CimCustomerProfile4Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile4Id"].Value = cimCustomerProfile4Id;
                }
                else
                {
                    cmd.Parameters.Add("@CimCustomerProfile4Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile4Id"].Value = System.DBNull.Value;
                }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Updates the customer's CIM 5 ID.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="cimCustomerProfile5Id">The customer's CIM 5 profile ID.</param>
        public static void UpdateCimCustomerProfile5Id(int customerId, long cimCustomerProfile5Id)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Follows the same pattern as the other UpdateCimCustomerProfile*Id methods, with
                // its own procedure and parameter name.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("upd_CustomerCimCustomerProfile5Id");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                // Customer ID
                cmd.Parameters.Add("@idCustomer", SqlDbType.Int);
                cmd.Parameters["@idCustomer"].Value = customerId;

                // Customer CIM 5 ID
                if (cimCustomerProfile5Id != 0)
                {
                    // The non-zero branch; 0 is converted to DBNull.Value in the else branch
                    // instead.
                    cmd.Parameters.Add("@CimCustomerProfile5Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile5Id"].Value = cimCustomerProfile5Id;
                }
                else
                {
                    cmd.Parameters.Add("@CimCustomerProfile5Id", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfile5Id"].Value = System.DBNull.Value;
                }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Updates the customer's virtual CIM ID.
        /// </summary>
        /// <param name="customerId">The customer ID.</param>
        /// <param name="cimCustomerProfileVId">The customer's virtual CIM profile ID.</param>
        public static void UpdateCimCustomerProfileVId(int customerId, long cimCustomerProfileVId)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Same 0-to-NULL mapping as the numbered update methods, applied to the
                // CimCustomerProfileVId value.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("upd_CustomerCimCustomerProfileVId");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                // Customer ID
                cmd.Parameters.Add("@idCustomer", SqlDbType.Int);
                cmd.Parameters["@idCustomer"].Value = customerId;

                // Customer CIM ID
                if (cimCustomerProfileVId != 0)
                {
                    // For example, (42, 555) sends 555, while (42, 0) takes the else branch and
                    // sends NULL.
                    cmd.Parameters.Add("@CimCustomerProfileVId", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfileVId"].Value = cimCustomerProfileVId;
                }
                else
                {
                    cmd.Parameters.Add("@CimCustomerProfileVId", SqlDbType.BigInt);
                    cmd.Parameters["@CimCustomerProfileVId"].Value = System.DBNull.Value;
                }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }
        /// <summary>
        /// Get the Payment Gateway Account
        /// </summary>
        /// <returns></returns>
        public static Priretia.Entities.Customers.Payment.AuthorizeDotNetAccount GetPaymentGatewayAccount()
        {
            // The default-constructed account is returned unchanged when the procedure yields no
            // row. Callers then receive an instance with every field at its default, never null.
            Priretia.Entities.Customers.Payment.AuthorizeDotNetAccount authorizeDotNetAccount = new Priretia.Entities.Customers.Payment.AuthorizeDotNetAccount() { }; ;
            DataSet ds = new DataSet();
            // Any failure, including int.Parse on a NULL or non-numeric column, is passed on to the
            // caller rather than returning an account with only some fields set.
            try
            {

                using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
                {
                    SqlCommand cmd;


                    // sel_AuthorizeDotNetAccount takes no parameters. Only the first row it
                    // returns is used, so if several rows exist, the procedure's row order decides
                    // which account is loaded.
                    cmd = new SqlCommand("sel_AuthorizeDotNetAccount", conn);
                    cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;


                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    // Fill opens and closes the connection around the query. The DataSet is then
                    // read after the using block has already disposed the connection.
                    adapter.Fill(ds);

                }

                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Every field is taken from the same first row. Integer fields are parsed from
                    // the column's text form; for example, a stored 1 becomes "1" and then 1.
                    authorizeDotNetAccount.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    // String fields take ToString of the column value, so a NULL string column
                    // arrives as an empty string rather than null.
                    authorizeDotNetAccount.x_Type = ds.Tables[0].Rows[0]["x_Type"].ToString();
                    authorizeDotNetAccount.x_Login = ds.Tables[0].Rows[0]["x_Login"].ToString();
                    authorizeDotNetAccount.x_Password = ds.Tables[0].Rows[0]["x_Password"].ToString();
                    authorizeDotNetAccount.x_version = ds.Tables[0].Rows[0]["x_version"].ToString();
                    authorizeDotNetAccount.x_Curcode = ds.Tables[0].Rows[0]["x_Curcode"].ToString();
                    authorizeDotNetAccount.x_Method = ds.Tables[0].Rows[0]["x_Method"].ToString();
                    authorizeDotNetAccount.x_AIMType = ds.Tables[0].Rows[0]["x_AIMType"].ToString();
                    // This is one of several integer flags parsed with int.Parse. The column must
                    // format as a plain integer, because text such as "1.0" or "true" makes
                    // int.Parse throw FormatException.
                    authorizeDotNetAccount.x_CVV = int.Parse(ds.Tables[0].Rows[0]["x_CVV"].ToString());
                    authorizeDotNetAccount.x_testmode = int.Parse(ds.Tables[0].Rows[0]["x_testmode"].ToString());
                    authorizeDotNetAccount.x_eCheck = int.Parse(ds.Tables[0].Rows[0]["x_eCheck"].ToString());
                    authorizeDotNetAccount.x_secureSource = int.Parse(ds.Tables[0].Rows[0]["x_secureSource"].ToString());
                    authorizeDotNetAccount.x_eChecksPending = int.Parse(ds.Tables[0].Rows[0]["x_eChecksPending"].ToString());
                    // x_cards is kept as raw text; no parsing or splitting happens here.
                    authorizeDotNetAccount.x_cards = ds.Tables[0].Rows[0]["x_cards"].ToString();

                }

            }
            catch (Exception)
            {
                // A bare throw rethrows the caught exception with its original stack trace.
                throw;
            }
            return authorizeDotNetAccount;
        }
        /// <summary>
        /// Update Arb Subscription
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <param name="customerIdShoppingCart"></param>
        /// <param name="total"></param>
        /// <param name="productId"></param>
        /// <param name="quantity"></param>
        public static void UpdateSubscription(long subscriptionId, int customerIdShoppingCart, decimal total, int productId, int quantity,bool? DecreaseLicense, int AccountIdSonar, int canceledSonarCount, int newLicensesSonar,System.DateTime licenseExpirationDate)
        {
            // Stays 0 unless the procedure sets @OrderId to an int. Either branch below passes
            // this value on to Account.UpdateLicense.
            int orderId = 0;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // Uses ShoppingCartCommandTimeout rather than DefaultCommandTimeout.
                // GetPaypalSubscriptionProfileId and the payment-profile insert, update and list
                // methods use the same setting.
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandText = "ins_upd_SubscriptionOrder";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CustomerID", SqlDbType.Int);
                cmd.Parameters["@CustomerID"].Value = customerIdShoppingCart;

                cmd.Parameters.Add("@Total", SqlDbType.Float);
                // The decimal total is declared as SqlDbType.Float. It therefore reaches the
                // server as a double-precision floating-point value, not as a decimal.
                cmd.Parameters["@Total"].Value = total;

                cmd.Parameters.Add("@ProductId", SqlDbType.Int);
                cmd.Parameters["@ProductId"].Value = productId;

                cmd.Parameters.Add("@Quantity", SqlDbType.Int);
                cmd.Parameters["@Quantity"].Value = quantity;

                cmd.Parameters.Add("@SubscriptionId", SqlDbType.VarChar, 30);
                // The numeric subscription id is sent as text; for example, 4567890 becomes
                // "4567890". A long is at most 20 characters including its sign, so it always fits
                // within the VarChar(30) size.
                cmd.Parameters["@SubscriptionId"].Value = subscriptionId.ToString();

                cmd.Parameters.Add("@DecreaseLicense", SqlDbType.Bit);
                // DecreaseLicense must not be null. Calling .Value on an empty nullable bool
                // throws InvalidOperationException before the command runs, and the same read
                // decides the branch after the write.
                cmd.Parameters["@DecreaseLicense"].Value = DecreaseLicense.Value;

                 
                cmd.Parameters.Add("@OrderId", SqlDbType.Int);
                // The procedure fills this output parameter. Its value becomes readable once
                // ExecuteNonQuery returns.
                cmd.Parameters["@OrderId"].Direction = ParameterDirection.Output;



                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                // The value stays on the parameter object after Close, so reading it here still
                // works. The is int test maps DBNull, or any non-int value, to 0. For example, an
                // output of 1234 gives orderId 1234, and NULL gives 0.
                orderId = cmd.Parameters["@OrderId"].Value is int ? Convert.ToInt32(cmd.Parameters["@OrderId"].Value) : 0;

                
            }
            // Runs only after the subscription write has completed and its connection is disposed.
            // This method opens no transaction spanning the write and the license update, so a
            // failure in Account.UpdateLicense leaves the order write in place.
            if (!DecreaseLicense.Value)
            {
                // When licenses are not being decreased, the cancelled count is forced to 0 and
                // DateTime.MaxValue replaces licenseExpirationDate. The caller's
                // canceledSonarCount and licenseExpirationDate are ignored on this path.
                Account.UpdateLicense(AccountIdSonar, orderId, productId, newLicensesSonar, 0,DateTime.MaxValue);
            }
            else
            {
                // On the decrease path, the caller's canceledSonarCount and licenseExpirationDate
                // are passed through unchanged, together with the same orderId, productId and
                // newLicensesSonar used on the other path.
                Account.UpdateLicense(AccountIdSonar, orderId, productId, newLicensesSonar, canceledSonarCount, licenseExpirationDate);
            }


        }


        /// <summary>
        /// Insert Order authorization.
        /// </summary>
        /// <param name="orderId">The OrderId parameter.</param>
        /// <param name="processorId">The ProcessorId parameter.</param>
        /// <param name="transactionId">The TransactionId parameter.</param>
        /// <param name="authorizationTimestamp">The AuthorizationTimestamp parameter.</param>
        /// <param name="authorizationResultDetails">The AuthorizationResultDetails parameter.</param>
        /// <returns>void</returns>
        public static void InsertOrderAuthorization
        (
              int orderId
            , Priretia.Entities.Customers.Payment.Processor processorId
            , string transactionId
            , DateTime authorizationTimestamp
            , string authorizationResultDetails
        )
        {

            // Records one authorization row per call. UpdateOrderAuthorizationSettled and
            // UpdateOrderAuthorizationAbandoned later send the same @idOrder and @TransactionId
            // values to their own procedures.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand("ins_orders_AuthorizationSettlement");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@idOrder", SqlDbType.Int);
                cmd.Parameters["@idOrder"].Value = orderId;

                cmd.Parameters.Add("@ProcessorId", SqlDbType.Int);
                // The enum is cast to its underlying int, so the stored ProcessorId is the numeric
                // enum value. Renumbering Processor members would change what this method writes
                // for the same processor.
                cmd.Parameters["@ProcessorId"].Value = (int)processorId;

                // With Size 256, a longer transaction id is cut to 256 characters when sent,
                // rather than rejected on the client.
                cmd.Parameters.Add("@TransactionId", SqlDbType.VarChar, 256);
                cmd.Parameters["@TransactionId"].Value = transactionId;

                // DateTime.MinValue is the caller's way to say "no timestamp". That value lies
                // below the range of SqlDbType.DateTime, so instead of being sent, the parameter
                // is left out and the procedure receives no @AuthorizationTimestamp at all.
                if (authorizationTimestamp != DateTime.MinValue)
                {
                    cmd.Parameters.Add("@AuthorizationTimestamp", SqlDbType.DateTime);
                    cmd.Parameters["@AuthorizationTimestamp"].Value = authorizationTimestamp;
                }

                cmd.Parameters.Add("@AuthorizationResultDetails", SqlDbType.VarChar, 4000);
                // This parameter is always added, even for null or empty details. The settlement
                // and abandonment methods instead skip their details parameter in those cases.
                cmd.Parameters["@AuthorizationResultDetails"].Value = authorizationResultDetails;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

            return;
        }


        /// <summary>
        /// Update Order authorization settled.
        /// </summary>
        /// <param name="orderId">The OrderId parameter.</param>
        /// <param name="transactionId">The TransactionId parameter.</param>
        /// <param name="settlementTimestamp">The SettlementTimestamp parameter.</param>
        /// <param name="settlementResultDetails">The SettlementResultDetails parameter.</param>
        /// <param name="newOrderId">The NewOrderId parameter.</param>
        /// <returns>void</returns>
        public static void UpdateOrderAuthorizationSettled
        (
              int orderId
            , string transactionId
            , DateTime settlementTimestamp
            , string settlementResultDetails
            , int newOrderId
        )
        {

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Sends the same @idOrder and @TransactionId keys that InsertOrderAuthorization
                // writes. It adds settlement data and a new order id.
                SqlCommand cmd = new SqlCommand("upd_orders_AuthorizationSettlement");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@idOrder", SqlDbType.Int);
                cmd.Parameters["@idOrder"].Value = orderId;

                cmd.Parameters.Add("@TransactionId", SqlDbType.VarChar, 256);
                cmd.Parameters["@TransactionId"].Value = transactionId;

                // The same MinValue rule as the authorization insert: a default DateTime leaves
                // @SettlementTimestamp out entirely.
                if (settlementTimestamp != DateTime.MinValue)
                {
                    cmd.Parameters.Add("@SettlementTimestamp", SqlDbType.DateTime);
                    cmd.Parameters["@SettlementTimestamp"].Value = settlementTimestamp;
                }

                // Both null and an empty string leave @SettlementResultDetails out. Empty details
                // therefore cannot be passed to the procedure explicitly.
                if (!String.IsNullOrEmpty(settlementResultDetails))
                {
                    cmd.Parameters.Add("@SettlementResultDetails", SqlDbType.VarChar, 4000);
                    cmd.Parameters["@SettlementResultDetails"].Value = settlementResultDetails;
                }


                cmd.Parameters.Add("@idNewOrder", SqlDbType.Int);
                // @idNewOrder is always sent, including 0 when the caller has no new order. Unlike
                // the profile update methods, 0 is not converted to NULL here.
                cmd.Parameters["@idNewOrder"].Value = newOrderId;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

            return;
        }


        /// <summary>
        /// Update Order authorization abandoned.
        /// </summary>
        /// <param name="orderId">The OrderId parameter.</param>
        /// <param name="transactionId">The TransactionId parameter.</param>
        /// <param name="voided">The Voided parameter.</param>
        /// <param name="abandonedResultDetails">The AbandonedResultDetails parameter.</param>
        /// <returns>void</returns>
        public static void UpdateOrderAuthorizationAbandoned(int orderId, string transactionId, bool voided, string abandonedResultDetails)
        {

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                // Sends the same order and transaction keys as the authorization insert, plus a
                // voided flag and optional details.
                SqlCommand cmd = new SqlCommand("upd_orders_AuthorizationSettlement_Abandoned");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@idOrder", SqlDbType.Int);
                cmd.Parameters["@idOrder"].Value = orderId;

                cmd.Parameters.Add("@TransactionId", SqlDbType.VarChar, 256);
                cmd.Parameters["@TransactionId"].Value = transactionId;

                cmd.Parameters.Add("@Voided", SqlDbType.Bit);
                // The bool maps directly to a Bit parameter: true sends 1 and false sends 0.
                cmd.Parameters["@Voided"].Value = voided;

                // Null or empty details omit @AbandonedResultDetails; any non-empty text is sent
                // up to the parameter's 4000-character size.
                if (!String.IsNullOrEmpty(abandonedResultDetails))
                {
                    cmd.Parameters.Add("@AbandonedResultDetails", SqlDbType.VarChar, 4000);
                    cmd.Parameters["@AbandonedResultDetails"].Value = abandonedResultDetails;
                }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

            return;
        }


        /// <summary>
        /// Insert Order to orders_paypalsubscription table.
        /// </summary>
        /// <param name="orderId">orders.id.</param>
        /// <param name="subscriptionId">paypalsubscription.idSubscription.</param>
        /// <returns>void</returns>
        public static void InsertOrderPayPalSubscription(int orderId, string subscriptionId)
        {

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // String.Format with no arguments returns the text unchanged, since it contains no
                // format items. The values still travel as the parameters @orderId and
                // @subscriptionId, not as spliced text.
                cmd.CommandText = String.Format("INSERT INTO orders_paypalsubscription (idOrder, idSubscription) VALUES (@orderId, @subscriptionId);");
                // No CommandTimeout is set, so SqlCommand's default of 30 seconds applies instead
                // of either configured timeout.
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@orderId", SqlDbType.Int);
                cmd.Parameters["@orderId"].Value = orderId;

                cmd.Parameters.Add("@subscriptionId", SqlDbType.VarChar, 50);
                // With Size 50, a subscription id longer than 50 characters is cut to 50 when
                // sent.
                cmd.Parameters["@subscriptionId"].Value = subscriptionId;

                conn.Open();
                // No uniqueness is checked here. Calling the method twice with the same pair
                // inserts twice unless the table itself rejects the second insert.
                cmd.ExecuteNonQuery();
                conn.Close();
            }

            return;
        }

        /// <summary>
        /// Insert Order to orders_paypaltoken table.
        /// </summary>
        /// <param name="orderId">orders.id.</param>
        /// <param name="tokenId">paypalsubscription.idToken.</param>
        /// <returns>void</returns>
        public static void InsertOrderPayPalToken(int orderId, string tokenId)
        {

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // Same structure as InsertOrderPayPalSubscription, but writes to
                // orders_paypaltoken. GetOrderPayPalToken reads this table back by token.
                cmd.CommandText = String.Format("INSERT INTO orders_paypaltoken (idOrder, idToken) VALUES (@orderId, @tokenId);");
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@orderId", SqlDbType.Int);
                cmd.Parameters["@orderId"].Value = orderId;

                cmd.Parameters.Add("@tokenId", SqlDbType.VarChar, 50);
                // With Size 50, a token longer than 50 characters is cut to 50 when sent.
                cmd.Parameters["@tokenId"].Value = tokenId;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }

            return;
        }

        /// <summary>
        /// Gets Order to orders_paypaltoken table.
        /// </summary>
        /// <param name="tokenId">paypalsubscription.idToken.</param>
        /// <returns>The order id, or 0 when none is found.</returns>
        public static int GetOrderPayPalToken(string tokenId)
        {
            // Stays 0 when no row matches the token; the summary documents 0 as the not-found
            // result.
            int orderId = 0;
            DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // Built as plain parameterized SQL rather than a stored procedure, with no
                // CommandTimeout set, so the 30-second SqlCommand default applies.
                cmd.CommandText = String.Format("SELECT idOrder FROM orders_paypaltoken WHERE idToken = @TokenId;");
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@tokenId", SqlDbType.VarChar, 50);
                cmd.Parameters["@tokenId"].Value = tokenId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds);

            }

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The direct (int) cast requires idOrder to be a non-null int; DBNull or another
                // type throws InvalidCastException. If a token appears in several rows, the query
                // has no ORDER BY, so which row comes first is up to the server.
                orderId = (int)(ds.Tables[0].Rows[0]["idOrder"]);
            }
            return orderId;
        }
        /// <summary>
        /// Get the PayPal subscription id for an order.
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public static string GetPaypalSubscriptionProfileId(int orderId)
        {

            // An empty string is the not-found result. A NULL idSubscription also becomes empty
            // through ToString, so the two cases return the same value.
            string subscriptionId = string.Empty;
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd;
                // Looks up by order id, which is the key InsertOrderPayPalSubscription stores in
                // orders_paypalsubscription.
                cmd = new SqlCommand("sel_order_PaypalSubscriptionProfileId", conn);
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@idOrder", SqlDbType.Int);
                cmd.Parameters["@idOrder"].Value = orderId;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds);
            }

            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is used; any further subscription rows for the same order are
                // ignored.
                subscriptionId = ds.Tables[0].Rows[0]["idSubscription"].ToString();
            }

            return subscriptionId;

        }
        /// <summary>
        /// Insert PaymentProfileId to the db
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="paymentProfileId"></param>
        public static void InsertCyberSourcePaymentProfile(int customerId, string paymentProfileId,long chargedCustomerPaymentProfileId)
        {

            // Overload that also records a charged profile id as @CimPaymentProfileId next to the
            // text profile id.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd;


                // Parameters are added before Connection, CommandType and CommandText are set.
                // That order is fine, because everything is in place before Open and
                // ExecuteNonQuery.
                cmd = new SqlCommand();
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;
                cmd.Parameters.Add("@PaymentProfileId", SqlDbType.VarChar, 256);
                cmd.Parameters["@PaymentProfileId"].Value = paymentProfileId;
                cmd.Parameters.Add("@CimPaymentProfileId", SqlDbType.BigInt);
                // The long is sent as is, so 0 is stored as 0 rather than NULL. The two-argument
                // overload below is the way to send NULL for this column.
                cmd.Parameters["@CimPaymentProfileId"].Value = chargedCustomerPaymentProfileId;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandText = "ins_CustomerCyberSourcePaymentProfile";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

            }

        }

        public static void InsertCyberSourcePaymentProfile(int customerId, string paymentProfileId)
        {

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd;


                cmd = new SqlCommand();
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;
                cmd.Parameters.Add("@PaymentProfileId", SqlDbType.VarChar, 256);
                cmd.Parameters["@PaymentProfileId"].Value = paymentProfileId;
                cmd.Parameters.Add("@CimPaymentProfileId", SqlDbType.BigInt);
                // DBNull.Value is sent explicitly, so the procedure receives the parameter with a
                // NULL value instead of not receiving it.
                cmd.Parameters["@CimPaymentProfileId"].Value = System.DBNull.Value;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandText = "ins_CustomerCyberSourcePaymentProfile";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

            }

        }

        /// <summary>
        /// Update the PaymentProfile
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="paymentProfileId"></param>
        public static void UpdateCyberSourcePaymentProfile(int customerId, string paymentProfileId, string newPaymentProfileId)
        {


            // Replaces one stored profile id with another for the customer. The existing id and
            // its replacement are both sent as VarChar(256), so either value is cut to 256
            // characters if longer.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd;


                cmd = new SqlCommand();
                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;
                cmd.Parameters.Add("@PaymentProfileId", SqlDbType.VarChar, 256);
                cmd.Parameters["@PaymentProfileId"].Value = paymentProfileId;
                cmd.Parameters.Add("@NewPaymentProfileId", SqlDbType.VarChar, 256);
                cmd.Parameters["@NewPaymentProfileId"].Value = newPaymentProfileId;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandText = "upd_CustomerCyberSourcePaymentProfile";
                cmd.Connection.Open();
                // The affected-row count is discarded, so an unmatched customer or profile id
                // produces no error here unless the procedure raises one.
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();

            }

        }

        /// <summary>
        /// Gets all paymentProfileIds
        /// </summary>
        /// <param name="customerId"></param>
        /// <returns>PaymentProfileId collection</returns>
        public static List<string> GetCyberSourcePaymentProfiles(int customerId)
        {

            // Returns every row's id in the order the procedure delivers them, or an empty list
            // when the customer has none. Unlike GetCyberSourcePaymentProfileIds, exceptions reach
            // the caller.
            List<string> profiles = new List<string>();
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd;

                cmd = new SqlCommand();



                cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
                cmd.Parameters["@CustomerId"].Value = customerId;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandText = "sel_CustomerCyberSourcePaymentProfile";

                // The adapter's using block disposes it before the connection's block ends. Fill
                // opens and closes the connection around the query.
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);
                    // Tables[0] is indexed without the table checks used by the other readers. The
                    // procedure must return at least one result set, or the index throws.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // A NULL id arrives as an empty string and is still added, so the list can
                        // contain empty entries next to real ids.
                        profiles.Add(row["CyberSourcePaymentProfileId"].ToString());
                    }
                }
            }

            return profiles;
        }

    }
}

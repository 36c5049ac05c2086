/*
 * Reads, inserts and updates customer rows through stored procedures, opening one short-lived SQL
 * connection per call. SelectCustomer maps a single result row onto a CustomerEntity,
 * AddCustomerDetails sends an entity's fields to an insert procedure and hands back the new id,
 * and UpdateCustomerAddress overwrites the address fields of an existing customer. The methods
 * share no state, and each builds its own command and disposes its own connection. The shipping
 * name is kept as one string: AddCustomerDetails joins first and last name with a space, and
 * SelectCustomer splits it again at the first space.
 */
using Priretia.Entities.Customers;
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.MetaData;

namespace MitaLor.Customers
{
    public static class Customer
    {
        /// <summary>
        /// Returns an entity filled from the first row of sel_Customer. If the procedure returns no
        /// row, it returns the freshly constructed entity untouched, and CustomerId is assigned
        /// only when a row is read.
        /// </summary>
        public static CustomerEntity SelectCustomer(int customerId)
        {
            CustomerEntity customer = new CustomerEntity();

            // The connection string comes from the "ShoppingCart_Default" configuration entry,
            // while the other methods use SqlConfiguration.ShoppingCartConnectionString. The using
            // block disposes the connection even when a read or conversion throws.
            using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["ShoppingCart_Default"].ConnectionString))
            {
                SqlCommand command = new SqlCommand("sel_Customer")
                {
                    Connection = connection,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = { { "@CustomerId", SqlDbType.Int } }
                };
                // The parameter is declared in the initializer with its type only, so its value
                // has to be set before the command runs.
                command.Parameters["@CustomerId"].Value = customerId;
                connection.Open();
                SqlDataReader reader = command.ExecuteReader();
                if (reader != null)
                {
                    // Only the first row is read, and any further rows are ignored.
                    if (reader.Read())
                    {
                        customer.CustomerId = customerId;
                        // Convert.ToString turns a DBNull column into an empty string, so NULL
                        // text columns come back as "" rather than null.
                        customer.FirstName = Convert.ToString(reader["name"]);
                        customer.LastName = Convert.ToString(reader["lastName"]);
                        customer.CustomerCompany = Convert.ToString(reader["customerCompany"]);
                        customer.Phone = Convert.ToString(reader["phone"]);
                        customer.Email = Convert.ToString(reader["email"]);
                        customer.Password = Convert.ToString(reader["password"]);
                        customer.Address = Convert.ToString(reader["address"]);
                        customer.Address2 = Convert.ToString(reader["address2"]);
                        customer.Zip = Convert.ToString(reader["zip"]);
                        customer.City = Convert.ToString(reader["city"]);
                        customer.State = Convert.ToString(reader["stateCode"]);
                        
                        // Falls back to the full state column when no code is stored. For example,
                        // stateCode NULL and state "Ontario" gives "Ontario", while stateCode "CA"
                        // keeps "CA".
                        if (String.IsNullOrEmpty(customer.State))
                        {
                            customer.State = Convert.ToString(reader["state"]);
                        }

                        customer.CountryCode = Convert.ToString(reader["countryCode"]);
                        // Convert.ToInt32 here and Convert.ToDateTime below throw on DBNull, so a
                        // NULL customerType or CreateTimestamp makes the whole call fail.
                        customer.CustomerType = Convert.ToInt32(reader["customerType"]);
                        // Each Cim profile id column is passed to Utilities.IsDbNull with 0L as
                        // its second argument.
                        customer.CimCustomerProfileId = Utilities.IsDbNull(reader["CimCustomerProfileId"], 0L);
                        customer.CimCustomerProfile2Id = Utilities.IsDbNull(reader["CimCustomerProfile2Id"], 0L);
                        customer.CimCustomerProfile3Id = Utilities.IsDbNull(reader["CimCustomerProfile3Id"], 0L);
                        customer.CimCustomerProfile4Id = Utilities.IsDbNull(reader["CimCustomerProfile4Id"], 0L);
                        customer.CimCustomerProfile5Id = Utilities.IsDbNull(reader["CimCustomerProfile5Id"], 0L);
                        customer.CimCustomerProfileVId = Utilities.IsDbNull(reader["CimCustomerProfileVId"], 0L);

                        customer.CreateTimestamp = Convert.ToDateTime(reader["CreateTimestamp"]);
                        customer.ShippingAddress = Convert.ToString(reader["shippingaddress"]);
                        customer.ShippingCity = Convert.ToString(reader["shippingcity"]);
                        customer.ShippingStateCode = Convert.ToString(reader["shippingStateCode"]);
                        customer.ShippingZip = Convert.ToString(reader["shippingZip"]);
                        customer.ShippingCountryCode = Convert.ToString(reader["shippingCountryCode"]);

                        // Ends up as the column text, or "" when the column is NULL.
                        string shippingName = string.IsNullOrEmpty(Convert.ToString(reader["shippingname"])) ? string.Empty : Convert.ToString(reader["shippingname"]);
                        
                        // Splits at the first space only. For example, "Mary Ann Smith" gives
                        // first name "Mary" and last name "Ann Smith", and " Doe", as written by
                        // AddCustomerDetails with an empty first name, gives "" and "Doe".
                        if (!string.IsNullOrEmpty(shippingName) && shippingName.Contains(" "))
                        {
                            customer.ShippingFirstName = shippingName.Substring(0, shippingName.IndexOf(" "));
                            customer.ShippingLastName = shippingName.Substring(shippingName.IndexOf(" ") + 1);
                        }
                        else
                        {
                            // A name without a space, such as "Cher", goes entirely into the last
                            // name, and ShippingFirstName keeps whatever the new entity holds.
                            customer.ShippingLastName = shippingName;
                        }
                    }
                }

                connection.Close();
            }
            return customer;
        }

        /// <summary>
        /// Runs upd_CustomerAddress for one customer id. The affected row count from
        /// ExecuteNonQuery is discarded, so nothing reports whether a row matched.
        /// </summary>
        public static void UpdateCustomerAddress(int customerId, string address, string city, string state, string zip, string country)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand command = new SqlCommand("upd_CustomerAddress")
                {
                    Connection = connection,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Parameters = { { "@idCustomer", SqlDbType.Int } }
                };

                command.Parameters["@idCustomer"].Value = customerId;

                // For NVarChar parameters the size caps what is sent, so a 300-character address
                // is sent as its first 255 characters. A null value is not sent as SQL NULL; the
                // parameter counts as not supplied, so the procedure's default applies.
                command.Parameters.Add("@address", System.Data.SqlDbType.NVarChar, 255);
                command.Parameters["@address"].Value = address;

                command.Parameters.Add("@state", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@state"].Value = state;

                command.Parameters.Add("@city", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@city"].Value = city;

                command.Parameters.Add("@zip", System.Data.SqlDbType.NVarChar, 20);
                command.Parameters["@zip"].Value = zip;

                command.Parameters.Add("@country", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@country"].Value = country;

                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();
            }
        }

        /// <summary>
        /// Returns true only when ExecuteNonQuery reports at least one affected row. If the
        /// procedure suppresses row counts, that call returns -1 and the result stays false even
        /// though the insert ran. The new id comes from the procedure's RETURN value, not from the
        /// row count.
        /// </summary>
        public static bool AddCustomerDetails(CustomerEntity customer, out int customerId)
        {
            bool result = false;

            // Set up front because an out parameter must be assigned on every return path.
            customerId = 0;

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                command.Connection = connection;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "ins_Customer";

                command.Parameters.Add("@PWC", SqlDbType.NVarChar, 100);
                command.Parameters["@PWC"].Value = customer.PWC;

                command.Parameters.Add("@ShippingName", SqlDbType.NVarChar, 255);
                // Null parts concatenate as empty strings, so first name null and last name "Doe"
                // are sent as " Doe". SelectCustomer later splits that into "" and "Doe".
                command.Parameters["@ShippingName"].Value = customer.ShippingFirstName + " " + customer.ShippingLastName;

                command.Parameters.Add("@ShippingCountryCode", SqlDbType.NVarChar, 4);
                command.Parameters["@ShippingCountryCode"].Value = customer.ShippingCountryCode;

                command.Parameters.Add("@ShippingCity", SqlDbType.NVarChar, 255);
                command.Parameters["@ShippingCity"].Value = customer.ShippingCity;

                command.Parameters.Add("@ShippingStateCode", SqlDbType.NVarChar, 4);
                command.Parameters["@ShippingStateCode"].Value = customer.ShippingStateCode;

                command.Parameters.Add("@ShippingState", SqlDbType.NVarChar, 255);
                command.Parameters["@ShippingState"].Value = customer.ShippingState;

                command.Parameters.Add("@ShippingZip", SqlDbType.NVarChar, 10);
                command.Parameters["@ShippingZip"].Value = customer.ShippingZip;

                command.Parameters.Add("@ShppingAddress", SqlDbType.NVarChar, 255);
                command.Parameters["@ShppingAddress"].Value = customer.ShippingAddress;

                command.Parameters.Add("@ShippingCompany", SqlDbType.NVarChar, 255);
                command.Parameters["@ShippingCompany"].Value = customer.ShippingCompany;

                command.Parameters.Add("@RecvNews", SqlDbType.Int);
                command.Parameters["@RecvNews"].Value = customer.RecvNews;

                command.Parameters.Add("@Address2", SqlDbType.NVarChar, 255);
                command.Parameters["@Address2"].Value = customer.Address2;

                command.Parameters.Add("@CI2", SqlDbType.NVarChar, 255);
                command.Parameters["@CI2"].Value = customer.CI2;

                command.Parameters.Add("@CI1", SqlDbType.NVarChar, 255);
                command.Parameters["@CI1"].Value = customer.CI1;

                command.Parameters.Add("@IDRefer", SqlDbType.Int);
                command.Parameters["@IDRefer"].Value = customer.IDRefer;

                command.Parameters.Add("@CustomerType", SqlDbType.Int);
                command.Parameters["@CustomerType"].Value = customer.CustomerType;

                command.Parameters.Add("@Password", SqlDbType.NVarChar, 100);
                command.Parameters["@Password"].Value = customer.Password;

                command.Parameters.Add("@FirstName", SqlDbType.NVarChar, 50);
                command.Parameters["@FirstName"].Value = customer.FirstName;

                command.Parameters.Add("@LastName", SqlDbType.NVarChar, 50);
                command.Parameters["@LastName"].Value = customer.LastName;

                command.Parameters.Add("@CustomerCompany", SqlDbType.NVarChar, 255);
                command.Parameters["@CustomerCompany"].Value = customer.CustomerCompany;

                command.Parameters.Add("@Phone", SqlDbType.NVarChar, 50);
                command.Parameters["@Phone"].Value = customer.Phone;

                command.Parameters.Add("@Email", SqlDbType.NVarChar, 320);
                command.Parameters["@Email"].Value = customer.Email;

                command.Parameters.Add("@Address", SqlDbType.NVarChar, 255);
                command.Parameters["@Address"].Value = customer.Address;

                command.Parameters.Add("@Zip", SqlDbType.NVarChar, 20);
                command.Parameters["@Zip"].Value = customer.Zip;

                command.Parameters.Add("@State", SqlDbType.NVarChar, 50);
                command.Parameters["@State"].Value = customer.State;

                command.Parameters.Add("@StateCode", SqlDbType.NVarChar, 4);
                command.Parameters["@StateCode"].Value = customer.StateCode;

                command.Parameters.Add("@City", SqlDbType.NVarChar, 50);
                command.Parameters["@City"].Value = customer.City;

                command.Parameters.Add("@CountryCode", SqlDbType.NVarChar, 4);
                command.Parameters["@CountryCode"].Value = customer.CountryCode;

                // A ReturnValue parameter receives the integer from the procedure's RETURN
                // statement rather than being sent to it.
                command.Parameters.Add("@ReturnValue", SqlDbType.Int);
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                command.Connection.Open();

                // Only a positive affected row count counts as success.
                if (command.ExecuteNonQuery() > 0)
                {
                    result = true;
                }
                command.Connection.Close();

                // The return value is filled in once ExecuteNonQuery completes, so reading it
                // after Close still sees it.
                customerId = (int)command.Parameters["@ReturnValue"].Value;
            }

            return result;
        }
    }
}

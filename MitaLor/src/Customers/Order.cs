/*
 * Persists and reads order-related rows for a shopping cart through SQL Server, mostly by calling
 * stored procedures and in two places by running parameterized INSERT text. Every method opens its
 * own SqlConnection inside a using block, binds typed parameters, runs one command and closes, so
 * the class holds no state and no call depends on another having run. Most methods target the
 * shopping-cart connection string and timeout, while the license, computer-renewal and
 * upgrade-eligibility calls use the default ones. InsertOrder hands back an integer from the
 * procedure's return value, and the remaining order methods key their work on an orderId argument.
 * Nothing here wraps several calls in one transaction, so each call commits on its own.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using System.Collections.Generic;

using Priretia.Entities.MetaData;
using Priretia.Entities.Customers;

#endregion

namespace MitaLor.Customers
{
	/// <summary>
	/// Order Data Layer
	/// </summary>
	public static class Order
	{
        public static Int32 InsertOrder(Int32 customerId, Decimal totalAmount)
        {
            return Order.InsertOrder(customerId, totalAmount, null, String.Empty);
        }

        public static Int32 InsertOrder(Int32 customerId, Decimal totalAmount, Nullable<Int32> parentOrderId, String discountDetails)
        {
            return Order.InsertOrder(customerId, totalAmount, parentOrderId, discountDetails, null);
        }

		public static Int32 InsertOrder(Int32 customerId, Decimal totalAmount, Nullable<Int32> parentOrderId, String discountDetails, Nullable<Boolean> uiPurchase)
		{
			// Stays 0 unless the procedure's return value comes back as an Int32, so callers
			// receive 0 both when no value is returned and when the procedure itself returns 0.
			Int32 value = 0;

			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_NewOrder");
				cmd.Connection = conn;
				cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
				cmd.CommandType = CommandType.StoredProcedure;

				// A ReturnValue-direction parameter captures the integer the procedure RETURNs; it
				// is read back only after ExecuteNonQuery finishes.
				cmd.Parameters.Add("@ReturnValue", SqlDbType.Int);
				cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

				cmd.Parameters.Add("@CustomerId", SqlDbType.Int);
				cmd.Parameters["@CustomerId"].Value = customerId;

				// The Decimal total is bound to a Float parameter, so it travels to the server as
				// a double-precision value rather than as an exact decimal.
				cmd.Parameters.Add("@Total", SqlDbType.Float);
				cmd.Parameters["@Total"].Value = totalAmount;

				cmd.Parameters.Add("@ParentOrderId", SqlDbType.Int);
				// A null parent id is sent as DBNull.Value, so @ParentOrderId is always present
				// and holds SQL NULL when there is no parent order.
				cmd.Parameters["@ParentOrderId"].Value = parentOrderId.HasValue ? parentOrderId.Value : (object)DBNull.Value;

				// Null and empty discount text are treated alike: the parameter is left off the
				// command entirely instead of being sent as NULL or as an empty string.
				if (discountDetails != null && discountDetails != String.Empty)
				{
					cmd.Parameters.Add("@DiscountDetails", SqlDbType.NVarChar, 250);
					cmd.Parameters["@DiscountDetails"].Value = discountDetails;
				}

                // Optional like the discount: with no value, @UIPurchase is not added at all.
                if (uiPurchase.HasValue)
                {
                    cmd.Parameters.Add("@UIPurchase", SqlDbType.Bit);
                    cmd.Parameters["@UIPurchase"].Value = uiPurchase.Value;
                }

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// The type check guards against a DBNull or missing return value; only a genuine
				// Int32 replaces the default 0.
				if (cmd.Parameters["@ReturnValue"].Value is Int32)
					value = (Int32)cmd.Parameters["@ReturnValue"].Value;
			}

			return value;
		}

        //UUP Upgrade For UUP Renewal Orders
        /// <summary>
        /// InsertRenewalOrder
        /// </summary>
        /// <returns></returns>
        public static Int32 InsertRenewalOrder(Int32 orderId, Decimal amountPaid, String paymentDetails, Boolean processed, Int32 renewalProductId)
        {
            // Returns 0 when the procedure yields no rows; otherwise it returns the first column
            // of the first row.
            Int32 value = 0;

            String connString = SqlConfiguration.ShoppingCartConnectionString;
            // Uses the shopping-cart connection string but the default command timeout, unlike
            // most of the other shopping-cart calls.
            Int32 commandTimeout = SqlConfiguration.DefaultCommandTimeout;

			DataSet ds = new DataSet();

            using (SqlConnection conn = new SqlConnection(connString))
            {
                // The collection initializer adds @OrderId with no value; the value is assigned on
                // the following statement, before execution.
                SqlCommand cmd = new SqlCommand("ins_RenewalOrder", conn)
                {
                    CommandTimeout = commandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters = 
				    {
				        { "@OrderId", SqlDbType.Int },
                    }
                };

                cmd.Parameters["@OrderId"].Value = orderId;

                cmd.Parameters.Add("@AmountPaid", SqlDbType.Decimal);
                cmd.Parameters["@AmountPaid"].Value = amountPaid;

                // Payment details are bound as VarChar with a size of 50.
                cmd.Parameters.Add("@PaymentDetails", SqlDbType.VarChar, 50);
                cmd.Parameters["@PaymentDetails"].Value = paymentDetails;

                cmd.Parameters.Add("@Processed", SqlDbType.Bit);
                cmd.Parameters["@Processed"].Value = processed;

                cmd.Parameters.Add("@RenewalProductId", SqlDbType.Int);
                cmd.Parameters["@RenewalProductId"].Value = renewalProductId;

                // The connection is never opened explicitly; SqlDataAdapter.Fill opens a closed
                // connection for the duration of the fill and closes it again.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds, "licenses");
            }

            // The DataSet is disconnected, so its rows can still be read here after the using
            // block has disposed the connection.
            if (ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The direct cast requires the first column to arrive as an int; a DBNull or
                // another numeric type such as decimal would throw InvalidCastException.
                value = (Int32)ds.Tables[0].Rows[0][0];
            }

            return value;
        }

        //UUP Upgrade For UUP Renewal Orders
        /// <summary>
        /// UpdateOrderRenewalDate
        /// </summary>
        public static void UpdateOrderRenewalDate(Int32 orderId)
	    {
			// Only the order id is passed, so the new renewal date is worked out entirely inside
			// upd_OrderRenewalDate.
			String connString = SqlConfiguration.ShoppingCartConnectionString;
			Int32 commandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;

			using (SqlConnection conn = new SqlConnection(connString))
			{
				SqlCommand cmd = new SqlCommand("upd_OrderRenewalDate", conn)
				{
					CommandTimeout = commandTimeout,
					CommandType = CommandType.StoredProcedure,
					Parameters = 
					{
						{ "@OrderId", SqlDbType.Int },
					}
				};

				cmd.Parameters["@OrderId"].Value = orderId;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
	    }

        /// <summary>
        /// UpdateOrderStatus
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="status"></param>
        public static void UpdateOrderStatus(Int32 orderId, Int32 status)
        {
            // Passes an empty authorization code, which the three-argument overload drops, so only
            // the order id and status are sent.
            UpdateOrderStatus(orderId, status, String.Empty);
        }

        /// <summary>
        /// UpdateOrderStatus
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="status"></param>
        /// <param name="authorizationCode"></param>
        public static void UpdateOrderStatus(Int32 orderId, Int32 status, String authorizationCode)
        {
            // Sets a status only; the status integer is passed through unchecked, so any value the
            // procedure accepts is stored.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand("upd_OrderStatus");
                cmd.Connection = conn;
                cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@ReturnValue", SqlDbType.Int);
                cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                cmd.Parameters.Add("@OrderId", SqlDbType.Int);
                cmd.Parameters["@OrderId"].Value = orderId;

                cmd.Parameters.Add("@OrderStatus", SqlDbType.Int);
                cmd.Parameters["@OrderStatus"].Value = status;

                // IsNullOrEmpty covers both null and "", and in either case the parameter is
                // omitted rather than sent as NULL.
                if (!String.IsNullOrEmpty(authorizationCode))
                {
                    cmd.Parameters.Add("@AuthorizationCode", SqlDbType.NVarChar, 255);
                    cmd.Parameters["@AuthorizationCode"].Value = authorizationCode;
                }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// UpdateOrderStatus
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="status"></param>
        /// <param name="authorizationCode"></param>
        /// <param name="transactionId"></param>
        public static void UpdateOrderStatus(Int32 orderId, Int32 status, String authorizationCode, String transactionId)
        {
           // Same command as the three-argument overload, plus an optional transaction id that is
           // sent only when it is non-empty.
           using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
           {
               SqlCommand cmd = new SqlCommand("upd_OrderStatus");
               cmd.Connection = conn;
               cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
               cmd.CommandType = CommandType.StoredProcedure;

               cmd.Parameters.Add("@ReturnValue", SqlDbType.Int);
               cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

               cmd.Parameters.Add("@OrderId", SqlDbType.Int);
               cmd.Parameters["@OrderId"].Value = orderId;

               cmd.Parameters.Add("@OrderStatus", SqlDbType.Int);
               cmd.Parameters["@OrderStatus"].Value = status;

               if (!String.IsNullOrEmpty(authorizationCode))
               {
                   cmd.Parameters.Add("@AuthorizationCode", SqlDbType.NVarChar, 255);
                   cmd.Parameters["@AuthorizationCode"].Value = authorizationCode;
               }

               // Each of the two optional codes is checked on its own, so a call can send a
               // transaction id without an authorization code, or the reverse.
               if (!String.IsNullOrEmpty(transactionId))
               {
                   cmd.Parameters.Add("@TransactionId", SqlDbType.NVarChar, 255);
                   cmd.Parameters["@TransactionId"].Value = transactionId;
               }

               conn.Open();
               cmd.ExecuteNonQuery();
               conn.Close();
           }
        }

		/// <summary>
		/// Overwrites the stored total; like InsertOrder, the Decimal is bound as Float.
		/// </summary>
		public static void UpdateOrderTotal(Int32 orderId, Decimal total)
		{
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cmd = new SqlCommand("upd_OrderTotal")
				{
					Connection = conn,
					CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
					CommandType = CommandType.StoredProcedure,
					Parameters = 
					{
						{ "@OrderId", SqlDbType.Int },
					}
				};

				cmd.Parameters["@OrderId"].Value = orderId;

				// The Float parameter means the value is carried as a double, so exact cent
				// amounts are not guaranteed to survive unchanged.
				cmd.Parameters.Add("@Total", SqlDbType.Float);
				cmd.Parameters["@Total"].Value = total;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}
		
		/// <summary>
        /// InsertOrderPayPalSubscription
        /// </summary>
        public static void InsertOrderPayPalSubscription(Int32 orderId, String subscriptionId)
		{
			// Runs inline SQL rather than a procedure; no CommandTimeout is set, so SqlCommand's
			// default of 30 seconds applies.
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = conn;
				// The values are bound through @orderId and @subscriptionId instead of being
				// spliced into the text; String.Format gets no format items here and returns the
				// string unchanged.
				cmd.CommandText = String.Format("INSERT INTO orders_paypalsubscription (idOrder, idSubscription) VALUES (@orderId, @subscriptionId);");
				cmd.CommandType = CommandType.Text;

				cmd.Parameters.Add("@orderId", SqlDbType.Int);
				cmd.Parameters["@orderId"].Value = orderId;

				// Subscription ids are bound as VarChar with a size of 50.
				cmd.Parameters.Add("@subscriptionId", SqlDbType.VarChar, 50);
				cmd.Parameters["@subscriptionId"].Value = subscriptionId;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}

        /// <summary>
        /// InsertOrderPayPalSubscriptionTransaction
        /// </summary>
        public static void InsertOrderPayPalSubscriptionTransaction(Int32 orderId, String subscriptionId, String transactionId)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                // CreateTimestamp comes from GETUTCDATE on the server, so the stored time follows
                // the database clock in UTC, not the caller's clock.
                cmd.CommandText = String.Format("INSERT INTO orders_paypalsubscriptiontransaction (idOrder, idSubscription, idTransaction, CreateTimestamp) VALUES (@orderId, @subscriptionId, @transactionId, GETUTCDATE());");
                cmd.CommandType = CommandType.Text;

                cmd.Parameters.Add("@orderId", SqlDbType.Int);
                cmd.Parameters["@orderId"].Value = orderId;

                cmd.Parameters.Add("@subscriptionId", SqlDbType.VarChar, 50);
                cmd.Parameters["@subscriptionId"].Value = subscriptionId;

                cmd.Parameters.Add("@transactionId", SqlDbType.VarChar, 50);
                cmd.Parameters["@transactionId"].Value = transactionId;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// InsertOrderIpTracking
        /// </summary>
        public static void InsertOrderIpTracking(Int32 orderId, String ipAddress)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand("ins_OrderIpTracking")
                {
                    Connection = conn,
                    CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { { "@OrderId", SqlDbType.Int } }
                };
                cmd.Parameters["@OrderId"].Value = orderId;

                cmd.Parameters.Add("@IpAddress", SqlDbType.VarChar, 15);
                cmd.Parameters["@IpAddress"].Value = ipAddress;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// InsertProduct
        /// </summary>
        public static void InsertProduct(Int32 orderId, Int32 productId, Int32 quantity, Int32 optionA, Int32 optionB,
            Decimal unitPrice, Decimal unitCost, Int32 configSessionId, String xfDetails, Decimal qDiscounts,
			Decimal itemDiscounts, Nullable<Int32> renewalMonth, Nullable<DateTime> nextRenewalDate)
        {
            // Forwards with a null incrementProductQuantity, which still adds the
            // @IncrementProductQuantity parameter to the command.
            Order.InsertProduct(orderId, productId, quantity, optionA, optionB, unitPrice, unitCost, configSessionId,
				xfDetails, qDiscounts, itemDiscounts, renewalMonth, nextRenewalDate, null);
        }

		/// <summary>
		/// Adds one order line. Unlike InsertOrder, every parameter, including all three nullable
		/// ones, is always added to the command.
		/// </summary>
		public static void InsertProduct(Int32 orderId, Int32 productId, Int32 quantity, Int32 optionA, Int32 optionB,
			Decimal unitPrice, Decimal unitCost, Int32 configSessionId, String xfDetails, Decimal qDiscounts,
			Decimal itemDiscounts, Nullable<Int32> renewalMonth, Nullable<DateTime> nextRenewalDate, Nullable<Boolean> incrementProductQuantity)
		{
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_Product")
				{
					Connection = conn,
					CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
					CommandType = CommandType.StoredProcedure,
					Parameters = { { "@idOrder", SqlDbType.Int } }
				};
				cmd.Parameters["@idOrder"].Value = orderId;

				cmd.Parameters.Add("@idProduct", SqlDbType.Int);
				cmd.Parameters["@idProduct"].Value = productId;

				cmd.Parameters.Add("@quantity", SqlDbType.Int);
				cmd.Parameters["@quantity"].Value = quantity;

				cmd.Parameters.Add("@idOptionA", SqlDbType.Int);
				cmd.Parameters["@idOptionA"].Value = optionA;

				cmd.Parameters.Add("@idOptionB", SqlDbType.Int);
				cmd.Parameters["@idOptionB"].Value = optionB;

				// Unit price, unit cost and both discount amounts are Decimal arguments bound as
				// Float parameters.
				cmd.Parameters.Add("@unitPrice", SqlDbType.Float);
				cmd.Parameters["@unitPrice"].Value = unitPrice;

				cmd.Parameters.Add("@unitCost", SqlDbType.Float);
				cmd.Parameters["@unitCost"].Value = unitCost;

				cmd.Parameters.Add("@idconfigSession", SqlDbType.Int);
				cmd.Parameters["@idconfigSession"].Value = configSessionId;

				// The detail text is bound as NText, so it has no size limit on the client side.
				cmd.Parameters.Add("@xfdetails", SqlDbType.NText);
				cmd.Parameters["@xfdetails"].Value = xfDetails;

				cmd.Parameters.Add("@QDiscounts", SqlDbType.Float);
				cmd.Parameters["@QDiscounts"].Value = qDiscounts;

				cmd.Parameters.Add("@ItemsDiscounts", SqlDbType.Float);
				cmd.Parameters["@ItemsDiscounts"].Value = itemDiscounts;

				cmd.Parameters.Add("@RenewalMonth", SqlDbType.Int);
				// The nullable renewal month, next renewal date and increment flag all pass
				// through Utilities.IsNull before being bound.
				cmd.Parameters["@RenewalMonth"].Value = Utilities.IsNull(renewalMonth);

				cmd.Parameters.Add("@NextRenewalDate", SqlDbType.DateTime);
				cmd.Parameters["@NextRenewalDate"].Value = Utilities.IsNull(nextRenewalDate);

				cmd.Parameters.Add("@IncrementProductQuantity", SqlDbType.Bit);
				cmd.Parameters["@IncrementProductQuantity"].Value = Utilities.IsNull(incrementProductQuantity);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}

        /// <summary>
        /// Never returns null: when no row matches, the caller gets a Product with default field
        /// values, and only ProductId stays unset.
        /// </summary>
        public static Priretia.Entities.Product SelectProduct(Int32 productId)
        {
            Priretia.Entities.Product result = new Priretia.Entities.Product();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_ProductInfo", conn)
                {
                    CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { { "@idProduct", SqlDbType.Int } }
                };
                cmd.Parameters["@idProduct"].Value = productId;

                conn.Open();
                // Only the first row is read; any further rows the procedure returns are ignored.
                SqlDataReader rd = cmd.ExecuteReader();

                if (rd != null && rd.Read())
                {
                    // ProductId is copied from the argument, not read from the result row.
                    result.ProductId = productId;
                    // Convert.ToString turns a DBNull column into an empty string, but
                    // Convert.ToDecimal on a DBNull price throws InvalidCastException.
                    result.Sku = Convert.ToString(rd["sku"]);
                    result.ProductName = Convert.ToString(rd["description"]);
                    result.UnitPrice = Convert.ToDecimal(rd["price"]);
                    result.ListPrice = Convert.ToDecimal(rd["listPrice"]);
                }

                conn.Close();
            }

            return result;
        }

        //UUP Upgrade For Renewal Orders
		/// <summary>
		/// InsertComputerAutoRenewal
		/// </summary>
		public static void InsertComputerAutoRenewal(Int32 orderId, Int32 licenseId, Int32 productId)
		{
			// Uses the default connection string and timeout rather than the shopping-cart ones.
			// There is no explicit Close; disposing the connection at the end of the using block
			// releases it.
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_OrderLicenseComputer", conn)
				{
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					CommandType = CommandType.StoredProcedure,
					Parameters = { { "@OrderId", SqlDbType.Int } }
				};
				cmd.Parameters["@OrderId"].Value = orderId;

				cmd.Parameters.Add("@LicenseId", SqlDbType.Int);
				cmd.Parameters["@LicenseId"].Value = licenseId;

				cmd.Parameters.Add("@ProductId", SqlDbType.Int);
				cmd.Parameters["@ProductId"].Value = productId;

				conn.Open();
				cmd.ExecuteNonQuery();
			}
		}
        
        /// <summary>
        /// InsertComputerRenewal
        /// </summary>
		public static void InsertComputerRenewal(Int32 orderId, String computerProductXml)
		{
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand("ins_OrderComputer", conn)
				{
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					CommandType = CommandType.StoredProcedure,
                    Parameters = { { "@OrderId", SqlDbType.Int } }
				};
				cmd.Parameters["@OrderId"].Value = orderId;

				cmd.Parameters.Add("@ComputerProduct", SqlDbType.Xml);
				// The string is bound to an Xml parameter, so SQL Server must be able to parse it
				// as well-formed XML or the call fails.
				cmd.Parameters["@ComputerProduct"].Value = computerProductXml;

				conn.Open();
				cmd.ExecuteNonQuery();
			}
		}

        /// <summary>
        /// SelectOrderProducts
        /// </summary>
        public static List<Priretia.Entities.PurchasedProduct> SelectOrderProducts(Int32 orderId)
        {
            // The list starts empty and is returned as it stands when no rows match, so callers
            // get an empty list, never null.
            List<Priretia.Entities.PurchasedProduct> value = new List<Priretia.Entities.PurchasedProduct>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand cmd = new SqlCommand("sel_OrderProductsQuantities", conn)
                {
                    CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { { "@OrderID", SqlDbType.Int } }
                };
                cmd.Parameters["@OrderID"].Value = orderId;

                conn.Open();
                SqlDataReader rd = cmd.ExecuteReader();
                
                if (rd != null)
                {
                    // Each row becomes one PurchasedProduct, kept in the order the procedure
                    // returns the rows; a DBNull in quantity or price makes Convert throw.
                    while (rd.Read())
                    {
                        Priretia.Entities.PurchasedProduct product = new 
                            Priretia.Entities.PurchasedProduct();

                        product.ProductId = Convert.ToInt32(rd["idProduct"]);
                        product.ProductName = Convert.ToString(rd["description"]);
                        product.Quantity = Convert.ToInt32(rd["quantity"]);
                        product.UnitPrice = Convert.ToDecimal(rd["price"]);
                        product.ListPrice = Convert.ToDecimal(rd["listPrice"]);

                        value.Add(product);
                    }
                }

                conn.Close();
            }

            return value;
        }

		/// <summary>
		/// SelectDiscount
		/// </summary>
		public static Discount SelectDiscount(String discountCode)
		{
			// A blank Discount is returned when the code is not found, so callers can only detect
			// "no match" from its fields being left at their defaults.
			Discount discount = new Discount();
			DataSet ds = null;
			
			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cmd = new SqlCommand();
				SqlParameter[] prm = new SqlParameter[2];


				// A return-value parameter is added, but the method reads its result from the
				// DataSet instead.
				prm[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
				prm[0].Direction = ParameterDirection.ReturnValue;
				prm[1] = new SqlParameter("@DiscountCode", SqlDbType.NVarChar, 50);
				prm[1].Value = discountCode;
				cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_DiscountCode";
				cmd.Parameters.AddRange(prm);

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					ds = new DataSet();
					adapter.Fill(ds);
				}
			}

			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				// The id is converted to text and parsed back; a DBNull id turns into "" and makes
				// Convert.ToInt32 throw FormatException.
				discount.Id = Convert.ToInt32(ds.Tables[0].Rows[0]["iddiscount"].ToString());
				discount.Code = ds.Tables[0].Rows[0]["discountcode"].ToString();
				discount.Description = ds.Tables[0].Rows[0]["DiscountDesc"].ToString();
				// These direct Boolean casts require the bit columns to be non-null; a DBNull
				// raises InvalidCastException.
				discount.OneTime = (Boolean)ds.Tables[0].Rows[0]["onetime"];
				if (ds.Tables[0].Rows[0]["expDate"] != DBNull.Value)
				{
					// The date goes through ToString and DateTime.Parse, so the round trip relies
					// on the current culture formatting and parsing it the same way.
					discount.ExpirationDate = DateTime.Parse(ds.Tables[0].Rows[0]["expDate"].ToString());
				}
				else
				{
					// A NULL expiry date in the database maps to a null ExpirationDate, meaning
					// the discount has no expiry.
					discount.ExpirationDate = null;
				}
				discount.PriceToDiscount = Convert.ToDecimal(ds.Tables[0].Rows[0]["priceToDiscount"]);
				discount.PercentageToDiscount = Convert.ToDecimal(ds.Tables[0].Rows[0]["percentageToDiscount"]);
				// CanBeCombined is filled from the pcSeparate column exactly as it is stored, with
				// no inversion.
				discount.CanBeCombined = (Boolean)ds.Tables[0].Rows[0]["pcSeparate"];
			}

			return discount;
		}

        /// <summary>
        /// RemoveOrderLicenses
        /// </summary>
        public static void RemoveOrderLicenses(Int32 orderId)
        {
            // Uses the default connection string and the util_RemoveOrderLicenses procedure; the
            // outcome is left to that procedure and nothing is returned to the caller.
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand("util_RemoveOrderLicenses")
                {
                    Connection = conn,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandType = CommandType.StoredProcedure,
                    Parameters = { { "@ReturnValue", SqlDbType.Int } }
                };
                cmd.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                cmd.Parameters.Add("@OrderId", SqlDbType.Int);
                cmd.Parameters["@OrderId"].Value = orderId;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

		/// <summary>
        /// CheckIfAndroidFreeTrialOrdersExisted
        /// </summary>
		public static Boolean CheckIfAndroidFreeTrialOrdersExisted(Int32 customerId)
		{
            // Stays false when the procedure returns no table or an empty one.
            Boolean value = false;
			DataSet ds = null;

			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cmd = new SqlCommand()
				{
					Connection = conn,
					Parameters = { { "@CustomerId", SqlDbType.Int } }
				};

				cmd.Parameters["@CustomerId"].Value = customerId;
				cmd.CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_AndroidFreeTrialOrders";

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					ds = new DataSet();
					// If Fill throws, the exception propagates, so the checks below never run with
					// ds still null.
					adapter.Fill(ds);
				}
			}

			// Only whether at least one row exists matters; the row contents are never read, so
			// one matching row and a hundred give the same true.
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
                value = true;
			}

            return value;
		}

		/// <summary>
        /// CheckIfUUPUpgradeEligible
        /// </summary>
		public static Boolean CheckIfUUPUpgradeEligible(Int32 accountId)
		{
            // Starts as true, so a customer with no eligibility row is reported as eligible.
            Boolean value = true;
			DataSet ds = null;

			using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cmd = new SqlCommand()
				{
					Connection = conn,
					Parameters = { { "@AccountId", SqlDbType.Int } }
				};
				cmd.Parameters["@AccountId"].Value = accountId;

				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_UUPUpgradeEligibility";

				using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
				{
					ds = new DataSet();
					adapter.Fill(ds);
				}
			}

			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
                // When a row exists, its Eligible value decides the result; a DBNull there throws
                // on the cast instead of falling back to true.
                value = (Boolean)ds.Tables[0].Rows[0]["Eligible"];
			}

            return value;
		}
		#region functions

		/// <summary>
		/// Insert a new message on the db, so we can track requests made through contact form
		/// </summary>
		/// <param name="department"></param>
		/// <param name="subdata"></param>
		/// <param name="name"></param>
		/// <param name="email"></param>
		/// <param name="emailbody"></param>
		public static void InsertNewContactMessage(String department,String subdata, String name, String email, String emailbody   )
		{

			using (SqlConnection conn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				// The initializer adds @department as VarChar with a size of 200; the remaining
				// fields are appended afterwards with their own sizes.
				SqlCommand cmd = new SqlCommand("ins_ContactNewMessage")
				{
					Connection = conn,
					CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
					CommandType = CommandType.StoredProcedure,
					Parameters = { { "@department", SqlDbType.VarChar, 200 } }
				};
				cmd.Parameters["@department"].Value = department;
				cmd.Parameters.Add("@name", SqlDbType.VarChar, 200);
				cmd.Parameters["@name"].Value = name;
				cmd.Parameters.Add("@email", SqlDbType.VarChar, 200);
				cmd.Parameters["@email"].Value = email;
				// The message body is bound as @message with a size of 2048, while the subdata
				// field is bound as @subData with a size of 100.
				cmd.Parameters.Add("@message", SqlDbType.VarChar, 2048);
				cmd.Parameters["@message"].Value = emailbody;
				cmd.Parameters.Add("@subData", SqlDbType.VarChar, 100);
				cmd.Parameters["@subData"].Value = subdata;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}
		#endregion

	}
}

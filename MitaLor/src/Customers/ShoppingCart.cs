/*
 * Fetches the promotional banner HTML for an account type from the shopping-cart database through
 * one stored procedure. When no row comes back, it returns an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Priretia.Entities.Customers;
using Priretia.Entities.Core;
using Priretia.Entities.MetaData;

namespace MitaLor.Customers
{
	public static class ShoppingCart
	{
		public static string GetPromotionalBanner(AccountType accountType)
		{
			string promotionalBanner = string.Empty;

			using (SqlConnection cn = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
			{
				SqlCommand cm = new SqlCommand("sel_PromotionalBanner")
				{
					Connection = cn,
					CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
					CommandType = CommandType.StoredProcedure,
					Parameters = 
					{ 
						{ "@AccountType", SqlDbType.Int } // Parameters[0]
					}
				};
				cm.Parameters["@AccountType"].Value = (int)accountType;
				
				cn.Open();
				SqlDataReader rdr = cm.ExecuteReader();
                // Only the first row's Html is used. Convert.ToString turns a DBNull value into an
                // empty string.
                if (rdr != null && rdr.Read())
				{
                    promotionalBanner = Convert.ToString(rdr["Html"]);
				}
				cn.Close();
			}

			return promotionalBanner;
		}
	}
}

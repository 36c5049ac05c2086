/*
 * Reads and writes renewal records through stored procedures on the default connection.
 * SelectScheduledRenewals turns a flat row set into one ScheduledRenewal per run of rows that
 * share an email, and marks each of that account's demographic properties "on". The insert methods
 * each fill typed parameters and run one procedure. No state is shared between calls: each call
 * ends in one connection opened inside a using block, so the connection is disposed even when
 * execution throws. Optional inputs become SQL NULL or are left out of the command, depending on
 * the method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities;
using Priretia.Entities.Core;
using Priretia.Entities.Net.Mail;
using Priretia.Entities.Customers;
using Priretia.Entities.Customers.Payment;
using Priretia.Entities.MetaData;

namespace MitaLor.Customers
{
	public static class Renewal
	{
		/// <summary>
		/// firstNameDemographicId is the id under which each group's first FirstName is stored.
		/// additionalDemographics supplies properties added to every renewal before the row's
		/// subscriptions are marked.
		/// </summary>
		public static List<ScheduledRenewal> SelectScheduledRenewals(int firstNameDemographicId, CodedPropertyCollection additionalDemographics)
		{
			List<ScheduledRenewal> rList = new List<ScheduledRenewal>();
			using (SqlConnection cn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cm = new SqlCommand();
				cm.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cm.Connection = cn;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "[Admin].[sel_ScheduledRenewals]";
				cn.Open();
				SqlDataReader rdr = cm.ExecuteReader();
				// email holds the address of the group being built. Only consecutive rows are
				// merged, so an address that reappears after a different one produces a second
				// ScheduledRenewal.
				string email = string.Empty;
				ScheduledRenewal scheduledRenewal = null;
				if (rdr != null)
				{
					while (rdr.Read())
					{
						// The comparison ignores case. For rows (a@x, 5), (A@X, 7), (b@y, 5),
						// groups start at rows one and three, giving two renewals: a@x with 5 and
						// 7 on, and b@y with 5 on.
						if (!email.Equals(Convert.ToString(rdr["Email"]), StringComparison.InvariantCultureIgnoreCase))
						{
							// The finished group is stored only when the next one starts; the last
							// group is added after the loop.
							if (scheduledRenewal != null)
							{
								rList.Add(scheduledRenewal);
							}
							scheduledRenewal = new ScheduledRenewal();
							scheduledRenewal.Email = Convert.ToString(rdr["Email"]);
							email = scheduledRenewal.Email;
							scheduledRenewal.AccountId = Convert.ToInt32(rdr["AccountId"]);

							// Add first name
							scheduledRenewal.Properties.Add(new CodedProperty(firstNameDemographicId, Convert.ToString(rdr["FirstName"])));
							
							// Add "Additional Demographics"
							foreach (CodedProperty property in additionalDemographics.Items)
							{
								// Each renewal gets its own new CodedProperty objects, so setting
								// Value to "on" below changes only this renewal's list.
								scheduledRenewal.Properties.Add(new CodedProperty(property));
							}
						}
						bool addOriginalDemographic = false;
						bool addRelatedDemographic = false;
						int subscribeDemographicId = Convert.ToInt32(rdr["DemographicId"]);
						// int.MaxValue means no related demographic. It is replaced only when
						// ProductId is not null and RelatedDemoGraphicId holds an Int32, and the
						// bound check before the second add keeps this value out of the list.
						int relatedSubscribeDemographicId = int.MaxValue;
						if (rdr["ProductId"] != DBNull.Value && rdr["RelatedDemoGraphicId"] is Int32)
						{
							relatedSubscribeDemographicId = Convert.ToInt32(rdr["RelatedDemoGraphicId"]);
						}

						// The loop stops at the first property whose id equals either id, so at
						// most one flag is set per row. Any id whose flag stays false is appended
						// as a new "on" property.
						for (int i = 0; i < scheduledRenewal.Properties.Count; i++)
						{
							if (scheduledRenewal.Properties.Items[i].DemographicId == subscribeDemographicId)
							{
								scheduledRenewal.Properties.Items[i].Value = "on";
								addOriginalDemographic = true;
								break;
							}
							else if (scheduledRenewal.Properties.Items[i].DemographicId == relatedSubscribeDemographicId)
							{
								scheduledRenewal.Properties.Items[i].Value = "on";
								addRelatedDemographic = true;
								break;
							}
						}
						if (!addOriginalDemographic)
						{
							scheduledRenewal.Properties.Add(new CodedProperty(subscribeDemographicId, "on"));
						}
						if (!addRelatedDemographic && relatedSubscribeDemographicId < int.MaxValue)
						{
							scheduledRenewal.Properties.Add(new CodedProperty(relatedSubscribeDemographicId, "on"));
						}
					}
					// Flushes the last group; with no rows, the list comes back empty.
					if (scheduledRenewal != null)
					{
						rList.Add(scheduledRenewal);
					}
				}
				cn.Close();
			}
			return rList;
		}

		/// <summary>
		/// Records only a click result; every other column is passed as null.
		/// </summary>
		public static void InsertRenewalEmailResult(Guid emailGuid, bool isClicked)
		{
			InsertRenewalEmailResult(emailGuid, null, null, null, isClicked, null);
		}

		public static void InsertRenewalEmailResult(Guid emailGuid, int? accountId, string emailAddress, bool? isSent, bool? isClicked, string sendErrorMessage)
		{
			using (SqlConnection cn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cm = new SqlCommand() {
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					Connection = cn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "[Internal].[ins_RenewalEmailResult]",
					Parameters = { 
						{ "@EmailGuid", SqlDbType.UniqueIdentifier } // Parameters[0]
					}
				};
				cm.Parameters["@EmailGuid"].Value = emailGuid;

				cm.Parameters.Add("@AccountId", SqlDbType.Int);
				// The cast to object gives both branches of the conditional a common type, so an
				// int or DBNull.Value can be assigned; DBNull.Value is what sends SQL NULL.
				cm.Parameters["@AccountId"].Value = accountId.HasValue ? accountId.Value : (object)DBNull.Value;

				cm.Parameters.Add("@EmailAddress", SqlDbType.NVarChar, 640);
				cm.Parameters["@EmailAddress"].Value = emailAddress;

				cm.Parameters.Add("@IsSent", SqlDbType.Bit);
				cm.Parameters["@IsSent"].Value = isSent.HasValue ? isSent.Value : (object)DBNull.Value;

				cm.Parameters.Add("@IsClicked", SqlDbType.Bit);
				cm.Parameters["@IsClicked"].Value = isClicked.HasValue ? isClicked.Value : (object)DBNull.Value;

				// A size of -1 declares nvarchar(max).
				cm.Parameters.Add("@SendErrorMessage", SqlDbType.NVarChar, -1);
				cm.Parameters["@SendErrorMessage"].Value = sendErrorMessage;

				cn.Open();
				cm.ExecuteNonQuery();
				cn.Close();
			}
		}

		public static void InsertAutoRenewalEmailResult(string email, AutoRenewalEmailType type, int accountId, int orderId, int? newOrderId, int? daysBefore, string errorMessage)
		{
			using (SqlConnection cn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cm = new SqlCommand() {
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					Connection = cn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "[Internal].[ins_AutoRenewalEmailResult]",
					Parameters = { 
						{ "@Email", SqlDbType.NVarChar, 320 }	// Parameters[0]
					}
				};
				cm.Parameters["@Email"].Value = email;

				cm.Parameters.Add("@AutoRenewalEmailType", SqlDbType.Int);
				// The enum is sent as its underlying integer value.
				cm.Parameters["@AutoRenewalEmailType"].Value = (int)type;
				
				cm.Parameters.Add("@AccountId", SqlDbType.Int);
				cm.Parameters["@AccountId"].Value = accountId;

				cm.Parameters.Add("@OrderId", SqlDbType.Int);
				cm.Parameters["@OrderId"].Value = orderId;

				cm.Parameters.Add("@NewOrderId", SqlDbType.Int);
				cm.Parameters["@NewOrderId"].Value = newOrderId.HasValue ? newOrderId.Value : (object)DBNull.Value;

				cm.Parameters.Add("@DaysBefore", SqlDbType.Int);
				cm.Parameters["@DaysBefore"].Value = daysBefore.HasValue ? daysBefore.Value : (object)DBNull.Value;
				
				cm.Parameters.Add("@ErrorMessage", SqlDbType.NVarChar, -1);
				// Only an exact empty string is turned into DBNull.Value; a null errorMessage is
				// assigned as it is.
				cm.Parameters["@ErrorMessage"].Value = (errorMessage != string.Empty) ? errorMessage : (object)DBNull.Value;

				cn.Open();
				cm.ExecuteNonQuery();
				cn.Close();
			}
		}

		public static void InsertLicenseAutoRenewalHistory(string licensesXml, Processor processor)
		{
			using (SqlConnection cn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cm = new SqlCommand() {
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					Connection = cn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "[Admin].[ins_LicenseAutoRenewalHistory]",
					Parameters = { 
						{ "@Licenses", SqlDbType.Xml } // Parameters[0]
					}
				};
				cm.Parameters["@Licenses"].Value = licensesXml;

				cm.Parameters.Add("@ProcessorId", SqlDbType.Int);
				// The Processor enum is stored as its integer value.
				cm.Parameters["@ProcessorId"].Value = (int)processor;

				cn.Open();
				cm.ExecuteNonQuery();
				cn.Close();
			}
		}

		/// <summary>
		/// Calls the same procedure as the overload above, but with the decision fields instead of
		/// a processor. Each optional parameter is added only when it carries a value; otherwise it
		/// is not sent at all.
		/// </summary>
		public static void InsertLicenseAutoRenewalHistory(string licensesXml, int cancellationReasonId, string cancellationFeedback, bool? accountManagerContact)
		{
			using (SqlConnection cn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cm = new SqlCommand();
				cm.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cm.Connection = cn;
				cm.CommandType = CommandType.StoredProcedure;
				cm.CommandText = "[Admin].[ins_LicenseAutoRenewalHistory]";
				cm.Parameters.Add("@Licenses", SqlDbType.Xml);
				cm.Parameters["@Licenses"].Value = licensesXml;

				// Zero means no reason was given, so the parameter is left off.
				if (cancellationReasonId != 0)	// Either update or cancel
				{
					cm.Parameters.Add("@AutoRenewalDecisionReasonId", SqlDbType.Int);
					cm.Parameters["@AutoRenewalDecisionReasonId"].Value = cancellationReasonId;
				}

				// Both null and empty feedback leave the parameter out.
				if (!string.IsNullOrEmpty(cancellationFeedback))
				{
					cm.Parameters.Add("@AutoRenewalDecisionFeedback", SqlDbType.NVarChar, 4000);
					cm.Parameters["@AutoRenewalDecisionFeedback"].Value = cancellationFeedback;
				}

				if (accountManagerContact.HasValue)
				{
					cm.Parameters.Add("@AccountManagerContact", SqlDbType.Bit);
					cm.Parameters["@AccountManagerContact"].Value = accountManagerContact.Value;
				}

				cn.Open();
				cm.ExecuteNonQuery();
				cn.Close();
			}
		}

		/// <summary>
		/// Every argument is required and is sent unchanged. The timestamp is bound as SQL
		/// DateTime.
		/// </summary>
		public static void InsertPaypalSubscriptionTransactionHistory(int originalPaypalOrderId, string transactionId, string subscriptionId, DateTime transactionTimestamp, int orderId, int newOrderId)
		{
			using (SqlConnection cn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
			{
				SqlCommand cm = new SqlCommand() {
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					Connection = cn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "[Admin].[ins_PaypalSubscriptionTransactionHistory]",
					Parameters = { 
						{ "@OriginalPaypalOrderId", SqlDbType.Int } // Parameters[0]
					}
				};
				cm.Parameters["@OriginalPaypalOrderId"].Value = originalPaypalOrderId;

				cm.Parameters.Add("@TransactionId", SqlDbType.VarChar, 50);
				cm.Parameters["@TransactionId"].Value = transactionId;

				cm.Parameters.Add("@SubscriptionId", SqlDbType.VarChar, 50);
				cm.Parameters["@SubscriptionId"].Value = subscriptionId;

				cm.Parameters.Add("@TransactionTimestamp", SqlDbType.DateTime);
				cm.Parameters["@TransactionTimestamp"].Value = transactionTimestamp;

				cm.Parameters.Add("@OrderId", SqlDbType.Int);
				cm.Parameters["@OrderId"].Value = orderId;

				cm.Parameters.Add("@NewOrderId", SqlDbType.Int);
				cm.Parameters["@NewOrderId"].Value = newOrderId;

				cn.Open();
				cm.ExecuteNonQuery();
				cn.Close();
			}
		}
	}
}

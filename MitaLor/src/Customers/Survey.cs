/*
 * Records one live-chat survey answer for an account by calling ins_LiveChatSurvey with four
 * integer values. It opens its own connection per call, keeps no state and returns nothing, so the
 * caller gets no id or row count back.
 */
using System.Data.SqlClient;
using Priretia.Entities.MetaData;

namespace MitaLor.Customers
{
    public class Survey
    {
        /// <summary>
        /// All four values are passed through unchanged as Int parameters, and any range checking
        /// is left to the procedure.
        /// </summary>
        public static void SaveLiveChatSurvey(int accountId, int assistanceNeeded, int licenseStatus, int subscriptionStatus)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.ShoppingCartConnectionString))
            {
                SqlCommand command = new SqlCommand()
                {
                    CommandTimeout = SqlConfiguration.ShoppingCartCommandTimeout,
                    Connection = connection,
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandText = "[dbo].[ins_LiveChatSurvey]",
                    Parameters = { { "@AccountId", System.Data.SqlDbType.Int } }
                };
                command.Parameters["@AccountId"].Value = accountId;
                command.Parameters.Add("@AssistanceNeeded", System.Data.SqlDbType.Int);
                command.Parameters["@AssistanceNeeded"].Value = assistanceNeeded;
                command.Parameters.Add("@LicenseStatus", System.Data.SqlDbType.Int);
                command.Parameters["@LicenseStatus"].Value = licenseStatus;
                command.Parameters.Add("@SubscriptionStatus", System.Data.SqlDbType.Int);
                command.Parameters["@SubscriptionStatus"].Value = subscriptionStatus;

                connection.Open();
                // The affected row count is discarded, and a SqlException from the procedure
                // propagates to the caller after the using block disposes the connection.
                command.ExecuteNonQuery();
                connection.Close();
            }
        }
    }
}

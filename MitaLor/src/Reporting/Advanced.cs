/*
 * Reads the conditions text stored for one notification. It calls the sel_NotificationConditions
 * stored procedure and returns the JsonSettings column as a plain string. The whole result is
 * loaded into a DataSet and the connection is released before any row is read. If no table or no
 * row comes back, an empty string is returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;

namespace MitaLor.Reporting
{
    /// <summary>
    /// Class for Data Access methods for advanced reporting.
    /// </summary>
    public static class Advanced
    {


        /// <summary>
        /// Retrieve the conditions for a specific notification guid
        /// </summary>
        public static string SelectNotificationConditions(string notificationGuid)
        {
            string jsonSettings = string.Empty;
            DataSet ds = null;
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                // new Guid(string) throws a FormatException for a malformed value and an
                // ArgumentNullException for null, both before any database call is made.
                cmd.Parameters["@NotificationGuid"].Value = new Guid(notificationGuid);
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_NotificationConditions";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    ds = new DataSet();
                    // Fill opens the closed connection itself and closes it again afterwards, so
                    // no explicit Open is needed here.
                    adapter.Fill(ds);
                }
            }
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                // Each pass overwrites jsonSettings, so with several rows the last one wins. For
                // example, with three rows the third row's JsonSettings is returned.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    jsonSettings = ds.Tables[0].Rows[i]["JsonSettings"].ToString();
                }
            }
            return jsonSettings;
        }
    }
}

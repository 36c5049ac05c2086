/*
 * Loads the summary report sections configured for a notification. It calls the
 * sel_NotificationSummaryReportSettings stored procedure and turns each row's DataView and
 * ComputerType columns into a DataViewEntity. Results are filled into a DataSet before the
 * connection is disposed and then converted row by row in the order returned. A result with no
 * rows gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.Monitors;
using Priretia.Entities.Account;
using Priretia.Entities.Reporting;
using Priretia.Entities.MetaData;

namespace MitaLor.Reporting
{
    /// <summary>
    /// Class for Data Access methods for advanced reporting.
    /// </summary>
    public static class Summary
    {

        /// <summary>
        /// Retrieve the summary report sections for a specific notification guid
        /// </summary>
        public static List<DataViewEntity> SelectNotificationReportSections(string notificationGuid)
        {
            List<DataViewEntity> recordedDataSections = new List<DataViewEntity>();
            DataSet ds = null;
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                // A malformed or null guid string throws here, before the database is called.
                cmd.Parameters["@NotificationGuid"].Value = new Guid(notificationGuid);
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_NotificationSummaryReportSettings";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // DataView is fully qualified because System.Data, also imported, has its own
                    // DataView type and the short name would be ambiguous. Enum.Parse accepts
                    // member names or numeric strings. Text that names no member throws
                    // ArgumentException and aborts the whole method, discarding sections already
                    // built.
                    DataViewEntity recordedDataSection = new DataViewEntity(
                        (Priretia.Entities.Monitors.DataView)Enum.Parse(typeof(Priretia.Entities.Monitors.DataView), ds.Tables[0].Rows[i]["DataView"].ToString()),
                        (ComputerType)Enum.Parse(typeof(ComputerType), ds.Tables[0].Rows[i]["ComputerType"].ToString()));

                    recordedDataSections.Add(recordedDataSection);
                }
            }

            return recordedDataSections;
        }
    }
}

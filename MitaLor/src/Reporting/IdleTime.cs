/*
 * Fetches idle minutes per logon for one account through the sel_IdleTime stored procedure. The
 * query is filtered by a date range, an hour window, optional group and logon lists, and seven
 * day-of-week flags. Parameters are built first, then the adapter fills a DataSet inside the
 * connection scope. Mapping into IdleTimeReportResult objects happens only after the connection is
 * disposed, so the method returns a fully materialised list and holds no open reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.Reporting;
using Priretia.Entities.MetaData;

namespace MitaLor.Reporting
{
    public static class IdleTime
    {
        public static List<IdleTimeReportResult> GetIdleTimeResults(int accountId, string groupIds, string logonIds, DateTime startDate, DateTime endDate, DateTime startHour, DateTime endHour, bool mon, bool tue, bool wed, bool thu, bool fri, bool sat, bool sun)
        {
            DataSet ds = new DataSet();
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand selectCommand = new SqlCommand("sel_IdleTime", conn);
                selectCommand.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                selectCommand.CommandType = CommandType.StoredProcedure;
                selectCommand.Parameters.Add("@AccountId", SqlDbType.Int);
                selectCommand.Parameters["@AccountId"].Value = accountId;
                // The group and logon filters are added only when they are non-empty. A null or
                // empty string therefore sends no parameter at all rather than an empty list. At
                // most 4000 characters of each list are transmitted.
                if (!string.IsNullOrEmpty(groupIds))
                {
                    selectCommand.Parameters.Add("@GroupIds", SqlDbType.VarChar, 4000);
                    selectCommand.Parameters["@GroupIds"].Value = groupIds;
                }
                if (!string.IsNullOrEmpty(logonIds))
                {
                    selectCommand.Parameters.Add("@LogonIds", SqlDbType.VarChar, 4000);
                    selectCommand.Parameters["@LogonIds"].Value = logonIds;
                }
                selectCommand.Parameters.Add("@StartTime", SqlDbType.DateTime);
                selectCommand.Parameters["@StartTime"].Value = startDate;
                selectCommand.Parameters.Add("@EndTime", SqlDbType.DateTime);
                selectCommand.Parameters["@EndTime"].Value = endDate;
                selectCommand.Parameters.Add("@StartHour", SqlDbType.DateTime);
                selectCommand.Parameters["@StartHour"].Value = startHour;
                selectCommand.Parameters.Add("@EndHour", SqlDbType.DateTime);
                selectCommand.Parameters["@EndHour"].Value = endHour;
                // Each weekday flag is sent as its own bit. For example, mon=true with every other
                // flag false sends @Mon=1 and six zeros.
                selectCommand.Parameters.Add("@Mon", SqlDbType.Bit);
                selectCommand.Parameters["@Mon"].Value = mon;
                selectCommand.Parameters.Add("@Tue", SqlDbType.Bit);
                selectCommand.Parameters["@Tue"].Value = tue;
                selectCommand.Parameters.Add("@Wed", SqlDbType.Bit);
                selectCommand.Parameters["@Wed"].Value = wed;
                selectCommand.Parameters.Add("@Thu", SqlDbType.Bit);
                selectCommand.Parameters["@Thu"].Value = thu;
                selectCommand.Parameters.Add("@Fri", SqlDbType.Bit);
                selectCommand.Parameters["@Fri"].Value = fri;
                selectCommand.Parameters.Add("@Sat", SqlDbType.Bit);
                selectCommand.Parameters["@Sat"].Value = sat;
                selectCommand.Parameters.Add("@Sun", SqlDbType.Bit);
                selectCommand.Parameters["@Sun"].Value = sun;
                SqlDataAdapter adapter = new SqlDataAdapter(selectCommand);
                // The first table is named "data", but the mapping below reads it by index as
                // Tables[0].
                adapter.Fill(ds, "data");
            }
            List<IdleTimeReportResult> results = new List<IdleTimeReportResult>();

            // A new DataSet always has a Tables collection. Only the count matters here, and it is
            // zero when the procedure returns no result set.
            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                IdleTimeReportResult result = new IdleTimeReportResult();
                for (int x = 0; x < ds.Tables[0].Rows.Count; x++)
                {
                    result = new IdleTimeReportResult();
                    result.LogonName = ds.Tables[0].Rows[x]["LogonName"].ToString();
                    // The direct cast unboxes and needs the column to arrive as a 32-bit integer.
                    // A DBNull value or a wider integer type throws InvalidCastException and
                    // aborts the whole call.
                    result.IdleMinutes = (int)ds.Tables[0].Rows[x]["IdleMinutes"];
                    results.Add(result);
                }
            }
            // When no rows are returned, this is an empty list, never null.
            return results;
        }

    }
}

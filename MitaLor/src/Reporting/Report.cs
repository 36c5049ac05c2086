/*
 * Reads and writes report records through stored procedures. InsertReport and UpdateReport both
 * call ins_upd_Report, and the report guid is the value the two calls share. InsertReport sends
 * every descriptive field, while UpdateReport sends the guid and status plus only those storage
 * and message fields that carry a value. SelectReport filters by whichever optional criteria are
 * supplied and replaces database nulls with sentinel values. DeleteReport removes a report, and
 * SelectReportType finds the report type tied to a notification. Each method opens and disposes
 * its own connection, so calls share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.Reporting;
using Priretia.Entities.MetaData;

namespace MitaLor.Reporting
{
    /// <summary>
    /// All members are static and the class keeps no fields, so it is used purely as a holder for
    /// the report data-access calls.
    /// </summary>
    public class Report
    {
        #region Methods

        /// <summary>
        /// Add a new report.
        /// </summary>
        public static void InsertReport(
            int accountId, 
            int userId, 
            Guid guid, 
            Guid notificationGuid, 
            string reportName, 
            ReportType reportType,
            ReportRenderingFormat reportFormat,
            string criteria, 
            ReportStatus reportStatus)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                // Every argument is always sent, and enums go as their integer values. The numbers
                // behind ReportType, ReportRenderingFormat and ReportStatus must therefore match
                // what the stored procedure expects.
                cmd.Parameters.Add("@AccountId",SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@UserId", SqlDbType.Int);
                cmd.Parameters["@UserId"].Value = userId;
                cmd.Parameters.Add("@Guid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@Guid"].Value = guid;
                cmd.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@NotificationGuid"].Value = notificationGuid;
                cmd.Parameters.Add("@ReportName", SqlDbType.NVarChar, 512);
                cmd.Parameters["@ReportName"].Value = reportName;
                cmd.Parameters.Add("@ReportType", SqlDbType.Int);
                cmd.Parameters["@ReportType"].Value = (int)reportType;
                cmd.Parameters.Add("@ReportFormat", SqlDbType.Int);
                cmd.Parameters["@ReportFormat"].Value = (int)reportFormat;
                // A size of -1 maps to nvarchar(max), so the criteria text has no length cap on
                // this side.
                cmd.Parameters.Add("@Criteria", SqlDbType.NVarChar, -1);
                cmd.Parameters["@Criteria"].Value = criteria;
                cmd.Parameters.Add("@ReportStatusId", SqlDbType.Int);
                cmd.Parameters["@ReportStatusId"].Value = (int)reportStatus;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "ins_upd_Report";
                // ExecuteNonQuery needs an open connection, unlike adapter Fill. No CommandTimeout
                // is set, so SqlCommand's default of 30 seconds applies here rather than
                // SqlConfiguration.DefaultCommandTimeout.
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Update an existing report.
        /// </summary>
        public static void UpdateReport(Guid guid, int storageLocationId, string filename, long dataSize, ReportStatus reportStatus, string systemMessage)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@Guid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@Guid"].Value = guid;
                // Optional fields are sent only when they carry a value: a positive
                // storageLocationId, a non-empty filename, a positive dataSize, and a non-empty
                // systemMessage. For example, UpdateReport(g, 0, "", 0, status, null) sends just
                // @Guid and @ReportStatusId. Zero or negative numbers count as absent.
                if (storageLocationId > 0)
                {
                    cmd.Parameters.Add("@StorageLocationId", SqlDbType.Int);
                    cmd.Parameters["@StorageLocationId"].Value = storageLocationId;
                }
                if (filename != null && filename != string.Empty)
                {
                    // Only the first 256 characters of the filename are transmitted.
                    cmd.Parameters.Add("@Filename", SqlDbType.NVarChar, 256);
                    cmd.Parameters["@Filename"].Value = filename;
                }
                if (dataSize > 0)
                {
                    cmd.Parameters.Add("@DataSize", SqlDbType.BigInt);
                    cmd.Parameters["@DataSize"].Value = dataSize;
                }
                cmd.Parameters.Add("@ReportStatusId", SqlDbType.Int);
                cmd.Parameters["@ReportStatusId"].Value = (int)reportStatus;
                if (systemMessage != null && systemMessage != string.Empty)
                {
                    // A size of -1 maps to nvarchar(max), so messages of any length are sent
                    // whole.
                    cmd.Parameters.Add("@SystemMessage", SqlDbType.NVarChar,-1);
                    cmd.Parameters["@SystemMessage"].Value = systemMessage;
                }

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "ins_upd_Report";
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }

        /// <summary>
        /// Retrieve a report or list of reports.
        /// </summary>
        public static List<ReportRawEntity> SelectReport(int accountId, int userId, Guid? guid, DateTime? startDate,
           DateTime? endDate, ReportType? reportType, ReportRenderingFormat? reportFormat, ReportStatus? reportStatus, string reportTypeIds)
        {
            List<ReportRawEntity> reports = new List<ReportRawEntity>();
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                // The account is always part of the filter. Every other criterion is added only
                // when supplied, so userId 0, a null or empty guid, and null dates, enums or type
                // lists each leave that filter out.
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                if (userId != 0)
                {
                    cmd.Parameters.Add("@UserId", SqlDbType.Int);
                    cmd.Parameters["@UserId"].Value = userId;
                }
                if (guid != null && guid != Guid.Empty)
                {
                    cmd.Parameters.Add("@Guid", SqlDbType.UniqueIdentifier);
                    cmd.Parameters["@Guid"].Value = guid;
                }
                if (startDate != null )
                {
                    cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    cmd.Parameters["@StartDate"].Value = startDate;
                }
                if (endDate != null)
                {
                    cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    cmd.Parameters["@EndDate"].Value = endDate;
                }
                if (reportType != null)
                {
                    cmd.Parameters.Add("@ReportType", SqlDbType.Int);
                    cmd.Parameters["@ReportType"].Value = (int)reportType.Value;
                }
                if (reportFormat != null)
                {
                    cmd.Parameters.Add("@ReportFormat", SqlDbType.Int);
                    cmd.Parameters["@ReportFormat"].Value = (int)reportFormat.Value;
                }
                if (reportStatus != null)
                {
                    cmd.Parameters.Add("@ReportStatusId", SqlDbType.Int);
                    cmd.Parameters["@ReportStatusId"].Value = (int)reportStatus.Value;
                }
                if (reportTypeIds != null && reportTypeIds != string.Empty)
                {
                    // The report type list goes as a single varchar of at most 4000 characters.
                    cmd.Parameters.Add("@ReportTypes", SqlDbType.VarChar, 4000);
                    cmd.Parameters["@ReportTypes"].Value = reportTypeIds;
                }

                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_Report";
                conn.Open();
                // The reader is consumed while the connection is still open. Rows are mapped one
                // by one into ReportRawEntity objects as they stream in.
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Database nulls become sentinels: int.MinValue for ids, long.MinValue for
                    // DataSize, DateTime.MinValue for timestamps, and null for strings. Null enums
                    // become AccountSummaryReport, Pdf and Pending, so a null type cannot be told
                    // apart from AccountSummaryReport. Name lookup falls back to a
                    // case-insensitive match, which lets "GUID" and "Filename" find the same
                    // columns as the checks. A listed column missing from the result throws
                    // IndexOutOfRangeException.
                    reports.Add(new ReportRawEntity()
                    {
                        ReportId = reader["ReportId"] == DBNull.Value ? int.MinValue : Convert.ToInt32(reader["ReportId"]),
                        AccountId = reader["AccountId"] == DBNull.Value ? int.MinValue : Convert.ToInt32(reader["AccountId"]),
                        UserId = reader["UserId"] == DBNull.Value ? int.MinValue : Convert.ToInt32(reader["UserId"]),
                        Guid = reader["Guid"] == DBNull.Value ? Guid.Empty : (Guid)reader["GUID"],
                        ReportName = reader["ReportName"] == DBNull.Value ? null : Convert.ToString(reader["ReportName"]),
                        ReportType = reader["ReportType"] == DBNull.Value ? ReportType.AccountSummaryReport : (ReportType)Convert.ToInt32(reader["ReportType"]),
                        ReportRenderingFormat = reader["ReportFormat"] == DBNull.Value ? ReportRenderingFormat.Pdf : (ReportRenderingFormat)Convert.ToInt32(reader["ReportFormat"]),
                        Criteria = reader["Criteria"] == DBNull.Value ? null : Convert.ToString(reader["Criteria"]),
                        StorageLocationId = reader["StorageLocationId"] == DBNull.Value ? int.MinValue : Convert.ToInt32(reader["StorageLocationId"]),
                        FileName = reader["FileName"] == DBNull.Value ? null : Convert.ToString(reader["Filename"]),
                        DataSize = reader["DataSize"] == DBNull.Value ? long.MinValue : Convert.ToInt64(reader["DataSize"]),
                        ReportStatus = reader["ReportStatusId"] == DBNull.Value ? ReportStatus.Pending : (ReportStatus)Convert.ToInt32(reader["ReportStatusId"]),
                        SystemMessage = reader["SystemMessage"] == DBNull.Value ? null : Convert.ToString(reader["SystemMessage"]),
                        AlterTimestamp = reader["AlterTimestamp"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["AlterTimestamp"]),
                        CreateTimestamp = reader["CreateTimestamp"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["CreateTimestamp"]),
                        UserName = reader["UserName"] == DBNull.Value ? null : Convert.ToString(reader["UserName"]),
                        StorageLocationBasePath = reader["StorageLocationBasePath"] == DBNull.Value ? null : Convert.ToString(reader["StorageLocationBasePath"]),
                         ExpireTimestamp = reader["ExpireTimestamp"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["ExpireTimestamp"])
                    });
                }
                conn.Close();
            }
            // When nothing matches, this is an empty list rather than null.
            return reports;
        }

        /// <summary>
        /// Delete an existing report.
        /// </summary>
        public static void DeleteReport(int accountId, Guid guid)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                // The delete is scoped by both account and guid. This call sets no CommandTimeout,
                // so the SqlCommand default applies.
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@Guid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@Guid"].Value = guid;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "del_Report";
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
        }


        /// <summary>
        /// Looks up the report type configured for a notification through
        /// sel_NotificationReportType. If no row comes back, or ReportTypeId is null,
        /// WebsiteEventActivity is returned.
        /// </summary>
        public static ReportType SelectReportType(Guid notificationGuid)
        {
            ReportType reportType = ReportType.WebsiteEventActivity;
            DataSet ds = null;
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@NotificationGuid"].Value = notificationGuid;
                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_NotificationReportType";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }
            // Only the first row of the first table is read; any further rows are ignored.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
            {
                if (ds.Tables[0].Rows[0]["ReportTypeId"] != DBNull.Value)
                {
                    // Enum.Parse is given the column's text, usually a number. A numeric string
                    // parses even if no member has that value, so "7" would yield (ReportType)7.
                    // Non-numeric text that names no member throws ArgumentException.
                    reportType = (ReportType)Enum.Parse(typeof(ReportType), ds.Tables[0].Rows[0]["ReportTypeId"].ToString());
                }
            }
            return reportType;
        }
        #endregion

    }
}

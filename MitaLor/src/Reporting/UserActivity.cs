using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;

namespace MitaLor.Reporting
{
    /// <summary>
    /// Static data-access class for activity reports. Each method opens its own connection to
    /// SqlConfiguration.DefaultConnectionString and returns entities built from stored-procedure
    /// results.
    /// </summary>
    public static class UserActivity
    {
        #region Select Methods

        /// <summary>
        /// Lists the report sections configured for an account and report type, including each
        /// section's computer type.
        /// </summary>
        public static List<Priretia.Entities.Reporting.ActivityReportSection> SelectReportSections(int accountId, Priretia.Entities.Reporting.ReportType reportType)
        {
            List<Priretia.Entities.Reporting.ActivityReportSection> returnReportSections = new List<Priretia.Entities.Reporting.ActivityReportSection>();

            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@ReportTypeId", SqlDbType.Int);
                cmd.Parameters["@ReportTypeId"].Value = (int)reportType;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_ActivityReportSections";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }
            // Only the first result table is read. A result with no rows yields an empty list.
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    Priretia.Entities.Reporting.ActivityReportSection section = new Priretia.Entities.Reporting.ActivityReportSection();
                    // A direct cast, so a DBNull section GUID throws InvalidCastException.
                    section.Guid = (Guid)ds.Tables[0].Rows[i]["ActivityReportSectionGuid"];
                    section.Title = ds.Tables[0].Rows[i]["Title"].ToString();
                    section.Description = ds.Tables[0].Rows[i]["Description"].ToString();
                    section.StoredProc = ds.Tables[0].Rows[i]["StoredProc"].ToString();
                    // ReportTypeId is parsed from its numeric text, so any integer is accepted,
                    // even one with no named ReportType member. A DBNull value becomes "" and
                    // makes Enum.Parse throw.
                    section.ReportType = (Priretia.Entities.Reporting.ReportType)Enum.Parse(typeof(Priretia.Entities.Reporting.ReportType), ds.Tables[0].Rows[i]["ReportTypeId"].ToString());
                    // Going through ToString means a DBNull RecordLimit becomes "" and throws a
                    // FormatException rather than producing 0.
                    section.RecordLimit = Convert.ToInt32(ds.Tables[0].Rows[i]["RecordLimit"].ToString());
                    section.ComputerType = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), ds.Tables[0].Rows[i]["ComputerTypeId"].ToString());

                    returnReportSections.Add(section);
                }
            }

            return returnReportSections;
        }

        /// <summary>
        /// Lists the report sections attached to one notification. Unlike SelectReportSections,
        /// ComputerType is not read here and keeps its default.
        /// </summary>
        public static List<Priretia.Entities.Reporting.ActivityReportSection> SelectNotificationReportSections(string notificationGuid)
        {
            List<Priretia.Entities.Reporting.ActivityReportSection> returnReportSections = new List<Priretia.Entities.Reporting.ActivityReportSection>();

            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                // A null string throws ArgumentNullException and a malformed one throws
                // FormatException, both before any database call.
                cmd.Parameters["@NotificationGuid"].Value = new Guid(notificationGuid);

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_NotificationActivityReportSettings";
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
                    Priretia.Entities.Reporting.ActivityReportSection section = new Priretia.Entities.Reporting.ActivityReportSection();
                    section.Guid = (Guid)ds.Tables[0].Rows[i]["ActivityReportSectionGuid"];
                    section.Title = ds.Tables[0].Rows[i]["Title"].ToString();
                    section.Description = ds.Tables[0].Rows[i]["Description"].ToString();
                    section.StoredProc = ds.Tables[0].Rows[i]["StoredProc"].ToString();
                    section.ReportType = (Priretia.Entities.Reporting.ReportType)Enum.Parse(typeof(Priretia.Entities.Reporting.ReportType), ds.Tables[0].Rows[i]["ReportTypeId"].ToString());
                    section.RecordLimit = Convert.ToInt32(ds.Tables[0].Rows[i]["RecordLimit"].ToString());

                    returnReportSections.Add(section);
                }
            }

            return returnReportSections;
        }

        /// <summary>
        /// Fetches one section's data filtered by group and optional group and logon id lists. It
        /// calls the same procedure as SelectReportSectionDataByUser but with a different parameter
        /// set.
        /// </summary>
        public static Priretia.Entities.Reporting.ActivityReportSectionData SelectReportSectionDataByActivity(int accountId, Guid reportSectionGuid, DateTime startTime, DateTime endTime, int groupId, string groupIds, string logonIds)
        {
            Priretia.Entities.Reporting.ActivityReportSectionData returnReportSectionData = new Priretia.Entities.Reporting.ActivityReportSectionData();

            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@ActivityReportSectionGuid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@ActivityReportSectionGuid"].Value = reportSectionGuid;
                // SqlDbType.DateTime only accepts dates from 1753 onward. Earlier DateTime values,
                // such as DateTime.MinValue, fail when the command executes.
                cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                cmd.Parameters["@StartDate"].Value = startTime;
                cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                cmd.Parameters["@EndDate"].Value = endTime;
                cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                cmd.Parameters["@GroupId"].Value = groupId;
                // The parameter is left off entirely when empty, so the procedure falls back to
                // its own default for it. Values longer than 4000 characters are truncated to the
                // declared size.
                if (!string.IsNullOrEmpty(groupIds))
                {
                    cmd.Parameters.Add("@GroupIds", SqlDbType.VarChar, 4000);
                    cmd.Parameters["@GroupIds"].Value = groupIds;
                }
                if (!string.IsNullOrEmpty(logonIds))
                {
                    cmd.Parameters.Add("@LogonIds", SqlDbType.VarChar, 4000);
                    cmd.Parameters["@LogonIds"].Value = logonIds;
                }

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_ActivityReportSectionData";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                // Table 0 carries only metadata. Its first row supplies the description and icon,
                // and any further rows are ignored.
                if (ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    returnReportSectionData.ReportDescription = ds.Tables[0].Rows[0]["DataDescription"].ToString();
                    returnReportSectionData.IconURL = ds.Tables[0].Rows[0]["IconURL"].ToString();
                }
                // Table 1 holds the report rows. If the procedure returns only the metadata table,
                // ReportData keeps its default value.
                if (ds.Tables.Count > 1)
                {
                    returnReportSectionData.ReportData = ds.Tables[1];
                }
            }

            return returnReportSectionData;
        }

        /// <summary>
        /// Fetches one section's data for a single logon. It shares sel_ActivityReportSectionData
        /// with the by-activity overload, and the result tables are read the same way.
        /// </summary>
        public static Priretia.Entities.Reporting.ActivityReportSectionData SelectReportSectionDataByUser(int accountId, Guid reportSectionGuid, DateTime startTime, DateTime endTime, int logonId)
        {
            Priretia.Entities.Reporting.ActivityReportSectionData returnReportSectionData = new Priretia.Entities.Reporting.ActivityReportSectionData();
            DataSet ds = null;

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;
                cmd.Parameters.Add("@ActivityReportSectionGuid", SqlDbType.UniqueIdentifier);
                cmd.Parameters["@ActivityReportSectionGuid"].Value = reportSectionGuid;
                cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                cmd.Parameters["@StartDate"].Value = startTime;
                cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                cmd.Parameters["@EndDate"].Value = endTime;
                cmd.Parameters.Add("@LogonId", SqlDbType.Int);
                cmd.Parameters["@LogonId"].Value = logonId;

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_ActivityReportSectionData";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    returnReportSectionData.ReportDescription = ds.Tables[0].Rows[0]["DataDescription"].ToString();
                    returnReportSectionData.IconURL = ds.Tables[0].Rows[0]["IconURL"].ToString();
                }
                if (ds.Tables.Count > 1)
                {
                    returnReportSectionData.ReportData = ds.Tables[1];
                }
            }

            return returnReportSectionData;
        }

        #region Activity Summary
        /// <summary>
        /// Builds one ActivitySummary per logon name from eighteen ordered recordsets returned by
        /// sel_ActivitySummary. Counts are nullable in list entries, while totals default to 0.
        /// </summary>
        public static List<Priretia.Entities.Reporting.ActivitySummary> SelectActivitySummary(
            int accountId, 
            int? groupId, 
            DateTime startUtcTimestamp, 
            DateTime endUtcTimestamp, 
            int recordLimit, 
            List<int> groupIds, 
            bool groupByLogon, 
            IEnumerable<Guid> activityReportSectionGuids,
            List<int> logonIds)
        {
            List<Priretia.Entities.Reporting.ActivitySummary> activitySummary = new List<Priretia.Entities.Reporting.ActivitySummary>();

            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Connection = conn;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sel_ActivitySummary";
                cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                cmd.Parameters.Add("@AccountId", SqlDbType.Int);
                cmd.Parameters["@AccountId"].Value = accountId;

                if (groupId.HasValue)
                {
                    cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                    cmd.Parameters["@GroupId"].Value = groupId;
                }
                else
                {
                    // A null groupId is still sent, explicitly as DBNull. Leaving the parameter
                    // off would make a procedure without a default for it fail.
                    cmd.Parameters.Add("@GroupId", SqlDbType.Int);
                    cmd.Parameters["@GroupId"].Value = DBNull.Value;
                }
                cmd.Parameters.Add("@StartUtcTimestamp", SqlDbType.DateTime);
                cmd.Parameters["@StartUtcTimestamp"].Value = startUtcTimestamp;
                cmd.Parameters.Add("@EndUtcTimestamp", SqlDbType.DateTime);
                cmd.Parameters["@EndUtcTimestamp"].Value = endUtcTimestamp;
                cmd.Parameters.Add("@RecordLimit", SqlDbType.Int);
                cmd.Parameters["@RecordLimit"].Value = recordLimit;
                // Size -1 maps to varchar(max), so long id lists are not truncated.
                cmd.Parameters.Add("@GroupIds", SqlDbType.VarChar, -1);
                // Both a null list and an empty list send DBNull, so the procedure cannot tell the
                // two apart.
                if (groupIds == null || (groupIds != null && groupIds.Count == 0))
                {
                    cmd.Parameters["@GroupIds"].Value = DBNull.Value;
                }
                else
                {
                    // Builds a comma-separated list with no spaces or trailing comma. For example,
                    // [3, 5, 9] becomes "3,5,9".
                    string groupIdsString = string.Empty;
                    int iterator = 0;
                    foreach (int gId in groupIds)
                    {
                        if (iterator++ != 0)
                        {
                            groupIdsString += ",";
                        }
                        groupIdsString += gId.ToString();
                    }
                    cmd.Parameters["@GroupIds"].Value = groupIdsString;
                }
                cmd.Parameters.Add("@LogonIds", SqlDbType.VarChar, -1);
                if (logonIds == null || (logonIds != null && logonIds.Count == 0))
                {
                    cmd.Parameters["@LogonIds"].Value = DBNull.Value;
                }
                else
                {
                    string logonIdsString = string.Empty;
                    int iterator = 0;
                    foreach (int lId in logonIds)
                    {
                        if (iterator++ != 0)
                        {
                            logonIdsString += ",";
                        }
                        logonIdsString += lId.ToString();
                    }
                    cmd.Parameters["@LogonIds"].Value = logonIdsString;
                }
                cmd.Parameters.Add("@GroupByLogon", SqlDbType.Bit);
                cmd.Parameters["@GroupByLogon"].Value = groupByLogon;
                cmd.Parameters.Add("@ActivityReportSectionGuids", SqlDbType.VarChar, -1);
                // Only null sends DBNull here. An empty sequence sends an empty string, unlike
                // groupIds and logonIds.
                if (activityReportSectionGuids == null)
                {
                    cmd.Parameters["@ActivityReportSectionGuids"].Value = DBNull.Value;
                }
                else
                {
                    string activityReportSectionGuidsString = string.Empty;
                    int iterator = 0;
                    foreach (Guid id in activityReportSectionGuids)
                    {
                        if (iterator++ != 0)
                        {
                            activityReportSectionGuidsString += ",";
                        }
                        // Guid.ToString() gives the hyphenated 36-character form without braces,
                        // so two GUIDs join to 73 characters.
                        activityReportSectionGuidsString += id.ToString();
                    }
                    cmd.Parameters["@ActivityReportSectionGuids"].Value = activityReportSectionGuidsString;
                }

                // ExecuteReader needs an open connection, unlike SqlDataAdapter.Fill, which opens
                // and closes it itself.
                conn.Open();
                SqlDataReader sqlReader;
                sqlReader = cmd.ExecuteReader();
                if (sqlReader != null)
                {
                    Dictionary<string, Priretia.Entities.Reporting.ActivitySummary> dataDictionary = new Dictionary<string, Priretia.Entities.Reporting.ActivitySummary>();

                    // First Recordset - Most Used Applications
                    while (sqlReader.Read())
                    {
                        string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                        Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                        // Rows from all eighteen recordsets are merged into one summary per user
                        // under this key. Lowercasing makes "Alice" and "alice" share one summary.
                        // Every row with a null or empty logon name shares a single fixed key, so
                        // those rows merge into one summary and are never dropped.
                        string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                        if (!dataDictionary.ContainsKey(key))
                        {
                            // The summary takes its LogonName and computer type from whichever row
                            // first introduces the key. Later rows for the same key, in this or
                            // any later recordset, never change either value.
                            dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                        }

                        dataDictionary[key].MostUsedApplications.Add(new KeyValuePair<string, int?>(
                            Utilities.IsDbNull<string>(sqlReader["ExecutableDescription"]), 
                            Utilities.IsDbNull<int?>(sqlReader["Count"])));
                    }

                    // Second Recordset - Most Triggered Keyphrase Screenshots
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostTriggeredKeyphraseScreenshots.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["KeyphraseText"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"]))); 
                        }
                    }

                    // Third Recordset - Most Frequent Social Networking Visits
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].SocialNetworkingVisits.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["DomainName"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Fourth Recordset - Total Email Count
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            // This is assignment, not addition. If the recordset holds more than
                            // one row for a key, such as two casings of one name or several empty
                            // names, only the last row's count is kept. A DBNull count becomes 0.
                            dataDictionary[key].TotalEmails = Utilities.IsDbNull<int>(sqlReader["Count"], 0);
                        }
                    }

                    // Fifth Recordset - Most Frequent Email Senders
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostFrequentEmailSenders.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["From"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Sixth Recordset - Most Searched Search Terms
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostSearchedTerms.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["SearchTerm"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Seventh Recordset - Most Recently Searched Search Terms
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            // This list pairs each search term with its capture date, not a count.
                            // The date is null when the column is DBNull.
                            dataDictionary[key].MostRecentlySearchedTerms.Add(new KeyValuePair<string, DateTime?>(
                                Utilities.IsDbNull<string>(sqlReader["SearchTerm"]),
                                Utilities.IsDbNull<DateTime?>(sqlReader["CaptureDate"])));
                        }
                    }

                    // Eighth Recordset - Most Visited Websites
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostVisitedWebsites.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["DomainName"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Ninth Recordset - Most Recently Printed Documents
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            // As with searches, this pairs each document with its capture
                            // timestamp rather than a count.
                            dataDictionary[key].MostRecentlyPrintedDocuments.Add(new KeyValuePair<string, DateTime?>(
                                Utilities.IsDbNull<string>(sqlReader["DocumentName"]), 
                                Utilities.IsDbNull<DateTime?>(sqlReader["CaptureTimestamp"])));
                        }
                    }

                    // Tenth Recordset - Total Instant Messaging Count
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            // Assignment like TotalEmails, so the last row per key wins.
                            dataDictionary[key].TotalInstantMessages = Utilities.IsDbNull<int>(sqlReader["Count"], 0);
                        }
                    }

                    // Eleventh Recordset - Total Instant Messaging Count By Type
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].TotalInstantMessagesByType.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["Name"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Twelfth Recordset - Total Mobile Emails
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].TotalMobileEmails = Utilities.IsDbNull<int>(sqlReader["Count"], 0);
                        }
                    }

                    // Thirteenth Recordset - Most Frequently Mobile Email Senders
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostFrequentMobileEmailSenders.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["From"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Fourteenth Recordset - Total Mobile Messages
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].TotalMobileMessages = Utilities.IsDbNull<int>(sqlReader["Count"], 0);
                        }
                    }

                    // Fifteenth Recordset - Most Frequently Mobile Message Senders
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostFrequentMobileMessageSenders.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["From"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }

                    // Sixteenth Recordset - Total Photos
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].TotalPhotos = Utilities.IsDbNull<int>(sqlReader["Count"], 0);
                        }
                    }

                    // Seventeenth Recordset - Total Calls
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].TotalCalls = Utilities.IsDbNull<int>(sqlReader["Count"], 0);
                        }
                    }

                    // Eighteenth Recordset - Most Frequent Call Participants
                    if (sqlReader.NextResult())
                    {
                        while (sqlReader.Read())
                        {
                            string logonName = Utilities.IsDbNull<string>(sqlReader["LogonName"]);
                            Priretia.Entities.Account.ComputerType os = (Priretia.Entities.Account.ComputerType)Enum.Parse(typeof(Priretia.Entities.Account.ComputerType), sqlReader["ComputerTypeId"].ToString());
                            string key = (!string.IsNullOrEmpty(logonName) ? logonName : "{5C1F8CDB-0AE1-4268-BB90-9DF1695534B6}").ToLower();

                            if (!dataDictionary.ContainsKey(key))
                            {
                                dataDictionary[key] = new Priretia.Entities.Reporting.ActivitySummary(logonName, os);
                            }

                            dataDictionary[key].MostFrequentCallParticipants.Add(new KeyValuePair<string, int?>(
                                Utilities.IsDbNull<string>(sqlReader["From"]), 
                                Utilities.IsDbNull<int?>(sqlReader["Count"])));
                        }
                    }
                    // With no rows in any recordset, the method returns the empty list created at
                    // the top, never null.
                    if (dataDictionary.Count > 0)
                    {
                        // Copies the dictionary values into a list so they can be sorted.
                        // Dictionary enumeration order carries no meaning here.
                        Priretia.Entities.Reporting.ActivitySummary[] activityBuffer = new Priretia.Entities.Reporting.ActivitySummary[dataDictionary.Count];
                        dataDictionary.Values.CopyTo(activityBuffer, 0);
                        activitySummary = new List<Priretia.Entities.Reporting.ActivitySummary>(activityBuffer);
                        // Users are sorted by the LogonName stored on each summary, in its
                        // original casing, using culture-sensitive string comparison.
                        activitySummary.Sort(delegate(Priretia.Entities.Reporting.ActivitySummary x, Priretia.Entities.Reporting.ActivitySummary y)
                            { return x.LogonName.CompareTo(y.LogonName); });
                    }
                }
                conn.Close();
            }
            return activitySummary;
        }
        #endregion
        #endregion
    }
}

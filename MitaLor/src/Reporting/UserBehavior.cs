using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using BelveVo.WebWatcher.Helpers;
using Microsoft.ApplicationBlocks.Data;
using Priretia.Entities.MetaData;
using Priretia.Entities.Reporting;

namespace MitaLor.Reporting
{
    /// <summary>
    /// Class for Data Access methods for user-behaviour reports.
    /// </summary>
    public static class UserBehavior
    {
        /// <summary>
        /// Retrieve the options chosen for a user-behaviour report notification
        /// </summary>
        public static List<NotificationUserBehaviorReportOption> SelectNotificationUserBehaviorReports(string notificationGuid)
        {
            List<NotificationUserBehaviorReportOption> options = new List<NotificationUserBehaviorReportOption>();
            DataSet ds = SelectNotificationSettings("sel_NotificationUserBehaviorReportSettings", notificationGuid);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    NotificationUserBehaviorReportOption option = new NotificationUserBehaviorReportOption();
                    option.NotificationTypeOptionId = (Guid)ds.Tables[0].Rows[i]["NotificationTypeOptionId"];
                    option.SelectValue = Convert.ToInt32(ds.Tables[0].Rows[i]["SelectValue"]);
                    options.Add(option);
                }
            }

            return options;
        }

        /// <summary>
        /// Retrieve the options chosen for a user-behaviour frequency notification
        /// </summary>
        public static List<NotificationUserBehaviorFrequencyOption> SelectNotificationUserBehaviorFrequencies(string notificationGuid)
        {
            List<NotificationUserBehaviorFrequencyOption> options = new List<NotificationUserBehaviorFrequencyOption>();
            DataSet ds = SelectNotificationSettings("sel_NotificationUserBehaviorFrequencySettings", notificationGuid);
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    NotificationUserBehaviorFrequencyOption option = new NotificationUserBehaviorFrequencyOption();
                    option.NotificationTypeOptionId = (Guid)ds.Tables[0].Rows[i]["NotificationTypeOptionId"];
                    option.Operator = ds.Tables[0].Rows[i]["Operator"].ToString();
                    option.Value = Convert.ToInt32(ds.Tables[0].Rows[i]["Value"]);
                    option.SelectValue = Convert.ToInt32(ds.Tables[0].Rows[i]["SelectValue"]);
                    options.Add(option);
                }
            }

            return options;
        }

        private static DataSet SelectNotificationSettings(string procedure, string notificationGuid)
        {
            using (SqlConnection conn = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                return SqlHelper.ExecuteDataset(conn, procedure, SqlConfiguration.DefaultCommandTimeout, SqlClientHelper.AddInParam("@NotificationGuid", SqlDbType.UniqueIdentifier, new Guid(notificationGuid)));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using Microsoft.ApplicationBlocks.Data;
using BelveVo.WebWatcher.Helpers;
using System.Text;
using Priretia.Entities;
using Priretia.Entities.Account;
using Priretia.Entities.Core;
using Priretia.Entities.MetaData;
using Priretia.Entities.GeoLocation;
using Priretia.Entities.Monitors;
using Priretia.Entities.Notifications;
using Priretia.Entities.Reporting;
using Priretia.Entities.Settings;
using Newtonsoft.Json;

namespace MitaLor
{
    public static class Notifications
    {
        public static NotificationData SelectNotificationNotice(Guid notificationNoticeGuid)
        {
            NotificationData item = null;

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@ReturnValue", SqlDbType.Int }
                    }
                };

                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                command.Parameters.Add("@NotificationNoticeGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@NotificationNoticeGuid"].Value = notificationNoticeGuid;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationNotice";

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    item = new NotificationData();
                    item.NotificationGuid = new Guid(reader["NotificationNoticeGuid"].ToString());
                    item.StartUtcTimestamp = Utilities.IsDbNull(reader["StartUtcTimestamp"], DateTime.MinValue);
                    item.EndUtcTimestamp = Utilities.IsDbNull(reader["EndUtcTimestamp"], DateTime.MinValue);

                }

                connection.Close();

            }

            return item;
        }

        /// <summary>
        /// Loads through the multi-result query with only the guid filter and returns the first
        /// value, or null when nothing matches.
        /// </summary>
        public static NotificationSetting SelectNotificationSetting(Guid notificationSettingGuid)
        {
            NotificationSetting setting = null;
            Dictionary<Guid, NotificationSetting> notificationSettings = SelectNotificationSettings(notificationSettingGuid, null, null);

            if (notificationSettings.Count > 0)
            {
                // Dictionary order is not defined, so with more than one match which setting is
                // returned is not fixed.
                Dictionary<Guid, NotificationSetting>.ValueCollection.Enumerator enumerator = notificationSettings.Values.GetEnumerator();

                if (enumerator.MoveNext())
                {
                    setting = enumerator.Current;
                }
            }

            return setting;
        }

        public static Dictionary<Guid, NotificationSetting> SelectNotificationSettings(int accountId, NotificationSettingType notificationTypes)
        {
            return SelectNotificationSettings(null, accountId, notificationTypes);
        }

        /// <summary>
        /// Backslash-escapes '/', '\' and '"' so a name can sit inside a double-quoted JavaScript
        /// string. Example: a\b"c/ becomes a\\b\"c\/. Other characters, including newlines, pass
        /// through unchanged.
        /// </summary>
        private static String EscapeStringValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);

            foreach (var c in value)
            {
                switch (c)
                {
                    case '/':
                        sb.AppendFormat("{0}{1}", '\\', c);
                        break;
                    case '\\':
                        sb.AppendFormat("{0}{0}", '\\');
                        break;
                    case '\"':
                        sb.AppendFormat("{0}{1}", '\\', c);
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();

        }



        /// <summary>
        /// Builds JavaScript source declaring one array per option list, in the fixed order of the
        /// procedure's result sets. Every variable is always declared, as [] when its set is
        /// missing or empty, so page script can read all of them.
        /// </summary>
        public static String SelectNotificationConditionOptions(int accountId)
        {
            String condition = String.Empty;

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@AccountId", SqlDbType.Int }
                    },
                };

                command.Parameters["@AccountId"].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationConditionOptions";

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();

                List<IdNameObject> computerOptions = new List<IdNameObject>();
                while (reader.Read())
                {
                    IdNameObject o = new IdNameObject();
                    o.Id = Convert.ToInt32(reader["ComputerId"]);
                    o.Name = reader["ComputerName"].ToString();

                    computerOptions.Add(o);
                }

                if (computerOptions.Count > 0)
                {
                    condition += "var computerOptions = [ ";

                    for (int i = 0; i < computerOptions.Count; i++)
                    {
                        // Ids are written as quoted strings in the name field, e.g. {label:
                        // "Laptop", name: "12"}.
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(computerOptions[i].Name), computerOptions[i].Id);
                        if (i + 1 < computerOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var computerOptions = [];";
                }


                List<IdNameObject> blockTypeOptions = new List<IdNameObject>();
                // Each NextResult advances one set; skipping a block here would shift every later
                // list onto the wrong columns.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["WebsiteBlockTypeId"]);
                        o.Name = reader["WebsiteBlockTypeName"].ToString();

                        blockTypeOptions.Add(o);
                    }
                }

                if (blockTypeOptions.Count > 0)
                {
                    condition += "var websiteBlockTypeOptions = [ ";

                    for (int i = 0; i < blockTypeOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(blockTypeOptions[i].Name), blockTypeOptions[i].Id);
                        if (i + 1 < blockTypeOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var websiteBlockTypeOptions = [];";
                }


                List<IdNameObject> websiteBlockCategoryOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["WebsiteBlockCategoryId"]);
                        o.Name = reader["CategoryName"].ToString();

                        websiteBlockCategoryOptions.Add(o);
                    }
                }

                if (websiteBlockCategoryOptions.Count > 0)
                {
                    condition += "var websiteBlockCategoryOptions = [ ";

                    for (int i = 0; i < websiteBlockCategoryOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(websiteBlockCategoryOptions[i].Name), websiteBlockCategoryOptions[i].Id);
                        if (i + 1 < websiteBlockCategoryOptions.Count)
                        {
                            condition += ",";
                        }
                    }
                    condition += " ];";
                }
                else
                {
                    condition += "var websiteBlockCategoryOptions = [];";
                }



                List<IdNameObject> emailTypeOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["EmailTypeId"]);
                        o.Name = reader["Name"].ToString();

                        emailTypeOptions.Add(o);
                    }
                }

                if (emailTypeOptions.Count > 0)
                {
                    condition += "var emailTypeOptions = [ ";

                    for (int i = 0; i < emailTypeOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(emailTypeOptions[i].Name), emailTypeOptions[i].Id);
                        if (i + 1 < emailTypeOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var emailTypeOptions = [];";
                }


                List<IdNameObject> imTypeOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["InstantMessageTypeId"]);
                        o.Name = reader["Name"].ToString();

                        imTypeOptions.Add(o);
                    }
                }

                if (imTypeOptions.Count > 0)
                {
                    condition += "var imTypeOptions = [ ";

                    for (int i = 0; i < imTypeOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(imTypeOptions[i].Name), imTypeOptions[i].Id);
                        if (i + 1 < imTypeOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var imTypeOptions = [];";
                }


                List<IdNameObject> fileActionTypeOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["FileActionTypeId"]);
                        o.Name = reader["Name"].ToString();

                        fileActionTypeOptions.Add(o);
                    }
                }

                if (fileActionTypeOptions.Count > 0)
                {
                    condition += "var fileActionTypeOptions = [ ";

                    for (int i = 0; i < fileActionTypeOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(fileActionTypeOptions[i].Name), fileActionTypeOptions[i].Id);
                        if (i + 1 < fileActionTypeOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var fileActionTypeOptions = [];";
                }

                List<IdNameObject> executableOptions = new List<IdNameObject>();

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["ExecutableId"]);
                        o.Name = reader["ExecutableName"].ToString();

                        executableOptions.Add(o);
                    }
                }

                if (executableOptions.Count > 0)
                {
                    condition += "var executableOptions = [ ";

                    for (int i = 0; i < executableOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(executableOptions[i].Name), executableOptions[i].Id);
                        if (i + 1 < executableOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var executableOptions = [];";
                }


                List<IdNameObject> alertWordCategoryOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["KeyphraseGroupId"]);
                        o.Name = reader["KeyphraseGroupName"].ToString();

                        alertWordCategoryOptions.Add(o);
                    }
                }

                if (alertWordCategoryOptions.Count > 0)
                {
                    condition += "var alertWordCategoryOptions = [ ";

                    for (int i = 0; i < alertWordCategoryOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(alertWordCategoryOptions[i].Name), alertWordCategoryOptions[i].Id);
                        if (i + 1 < alertWordCategoryOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var alertWordCategoryOptions = [];";
                }

                List<IdNameObject> logonEventTypeOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["LogonEventTypeId"]);
                        o.Name = reader["LogonEventTypeName"].ToString();

                        logonEventTypeOptions.Add(o);
                    }
                }

                if (logonEventTypeOptions.Count > 0)
                {
                    condition += "var logonEventTypeOptions = [ ";

                    for (int i = 0; i < logonEventTypeOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(logonEventTypeOptions[i].Name), logonEventTypeOptions[i].Id);
                        if (i + 1 < logonEventTypeOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var logonEventTypeOptions = [];";
                }

                List<IdNameObject> fileActionCategoryOptions = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["FileActionCategoryId"]);
                        o.Name = reader["FileActionCategoryName"].ToString();

                        fileActionCategoryOptions.Add(o);
                    }
                }

                if (fileActionCategoryOptions.Count > 0)
                {
                    condition += "var fileActionCategoryOptions = [ ";

                    for (int i = 0; i < fileActionCategoryOptions.Count; i++)
                    {
                        condition += String.Format("{{label: \"{0}\", name: \"{1}\"}}", EscapeStringValue(fileActionCategoryOptions[i].Name), fileActionCategoryOptions[i].Id);
                        if (i + 1 < fileActionCategoryOptions.Count)
                        {
                            condition += ",";
                        }
                    }

                    condition += " ];";
                }
                else
                {
                    condition += "var fileActionCategoryOptions = [];";
                }
                connection.Close();
            }

            return condition;
        }

        /// <summary>
        /// Reads the same procedure as SelectNotificationConditionOptions into typed lists; both
        /// depend on the same result-set order. Every list is created even when its set is absent.
        /// </summary>
        public static NotificationConditionOptions GetNotificationConditionOptions(int accountId)
        {
            NotificationConditionOptions options = new NotificationConditionOptions();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@AccountId", SqlDbType.Int }
                    },
                };

                command.Parameters["@AccountId"].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationConditionOptions";

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();

                options.Devices = new List<IdNameObject>();
                while (reader.Read())
                {
                    IdNameObject o = new IdNameObject();
                    o.Id = Convert.ToInt32(reader["ComputerId"]);
                    o.Name = reader["ComputerName"].ToString();

                    options.Devices.Add(o);
                }

                options.WebsiteBlockTypes = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["WebsiteBlockTypeId"]);
                        o.Name = reader["WebsiteBlockTypeName"].ToString();

                        options.WebsiteBlockTypes.Add(o);
                    }
                }

                options.WebsiteBlockCategories = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["WebsiteBlockCategoryId"]);
                        o.Name = reader["CategoryName"].ToString();

                        options.WebsiteBlockCategories.Add(o);
                    }
                }

                options.EmailTypes = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["EmailTypeId"]);
                        o.Name = reader["Name"].ToString();

                        options.EmailTypes.Add(o);
                    }
                }

                options.IMTypes = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["InstantMessageTypeId"]);
                        o.Name = reader["Name"].ToString();

                        options.IMTypes.Add(o);
                    }
                }

                options.FileTrackingTypes = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["FileActionTypeId"]);
                        o.Name = reader["Name"].ToString();

                        options.FileTrackingTypes.Add(o);
                    }
                }

                options.Executables = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["ExecutableId"]);
                        o.Name = reader["ExecutableName"].ToString();

                        options.Executables.Add(o);
                    }
                }

                options.AlertwordGroups = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["KeyphraseGroupId"]);
                        o.Name = reader["KeyphraseGroupName"].ToString();

                        options.AlertwordGroups.Add(o);
                    }
                }

                options.LogonEventTypes = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["LogonEventTypeId"]);
                        o.Name = reader["LogonEventTypeName"].ToString();

                        options.LogonEventTypes.Add(o);
                    }
                }

                options.FileTrackingCategories = new List<IdNameObject>();
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        IdNameObject o = new IdNameObject();
                        o.Id = Convert.ToInt32(reader["FileActionCategoryId"]);
                        o.Name = reader["FileActionCategoryName"].ToString();

                        options.FileTrackingCategories.Add(o);
                    }
                }

                connection.Close();
            }


            return options;
        }

        /// <summary>
        /// Each filter is sent only when it has a value, so the procedure's own parameter defaults
        /// apply for the ones left out.
        /// </summary>
        public static Dictionary<Guid, NotificationSetting> SelectNotificationSettings(Guid? notificationSettingGuid, int? accountId, NotificationSettingType? notificationTypes)
        {
            Dictionary<Guid, NotificationSetting> notifications = new Dictionary<Guid, NotificationSetting>();

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.Parameters.Add("@ReturnValue", SqlDbType.Int);
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                if (notificationSettingGuid.HasValue)
                {
                    command.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                    command.Parameters["@NotificationGuid"].Value = notificationSettingGuid.Value;
                }
                if (accountId.HasValue)
                {
                    command.Parameters.Add("@AccountId", SqlDbType.Int);
                    command.Parameters["@AccountId"].Value = accountId.Value;
                }
                if (notificationTypes.HasValue)
                {
                    command.Parameters.Add("@NotificationTypes", SqlDbType.Int);
                    // The flags value is sent as its int form; several types may be combined when
                    // the enum is a flags set.
                    command.Parameters["@NotificationTypes"].Value = (Int32)notificationTypes.Value;
                }

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationSetting";

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();

                // One row per setting in the first result set; the concrete subclass is picked
                // from NotificationTypeId so the later result sets can cast to it. A type with no
                // case here leaves no entry, and the assignments below would then throw
                // KeyNotFoundException.
                while (reader.Read())
                {
                    NotificationSettingType type = (NotificationSettingType)Convert.ToInt32(reader["NotificationTypeId"]);
                    Guid guid = new Guid(reader["NotificationGuid"].ToString());

                    switch (type)
                    {
                        case NotificationSettingType.AlertWordCategory:
                            // Indexer assignment, not Add: a duplicate NotificationGuid row
                            // replaces the earlier object instead of throwing.
                            notifications[guid] = new PatternSetNotificationSetting();
                            break;
                        case NotificationSettingType.Website:
                            notifications[guid] = new WebsiteNotificationSetting();
                            break;
                        case NotificationSettingType.DlpPolicyViolations:
                        case NotificationSettingType.DlpPendingOverrides:
                            // DlpPolicyViolations and DlpPendingOverrides share one class; the type
                            // is passed in so callers can still tell them apart.
                            notifications[guid] = new DlpNotificationSetting(type);
                            break;
                        case NotificationSettingType.Dashboard:
                            notifications[guid] = new DashboardNotificationSetting();
                            break;
                        case NotificationSettingType.Export:
                            notifications[guid] = new ExportNotificationSetting();
                            break;
                        case NotificationSettingType.UserActivity:
                            notifications[guid] = new ReportNotificationSetting(type);
                            ((ReportNotificationSetting)notifications[guid]).ActivityReportSections = Reporting.UserActivity.SelectNotificationReportSections(guid.ToString());
                            break;
                        case NotificationSettingType.SummaryUser:
                        case NotificationSettingType.SummaryComputer:
                            notifications[guid] = new ReportNotificationSetting(type);
                            ((ReportNotificationSetting)notifications[guid]).SummaryReportSections = Reporting.Summary.SelectNotificationReportSections(guid.ToString());
                            break;
                        case NotificationSettingType.Advanced:
                            notifications[guid] = new AdvancedReportNotificationSetting(type);
                            break;
                        case NotificationSettingType.UserOverview:
                            notifications[guid] = new UserOverviewReportNotificationSetting(type);
                            break;
                        case NotificationSettingType.UserBehaviorFrequency:
                            notifications[guid] = new UserBehaviorFrequencyNotificationSetting(type);
                            break;
                        case NotificationSettingType.UserBehaviorReport:
                            notifications[guid] = new UserBehaviorReportNotificationSetting(type);
                            break;
                        case NotificationSettingType.IdleTimeReport:
                            notifications[guid] = new IdleTimeReportNotificationSetting(type);
                            break;
                    }

                    notifications[guid].AccountId = Utilities.IsDbNull(reader["AccountId"], 0);
                    notifications[guid].AccountType = (AccountType)Convert.ToInt32(reader["AccountTypeId"]);
                    notifications[guid].Name = Utilities.IsDbNull(reader["NotificationName"], String.Empty);
                    notifications[guid].ApplicationRoot = reader["ApplicationRoot"].ToString();
                    notifications[guid].IncludeDetails = (Boolean)reader["IncludeDetails"];
                    notifications[guid].RequiresSsl = (Boolean)reader["RequireSSL"];
                    notifications[guid].SettingGuid = guid;
                    notifications[guid].DeliveryMethod = (NotificationDeliveryMethod)Convert.ToInt32(reader["NotificationMethodId"]);
                    notifications[guid].Frequency = (NotificationFrequency)Convert.ToInt32(reader["NotificationFrequencyId"]);
                    notifications[guid].FileType = (NotificationFileType)Convert.ToInt32(reader["NotificationFileTypeId"]);
                    notifications[guid].Priority = (NotificationPriority)Convert.ToInt32(reader["NotificationPriorityId"]);
                    // The current TimeZoneId of the new object is the fallback, so a NULL column
                    // keeps whatever default the subclass sets.
                    notifications[guid].TimeZoneId = Utilities.IsDbNull(reader["TimeZoneId"], notifications[guid].TimeZoneId);
                    // A NULL FirstDayOfWeek falls back to 1, which casts to DayOfWeek.Monday.
                    notifications[guid].FirstDayOfWeek = (DayOfWeek)Utilities.IsDbNull(reader["FirstDayOfWeek"], 1);

                    notifications[guid].StorageLocationBasePath = Utilities.IsDbNull(reader["StorageLocationBasePath"], string.Empty);
                    notifications[guid].StorageLocationId = Utilities.IsDbNull(reader["StorageLocationId"], 0);

                    notifications[guid].Template.BodyTemplate = Utilities.IsDbNull(reader["BodyTemplate"], String.Empty);
                    notifications[guid].Template.SummaryBodyTemplate = Utilities.IsDbNull(reader["SummaryBodyTemplate"], String.Empty);
                    notifications[guid].Template.CompanyName = Utilities.IsDbNull(reader["CompanyName"], String.Empty);
                    notifications[guid].Template.IsBodyHtml = Utilities.IsDbNull(reader["IsBodyHtml"], false);
                    notifications[guid].Template.IsSummaryBodyHtml = Utilities.IsDbNull(reader["IsSummaryBodyHtml"], false);
                    notifications[guid].Template.LogoUrl = Utilities.IsDbNull(reader["LogoUrl"], String.Empty);
                    notifications[guid].Template.CompanyDescription = Utilities.IsDbNull(reader["CompanyDescription"], String.Empty);

                    notifications[guid].CompanyLogoUrl = Utilities.IsDbNull(reader["CompanyLogoUrl"], String.Empty);

                    notifications[guid].CreateByUserId = Utilities.IsDbNull(reader["CreateByUserId"], 0);
                    notifications[guid].ViewEncryptedData = Utilities.IsDbNull(reader["ViewEncryptedData"], false);

                    notifications[guid].Template.HeaderTemplate = Utilities.IsDbNull(reader["HeaderTemplate"], String.Empty);
                    notifications[guid].Template.FooterTemplate = Utilities.IsDbNull(reader["FooterTemplate"], String.Empty);
                    
                    notifications[guid].Template.WidgetDescriptionTemplate = Utilities.IsDbNull(reader["WidgetDescriptionTemplate"], String.Empty);

                    notifications[guid].IsFullMonitor = Utilities.IsDbNull(reader["IsFullMonitor"], false);
                    notifications[guid].IsMonitor = Utilities.IsDbNull(reader["IsMonitor"], false); 
                    notifications[guid].IsMobile = Utilities.IsDbNull(reader["IsMobile"], false); 

                    // Only the advanced report reads JsonSettings; for other types the column is
                    // ignored even when filled.
                    if (!(reader["JsonSettings"] is DBNull) && type == NotificationSettingType.Advanced)
                    {
                        ((AdvancedReportNotificationSetting)notifications[guid]).Condition = JsonConvert.DeserializeObject<Priretia.Entities.Reporting.Condition>((String)reader["JsonSettings"]);
                    }

                    // A setting stored without XML (an advanced report sends none when empty) keeps
                    // the defaults of its class.
                    if (!(reader["XmlSettings"] is DBNull))
                    {
                        switch (type)
                        {

                            case NotificationSettingType.Dashboard:
                                {
                                    XmlDocument xmlDocument = new XmlDocument();
                                    xmlDocument.LoadXml((string)reader["XmlSettings"]);

                                    // Widgets missing any of id, position or type are skipped
                                    // silently rather than failing the whole load.
                                    XmlNodeList nodes = xmlDocument.SelectNodes("/root/widget");
                                    if (nodes != null)
                                    {
                                        foreach (XmlNode node in nodes)
                                        {
                                            if (node.Attributes["id"] != null && node.Attributes["position"] != null && node.Attributes["type"] != null)
                                            {
                                                // Type names are parsed ignoring case, matching the
                                                // lower-case type written by
                                                // GetDashboardNotificationSettingsXml.
                                                DashboardWidgetSetting dashboardWidgetSetting = new DashboardWidgetSetting(
                                                    new Guid(node.Attributes["id"].Value),
                                                    int.Parse(node.Attributes["position"].Value),
                                                    (DashboardWidgetType)Enum.Parse(typeof(DashboardWidgetType), node.Attributes["type"].Value, true)
                                                    );

                                                ((DashboardNotificationSetting)notifications[guid]).DashboardWidgetSettings.Add(dashboardWidgetSetting);
                                            }
                                        }
                                    }
                                }
                                break;

                            case NotificationSettingType.Export:
                                {
                                    XmlDocument xmlDocument = new XmlDocument();
                                    xmlDocument.LoadXml((string)reader["XmlSettings"]);

                                    // Each recordeddatasection needs both id and computertype; a
                                    // section with either missing is left out.
                                    XmlNodeList dataViewEntityNodes = xmlDocument.SelectNodes("/export/recordeddatasection");
                                    if (dataViewEntityNodes != null)
                                    {
                                        foreach (XmlNode dataViewEntityNode in dataViewEntityNodes)
                                        {
                                            if (dataViewEntityNode.Attributes["id"] != null && dataViewEntityNode.Attributes["computertype"] != null)
                                            {
                                                ((ExportNotificationSetting)notifications[guid]).DataViewEntities.Add(
                                                    new DataViewEntity(
                                                        (Priretia.Entities.Monitors.DataView)Enum.Parse(typeof(Priretia.Entities.Monitors.DataView), dataViewEntityNode.Attributes["id"].Value, true),
                                                        (ComputerType)Enum.Parse(typeof(ComputerType), dataViewEntityNode.Attributes["computertype"].Value, true)
                                                        )
                                                    );
                                            }
                                        }
                                    }

                                    XmlNode exportNode = xmlDocument.SelectSingleNode("/export");
                                    if (exportNode != null)
                                    {
                                        if (exportNode.Attributes["reporttype"] != null)
                                        {
                                            ((ExportNotificationSetting)notifications[guid]).ReportType = (ReportType)Enum.Parse(typeof(ReportType), exportNode.Attributes["reporttype"].Value, true);
                                        }
                                        // The attribute is spelled "seperate" in the stored XML
                                        // and must stay so to be read; only the exact value "1"
                                        // counts as true.
                                        if (exportNode.Attributes["seperate"] != null)
                                        {
                                            ((ExportNotificationSetting)notifications[guid]).Seperate = (exportNode.Attributes["seperate"].Value == "1" ? true : false);
                                        }
                                        // DateTime.Parse uses the current thread culture, so the
                                        // stored from/to text must parse in the culture of the
                                        // process reading it.
                                        if (exportNode.Attributes["from"] != null)
                                        {
                                            ((ExportNotificationSetting)notifications[guid]).FromDate = DateTime.Parse(exportNode.Attributes["from"].Value);
                                        }
                                        if (exportNode.Attributes["to"] != null)
                                        {
                                            ((ExportNotificationSetting)notifications[guid]).ToDate = DateTime.Parse(exportNode.Attributes["to"].Value);
                                        }
                                    }
                                }
                                break;
                            // These two report types take their details from their own queries
                            // keyed by the guid, not from XmlSettings.
                            case NotificationSettingType.UserBehaviorReport:
                                {
                                    ((UserBehaviorReportNotificationSetting)notifications[guid]).UserBehaviorReports = Reporting.UserBehavior.SelectNotificationUserBehaviorReports(guid.ToString("D"));
                                }
                                break;
                            case NotificationSettingType.UserBehaviorFrequency:
                                {
                                    ((UserBehaviorFrequencyNotificationSetting)notifications[guid]).UserBehaviorFrequencies = Reporting.UserBehavior.SelectNotificationUserBehaviorFrequencies(guid.ToString("D"));
                                }
                                break;
                            case NotificationSettingType.UserOverview:
                                {
                                    XmlDocument xmlDocument = new XmlDocument();
                                    xmlDocument.LoadXml((string)reader["XmlSettings"]);

                                    XmlNodeList dataViewEntityNodes = xmlDocument.SelectNodes("/useroverview/recordeddatasection");
                                    if (dataViewEntityNodes != null)
                                    {
                                        foreach (XmlNode dataViewEntityNode in dataViewEntityNodes)
                                        {
                                            if (dataViewEntityNode.Attributes["id"] != null && dataViewEntityNode.Attributes["computertype"] != null)
                                            {
                                                ((UserOverviewReportNotificationSetting)notifications[guid]).DataViewEntities.Add(
                                                    new DataViewEntity(
                                                        (Priretia.Entities.Monitors.DataView)Enum.Parse(typeof(Priretia.Entities.Monitors.DataView), dataViewEntityNode.Attributes["id"].Value, true),
                                                        (ComputerType)Enum.Parse(typeof(ComputerType), dataViewEntityNode.Attributes["computertype"].Value, true)
                                                        )
                                                    );
                                            }
                                        }
                                    }

                                    XmlNode exportNode = xmlDocument.SelectSingleNode("/useroverview");
                                    if (exportNode != null)
                                    {
                                        if (exportNode.Attributes["reporttype"] != null)
                                        {
                                            ((UserOverviewReportNotificationSetting)notifications[guid]).ReportType = (ReportType)Enum.Parse(typeof(ReportType), exportNode.Attributes["reporttype"].Value, true);
                                        }
                                        if (exportNode.Attributes["from"] != null)
                                        {
                                            ((UserOverviewReportNotificationSetting)notifications[guid]).FromDate = DateTime.Parse(exportNode.Attributes["from"].Value);
                                        }
                                        if (exportNode.Attributes["to"] != null)
                                        {
                                            ((UserOverviewReportNotificationSetting)notifications[guid]).ToDate = DateTime.Parse(exportNode.Attributes["to"].Value);
                                        }
                                    }
                                }
                                break;

                            case NotificationSettingType.SummaryComputer:
                            case NotificationSettingType.SummaryUser:
                            case NotificationSettingType.UserActivity:
                                {
                                    XmlDocument xmlDocument = new XmlDocument();
                                    xmlDocument.LoadXml((string)reader["XmlSettings"]);

                                    XmlNode reportNode = xmlDocument.SelectSingleNode("/report");
                                    if (reportNode != null)
                                    {
                                        if (reportNode.Attributes["from"] != null)
                                        {
                                            ((ReportNotificationSetting)notifications[guid]).FromDate = DateTime.Parse(reportNode.Attributes["from"].Value);
                                        }
                                        if (reportNode.Attributes["to"] != null)
                                        {
                                            ((ReportNotificationSetting)notifications[guid]).ToDate = DateTime.Parse(reportNode.Attributes["to"].Value);
                                        }
                                    }
                                }
                                break;

                            case NotificationSettingType.Advanced:
                                {
                                    XmlDocument xmlDocument = new XmlDocument();
                                    xmlDocument.LoadXml((string)reader["XmlSettings"]);

                                    XmlNode reportNode = xmlDocument.SelectSingleNode("/report");
                                    if (reportNode != null)
                                    {
                                        if (reportNode.Attributes["from"] != null)
                                        {
                                            ((AdvancedReportNotificationSetting)notifications[guid]).FromDate = DateTime.Parse(reportNode.Attributes["from"].Value);
                                        }
                                        if (reportNode.Attributes["to"] != null)
                                        {
                                            ((AdvancedReportNotificationSetting)notifications[guid]).ToDate = DateTime.Parse(reportNode.Attributes["to"].Value);
                                        }
                                    }
                                }
                                break;

                            // Idle time comes from sel_NotificationExportSettings, not from the
                            // XML column.
                            case NotificationSettingType.IdleTimeReport:
                                {
                                    ((IdleTimeReportNotificationSetting)notifications[guid]).IdleTime = Notifications.SelectNotificationIdleTime(guid);
                                }
                                break;
                        }
                    }
                }


                // The result sets after the first are read strictly in this order: recipients,
                // groups, pattern sets, policies, website categories, logons. The procedure must
                // return them in the same order, as each block reads columns by name from
                // whichever set comes next.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid guid = new Guid(reader["NotificationGuid"].ToString());
                        // Child rows for settings not loaded in the first set are skipped.
                        if (notifications.ContainsKey(guid))
                        {
                            NotificationRecipient recipient = new NotificationRecipient(reader["Address"].ToString(), reader["Name"].ToString());

                            notifications[guid].Recipients.Add(recipient);
                        }
                    }
                }


                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid guid = new Guid(reader["NotificationGuid"].ToString());
                        if (notifications.ContainsKey(guid))
                        {
                            notifications[guid].GroupIds.Add(Convert.ToInt32(reader["GroupId"]));
                            notifications[guid].Groups.Add(new IdValueObject()
                            {
                                Id = Convert.ToInt32(reader["GroupId"]),
                                Value = reader["GroupName"].ToString()
                            });
                        }
                    }
                }


                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid guid = new Guid(reader["NotificationGuid"].ToString());
                        if (notifications.ContainsKey(guid))
                        {
                            // Assumes every row here belongs to a pattern-set setting; a row for
                            // any other type throws InvalidCastException.
                            PatternSetNotificationSetting patternSetNotificationSetting = (PatternSetNotificationSetting)notifications[guid];

                            Priretia.Entities.Settings.PatternSet clonedPatternSet = new Priretia.Entities.Settings.PatternSet();
                            clonedPatternSet.Id = Convert.ToInt32(reader["KeyphraseGroupId"]);
                            clonedPatternSet.Name = reader["KeyphraseGroupName"].ToString();
                            clonedPatternSet.Occurrences = Convert.ToInt32(reader["MinimumKeyphraseMatches"]);

                            // Another query per pattern set while this reader is open.
                            clonedPatternSet.Patterns = Helper.SelectPatternSetPatterns(clonedPatternSet.Id);

                            patternSetNotificationSetting.PatternSets.Add(clonedPatternSet);
                        }
                    }
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid guid = new Guid(reader["NotificationGuid"].ToString());
                        if (notifications.ContainsKey(guid))
                        {
                            // Rows here must belong to a DLP or email setting, or the cast throws.
                            DlpNotificationSetting settings = (DlpNotificationSetting)notifications[guid];

                            Policy policy = new Policy();
                            policy.Id = Convert.ToInt32(reader["PolicyId"]);
                            policy.Name = reader["PolicyName"].ToString();
                            policy.Type = (PolicyType)Convert.ToInt32(reader["PolicyTypeId"]);
                            policy.Actions = (PolicyAction)Convert.ToInt32(reader["TriggerFlags"]);
                            policy.ResponseFlags = Convert.ToInt32(reader["ResponseFlags"]);
                            policy.severity = new Severity()
                            {
                                Id = Convert.ToInt32(reader["PolicySeverityId"]),
                                Name = reader["PolicySeverityName"].ToString()
                            };

                            settings.Policies.Add(policy);
                        }
                    }
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid guid = new Guid(reader["NotificationGuid"].ToString());
                        if (notifications.ContainsKey(guid))
                        {
                            // Rows here must belong to a website setting, or the cast throws.
                            WebsiteNotificationSetting websiteNotificationSetting = (WebsiteNotificationSetting)notifications[guid];

                            WebsiteBlockCategory websiteBlockCategory = new WebsiteBlockCategory();
                            websiteBlockCategory.Id = Convert.ToInt32(reader["WebsiteBlockCategoryId"]);
                            websiteBlockCategory.Name = reader["CategoryName"].ToString();
                            // DomainCount is unboxed as Int64, so the column must be bigint; an
                            // int column throws InvalidCastException.
                            websiteBlockCategory.DomainCount = (Int64)reader["DomainCount"];

                            // A parent id of 0 means no parent category; the parent columns are
                            // read only otherwise.
                            if (Convert.ToInt32(reader["ParentWebsiteBlockCategoryId"]) != 0)
                            {
                                websiteBlockCategory.Parent = new WebsiteBlockCategory();
                                websiteBlockCategory.Parent.Id = Convert.ToInt32(reader["ParentWebsiteBlockCategoryId"]);
                                websiteBlockCategory.Parent.Name = reader["ParentCategoryName"].ToString();
                                websiteBlockCategory.Parent.DomainCount = (Int64)reader["ParentDomainCount"];
                            }

                            websiteNotificationSetting.BlockCategories.Add(websiteBlockCategory);
                        }
                    }
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid guid = new Guid(reader["NotificationGuid"].ToString());
                        if (notifications.ContainsKey(guid))
                        {
                            // The id goes into both LogonIds and Logons so callers using either
                            // list see the same set; groups above follow the same rule.
                            notifications[guid].LogonIds.Add(Convert.ToInt32(reader["LogonId"]));
                            notifications[guid].Logons.Add(new IdValueObject()
                            {
                                Id = Convert.ToInt32(reader["LogonId"]),
                                Value = reader["LogonName"].ToString()
                            });
                        }
                    }
                }

                connection.Close();
            }

            return notifications;
        }

        /// <summary>
        /// Queues serialized data for a later summary. A null document is stored as SQL NULL.
        /// </summary>
        public static void InsertNotificationQueue(Guid settingGuid, XmlDocument serializedData, DateTime captureTimestamp, DateTime frequencyStartUtcTimestamp, DateTime frequencyEndUtcTimestamp, DateTime frequencyStartLocalTimestamp, DateTime frequencyEndLocalTimestamp)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "ins_NotificationQueue",
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = settingGuid;

                command.Parameters.Add("@SerializedData", SqlDbType.Xml);
                // OuterXml sends the whole document as text to the xml parameter.
                command.Parameters["@SerializedData"].Value = (serializedData != null ? (object)serializedData.OuterXml : System.DBNull.Value);

                command.Parameters.Add("@CaptureTimestamp", SqlDbType.DateTime);
                command.Parameters["@CaptureTimestamp"].Value = captureTimestamp;

                command.Parameters.Add("@FrequencyStartUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyStartUtcTimestamp"].Value = frequencyStartUtcTimestamp;

                command.Parameters.Add("@FrequencyEndUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyEndUtcTimestamp"].Value = frequencyEndUtcTimestamp;

                command.Parameters.Add("@FrequencyStartLocalTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyStartLocalTimestamp"].Value = frequencyStartLocalTimestamp;

                command.Parameters.Add("@FrequencyEndLocalTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyEndLocalTimestamp"].Value = frequencyEndLocalTimestamp;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Returns the header from the first result set and data documents from the second. The
        /// returned object is never null: with no row, or no matching setting, the setting becomes
        /// an InvalidNotificationSetting carrying the guid, which may be Guid.Empty.
        /// </summary>
        public static SummaryNotification SelectNotificationQueue(Int32 frequencyEndOffset)
        {
        	SummaryNotification notification = null;

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "sel_NotificationQueue",
                    Parameters =
                    {
                        { "@FrequencyEndOffset", SqlDbType.Int }
                    }
                };
                command.Parameters["@FrequencyEndOffset"].Value = frequencyEndOffset;

                Guid settingGuid = Guid.Empty;
    
                connection.Open();

                SqlDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    notification = new SummaryNotification();
                    settingGuid = new Guid(Convert.ToString(reader["NotificationGuid"]));
                    notification.FrequencyStartUtcTimestamp = Convert.ToDateTime(reader["FrequencyStartUtcTimestamp"]);
                    notification.FrequencyEndUtcTimestamp = Convert.ToDateTime(reader["FrequencyEndUtcTimestamp"]);
                    notification.FrequencyStartLocalTimestamp = Convert.ToDateTime(reader["FrequencyStartLocalTimestamp"]);
                    notification.FrequencyEndLocalTimestamp = Convert.ToDateTime(reader["FrequencyEndLocalTimestamp"]);
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        // NULL documents are skipped, so SerializedData can be shorter than the
                        // row count.
                        if (!(reader["SerializedData"] is DBNull))
                        {
                            XmlDocument xmlDocument = new XmlDocument();
                            xmlDocument.LoadXml(Convert.ToString(reader["SerializedData"]));
                            notification.SerializedData.Add(xmlDocument);
                        }
                    }
                }

                // The connection is closed before loading the setting, which opens its own
                // connection.
                connection.Close();

                if (settingGuid != Guid.Empty)
                {
                    notification.NotificationSetting = Notifications.SelectNotificationSetting(settingGuid);
                }

                if (notification == null)
                {
                    notification = new SummaryNotification();
                }

                if (notification.NotificationSetting == null)
                {
                    notification.NotificationSetting = new InvalidNotificationSetting { SettingGuid = settingGuid };
                }
            }
            
            return notification;
        }
        /// <summary>
        /// Removes the queue entry by the same setting guid and four timestamps it was read with.
        /// </summary>
        public static void DeleteNotificationQueue(SummaryNotification summaryNotification)
        {
            DeleteNotificationQueue(summaryNotification.NotificationSetting.SettingGuid, summaryNotification.FrequencyStartUtcTimestamp, summaryNotification.FrequencyEndUtcTimestamp, summaryNotification.FrequencyStartLocalTimestamp, summaryNotification.FrequencyEndLocalTimestamp);
        }
        /// <summary>
        /// All four window timestamps are part of the key passed to del_NotificationQueue.
        /// </summary>
        public static void DeleteNotificationQueue(Guid settingGuid, DateTime frequencyStartUtcTimestamp, DateTime frequencyEndUtcTimestamp, DateTime frequencyStartLocalTimestamp, DateTime frequencyEndLocalTimestamp)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "del_NotificationQueue",
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier },
                    }
                };
                command.Parameters["@NotificationGuid"].Value = settingGuid;

                command.Parameters.Add("@FrequencyStartUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyStartUtcTimestamp"].Value = frequencyStartUtcTimestamp;

                command.Parameters.Add("@FrequencyEndUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyEndUtcTimestamp"].Value = frequencyEndUtcTimestamp;

                command.Parameters.Add("@FrequencyStartLocalTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyStartLocalTimestamp"].Value = frequencyStartLocalTimestamp;

                command.Parameters.Add("@FrequencyEndLocalTimestamp", SqlDbType.DateTime);
                command.Parameters["@FrequencyEndLocalTimestamp"].Value = frequencyEndLocalTimestamp;
                
                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
}

        public static List<ScheduledNotification> SelectScheduledNotifications()
        {
            List<ScheduledNotification> scheduledNotifications = new List<ScheduledNotification>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_ScheduledNotifications";

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    scheduledNotifications.Add(new ScheduledNotification()
                    {
                        SettingGuid = new Guid(Convert.ToString(reader["NotificationGuid"])),
                        Frequency = (NotificationFrequency)Utilities.IsDbNull(reader["NotificationFrequencyId"], 0),
                        TimeZoneId = Utilities.IsDbNull(reader["TimeZoneId"],"UTC"),
                        FirstDayOfWeek = (DayOfWeek)Utilities.IsDbNull(reader["FirstDayOfWeek"],1)
                    });
                }

                connection.Close();
            }

            return scheduledNotifications;
        }

        public static void UpdateNotificationQueue(string processingServer, bool resetProcessingServer, string exception)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "upd_NotificationQueue",
                    Parameters =
                    {
                        { "@ProcessingServer", SqlDbType.NVarChar,512 }
                    }
                };
                command.Parameters["@ProcessingServer"].Value = processingServer;

                command.Parameters.Add("@ResetProcessingServer", SqlDbType.Bit);
                command.Parameters["@ResetProcessingServer"].Value = resetProcessingServer;

                command.Parameters.Add("@Exception", SqlDbType.NVarChar, -1);
                command.Parameters["@Exception"].Value = Utilities.IsNull(exception);

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Single-item form of the list overload below.
        /// </summary>
        public static void InsertNotification(Guid notificationSettingGuid, Guid notificationGuid, DataType dataType, Guid dataGuid, DateTime startUtcTimestamp, DateTime endUtcTimestamp, DateTime startLocalTimestamp, DateTime endLocalTimestamp)
        {
            List<DataItem> dataItems = new List<DataItem>(1);
            dataItems.Add(new DataItem(dataType, dataGuid));

            InsertNotification(notificationSettingGuid, notificationGuid, dataItems, startUtcTimestamp, endUtcTimestamp, startLocalTimestamp, endLocalTimestamp);
        }
        /// <summary>
        /// Groups data items by type into XML. Example: two items of one type and one of another
        /// give &lt;root&gt;&lt;type1&gt;&lt;item guid="..." /&gt;&lt;item guid="..."
        /// /&gt;&lt;/type1&gt;&lt;type2&gt;&lt;item guid="..." /&gt;&lt;/type2&gt;&lt;/root&gt;,
        /// element names being the lower-cased enum names.
        /// </summary>
        public static void InsertNotification(Guid notificationSettingGuid, Guid notificationGuid, List<DataItem> dataItems, DateTime startUtcTimestamp, DateTime endUtcTimestamp, DateTime startLocalTimestamp, DateTime endLocalTimestamp)
        {
            Dictionary<DataType, String> dictionary = new Dictionary<DataType, String>();

            String dataItemsXml = "<root>";
            foreach (DataItem dataItem in dataItems)
            {
                if (!dictionary.ContainsKey(dataItem.Type))
                {
                    dictionary.Add(dataItem.Type, String.Empty);
                }

                // Guids hold only hex digits and dashes, so they need no XML escaping here.
                dictionary[dataItem.Type] += String.Format("<item guid=\"{0}\" />", dataItem.Guid.ToString());
            }

            foreach (KeyValuePair<DataType, String> pair in dictionary)
            {
                // Element order follows dictionary enumeration, not input order; only the grouping
                // matters to the reader of this XML.
                dataItemsXml += String.Format("<{0}>{1}</{0}>", pair.Key.ToString().ToLower(), pair.Value);
            }

            dataItemsXml += "</root>";

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@ReturnValue", SqlDbType.Int }
                    }
                };

                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                command.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@NotificationGuid"].Value = notificationSettingGuid;

                command.Parameters.Add("@NotificationNoticeGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@NotificationNoticeGuid"].Value = notificationGuid;

                command.Parameters.Add("@DataItems", SqlDbType.Xml);
                command.Parameters["@DataItems"].Value = dataItemsXml;

                command.Parameters.Add("@StartUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@StartUtcTimestamp"].Value = startUtcTimestamp;

                command.Parameters.Add("@EndUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@EndUtcTimestamp"].Value = endUtcTimestamp;

                command.Parameters.Add("@StartLocalTimestamp", SqlDbType.DateTime);
                command.Parameters["@StartLocalTimestamp"].Value = startLocalTimestamp;

                command.Parameters.Add("@EndLocalTimestamp", SqlDbType.DateTime);
                command.Parameters["@EndLocalTimestamp"].Value = endLocalTimestamp;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ins_NotificationNotice";

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        public static Dictionary<Guid, NotificationData> SelectNotifications(int accountId, NotificationFrequency frequency, DateTime startUtcTimestamp, DateTime endUtcTimestamp)
        {
            return SelectNotifications(accountId, frequency, startUtcTimestamp, endUtcTimestamp, null, null);
        }
        /// <summary>
        /// Uses 1753-01-01, the earliest value SQL Server datetime accepts, and DateTime.MaxValue
        /// to span all time. Indexing [0] throws ArgumentOutOfRangeException when no notice
        /// matches.
        /// </summary>
        public static NotificationData SelectFirstNotification(int accountId, Guid notificationGuid)
        {
            List<NotificationData> notificationList = new List<NotificationData>(SelectNotifications(accountId, null, new DateTime(1753, 1, 1), DateTime.MaxValue, notificationGuid, null).Values);
            return notificationList[0];
        }
        public static List<NotificationData> SelectNotificationsAsList(int accountId, NotificationFrequency? frequency, DateTime startUtcTimestamp, DateTime endUtcTimestamp, Guid? notificationGuid, NotificationSettingType? settingType)
        {
            Dictionary<Guid, NotificationData> notificationDictionary = SelectNotifications(accountId, frequency, startUtcTimestamp, endUtcTimestamp, notificationGuid, settingType);
            NotificationData[] notificationArray = new NotificationData[notificationDictionary.Count];
            notificationDictionary.Values.CopyTo(notificationArray, 0);

            return new List<NotificationData>(notificationArray);
        }
        /// <summary>
        /// A null frequency or setting type is sent as 0 and a null notice guid as Guid.Empty; the
        /// procedure must read these as "no filter".
        /// </summary>
        public static Dictionary<Guid, NotificationData> SelectNotifications(int accountId, NotificationFrequency? frequency, DateTime startUtcTimestamp, DateTime endUtcTimestamp, Guid? notificationGuid, NotificationSettingType? settingType)
        {
            Dictionary<Guid, NotificationData> notifications = new Dictionary<Guid, NotificationData>();

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@ReturnValue", SqlDbType.Int }
                    }
                };
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;

                command.Parameters.Add("@NotificationFrequencyId", SqlDbType.Int);
                command.Parameters["@NotificationFrequencyId"].Value = Utilities.IsNull((frequency.HasValue ? (Int32?)frequency.Value : null), 0);

                command.Parameters.Add("@StartUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@StartUtcTimestamp"].Value = startUtcTimestamp;

                command.Parameters.Add("@EndUtcTimestamp", SqlDbType.DateTime);
                command.Parameters["@EndUtcTimestamp"].Value = endUtcTimestamp;

                command.Parameters.Add("@NotificationNoticeGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@NotificationNoticeGuid"].Value = Utilities.IsNull(notificationGuid, Guid.Empty);
                command.Parameters.Add("@NotificationTypes", SqlDbType.Int);
                command.Parameters["@NotificationTypes"].Value = Utilities.IsNull((settingType.HasValue ? (Int32?)settingType.Value : null), 0);
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationByAccount";

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // A NULL notice guid maps to Guid.Empty, so several such rows collapse into
                    // one entry.
                    Guid tempNotificationGuid = Utilities.IsDbNull(reader["NotificationNoticeGuid"], Guid.Empty);

                    NotificationData notificationData = new NotificationData();
                    notificationData.NotificationGuid = tempNotificationGuid;
                    notificationData.SettingGuid = Utilities.IsDbNull(reader["NotificationGuid"], Guid.Empty);
                    notificationData.SettingName = Utilities.IsDbNull(reader["NotificationName"], string.Empty);
                    notificationData.SentUtcTimestamp = Utilities.IsDbNull(reader["CreateTimestamp"], DateTime.MinValue);
                    notificationData.StartUtcTimestamp = Utilities.IsDbNull(reader["StartUtcTimestamp"], DateTime.MinValue);
                    notificationData.EndUtcTimestamp = Utilities.IsDbNull(reader["EndUtcTimestamp"], DateTime.MinValue);
                    // Local times fall back to the UTC values when NULL.
                    notificationData.StartLocalTimestamp = Utilities.IsDbNull(reader["StartLocalTimestamp"], notificationData.StartUtcTimestamp);
                    notificationData.EndLocalTimestamp = Utilities.IsDbNull(reader["EndLocalTimestamp"], notificationData.EndUtcTimestamp);
                    notificationData.Frequency = (NotificationFrequency)Utilities.IsDbNull(reader["NotificationFrequencyId"], 0);
                    notificationData.DeliveryMethod = (NotificationDeliveryMethod)Utilities.IsDbNull(reader["NotificationMethodId"], (int)NotificationDeliveryMethod.Smtp);

                    notifications[tempNotificationGuid] = notificationData;
                }

                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        Guid tempNotificationGuid = Utilities.IsDbNull(reader["NotificationNoticeGuid"], Guid.Empty);

                        DataItem dataItem = new DataItem()
                        {
                            Type = (DataType)Utilities.IsDbNull(reader["DataTypeId"], (int)DataType.Application),
                            Guid = Utilities.IsDbNull(reader["DataGuid"], Guid.Empty)
                        };

                        // A data item whose notice guid was not in the first result set throws
                        // KeyNotFoundException.
                        notifications[tempNotificationGuid].DataItems.Add(dataItem);
                    }
                }

                connection.Close();
            }

            return notifications;
        }

        /// <summary>
        /// Reads the second table of sel_NotificationExportSettings; with fewer than two tables or
        /// no rows the range keeps its defaults.
        /// </summary>
        public static DateRange SelectNotificationImmediateDates(Guid notificationGuid)
        {
            DateRange range = new DateRange();

            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = notificationGuid;

                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationExportSettings";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds != null && ds.Tables != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
            {
                range.FromDate = (DateTime)ds.Tables[1].Rows[0]["From"];
                range.ToDate = (DateTime)ds.Tables[1].Rows[0]["To"];
            }

            return range;
        }

        /// <summary>
        /// Same procedure as SelectNotificationImmediateDates, read for idle-time columns.
        /// </summary>
        public static IdleTime SelectNotificationIdleTime(Guid notificationGuid)
        {
            IdleTime range = new IdleTime();

            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = notificationGuid;

                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationExportSettings";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds != null && ds.Tables != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
            {

                // Defaults are minutes from midnight: 540 = 9 x 60 is 09:00 and 1020 = 17 x 60 is
                // 17:00. NULL day flags default to false.
                range.StartMinutes = Utilities.IsDbNull(ds.Tables[1].Rows[0]["StartMinutes"], 540);
                range.EndMinutes = Utilities.IsDbNull(ds.Tables[1].Rows[0]["EndMinutes"], 1020);

                range.Mon = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Mon"], false);
                range.Tue = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Tue"], false);
                range.Wed = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Wed"], false);
                range.Thu = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Thu"], false);
                range.Fri = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Fri"], false);
                range.Sat = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Sat"], false);
                range.Sun = Utilities.IsDbNull(ds.Tables[1].Rows[0]["Sun"], false);
            }

            return range;
        }

        /// <summary>
        /// Creates the setting, then adds recipients one call each. The two steps do not share a
        /// transaction, so a failing recipient leaves the setting saved. Returns the guid produced
        /// by the procedure.
        /// </summary>
        public static Guid InsertNotificationSetting(String name, NotificationDeliveryMethod deliveryMethod, NotificationFrequency frequency, NotificationSettingType settingType, NotificationPriority priority, NotificationFileType fileType, Boolean enabled, String notificationSettingXml, String dashboardSettingXml, String exportSettingXml, String userOverviewSettingXml, String reportSettingXml, String dataViewConditionsJSON, String userBehaviorReportSettingXml, String userBehaviorFrequencySettingXml, String idleTimeReportSettingXml, List<NotificationRecipient> recipients, Int32 userId, Int32 accountId,String timeZoneId)
        {
            Guid settingGuid = Guid.Empty;

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "ins_Notification";
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;

                command.Parameters.Add("@NotificationGuid", System.Data.SqlDbType.UniqueIdentifier);
                command.Parameters["@NotificationGuid"].Direction = ParameterDirection.Output;

                command.Parameters.Add("@NotificationName", SqlDbType.NVarChar, 512);
                command.Parameters["@NotificationName"].Value = name;

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;

                command.Parameters.Add("@NotificationMethodId", SqlDbType.Int);
                command.Parameters["@NotificationMethodId"].Value = (Int32)deliveryMethod;

                command.Parameters.Add("@NotificationFrequencyId", SqlDbType.Int);
                command.Parameters["@NotificationFrequencyId"].Value = (Int32)frequency;

                command.Parameters.Add("@UserId", SqlDbType.Int);
                command.Parameters["@UserId"].Value = userId;

                command.Parameters.Add("@NotificationMethodTemplateId", SqlDbType.Int);
                command.Parameters["@NotificationMethodTemplateId"].Value = System.DBNull.Value;

                command.Parameters.Add("@NotificationType", SqlDbType.Int);
                command.Parameters["@NotificationType"].Value = (Int32)settingType;

                command.Parameters.Add("@NotificationPriorityId", SqlDbType.Int);
                command.Parameters["@NotificationPriorityId"].Value = (Int32)priority;

                command.Parameters.Add("@Active", SqlDbType.Bit);
                command.Parameters["@Active"].Value = enabled;

                command.Parameters.Add("@Settings", SqlDbType.Xml);
                command.Parameters["@Settings"].Value = notificationSettingXml;

                // An empty time zone leaves the parameter out so the procedure default applies;
                // UpdateNotificationSetting sends NULL instead.
                if (!String.IsNullOrEmpty(timeZoneId))
                {
                    command.Parameters.Add("@TimeZoneId", SqlDbType.NVarChar, 512);
                    command.Parameters["@TimeZoneId"].Value = timeZoneId;
                }

                // Only the XML argument matching the setting type is sent; the others are ignored.
                if (settingType == NotificationSettingType.Dashboard)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    // Empty strings are turned into NULL, since an empty string is not a valid xml
                    // value.
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(dashboardSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.Export)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(exportSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.UserOverview)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(userOverviewSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.IdleTimeReport)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(idleTimeReportSettingXml, string.Empty, null); 
                }
                else if (settingType == NotificationSettingType.UserBehaviorReport)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(userBehaviorReportSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.UserBehaviorFrequency)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(userBehaviorFrequencySettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.UserActivity || settingType == NotificationSettingType.SummaryUser || settingType == NotificationSettingType.SummaryComputer)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(reportSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.Advanced)
                {
                    // The advanced report may carry JSON conditions and report XML; each is sent
                    // only when non-empty.
                    if (!String.IsNullOrEmpty(dataViewConditionsJSON))
                    {
                        command.Parameters.Add("@JsonSettings", SqlDbType.NVarChar, -1);
                        command.Parameters["@JsonSettings"].Value = dataViewConditionsJSON;
                    }

                    if (!String.IsNullOrEmpty(reportSettingXml))
                    {
                        command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                        command.Parameters["@XmlSettings"].Value = Utilities.IsNull(reportSettingXml, string.Empty, null);
                    }
                }

                command.Parameters.Add("@NotificationFileTypeId", SqlDbType.Int);
                command.Parameters["@NotificationFileTypeId"].Value = (Int32)fileType;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();

                // Output parameters are filled after execution, so this read must follow
                // ExecuteNonQuery.
                settingGuid = (Guid)command.Parameters["@NotificationGuid"].Value;
            }

            if (settingGuid != Guid.Empty && recipients != null)
            {
                foreach (NotificationRecipient recipient in recipients)
                {
                    InsertNotificationRecipient(settingGuid, recipient, userId);
                }
            }

            return settingGuid;
        }

        public static void UpdateAccountNotificationEnable(Int32 accountId, Guid accountNotifiationGuid, Boolean active)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand
                {
                    CommandText = "[Internal].[upd_AccountNotification]",
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    Parameters =
                    {
		                { "@AccountId", SqlDbType.Int }
                    }
                };

                command.Parameters["@AccountId"].Value = accountId;


                command.Parameters.Add("@AccountNotificationGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@AccountNotificationGuid"].Value = accountNotifiationGuid;

                command.Parameters.Add("@Active", SqlDbType.Bit);
                command.Parameters["@Active"].Value = active;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }

        }

        /// <summary>
        /// Nullable arguments are sent as NULL when not given; the procedure decides whether NULL
        /// keeps the stored value. Recipients are upserted afterwards and not removed when absent
        /// from the list.
        /// </summary>
        public static void UpdateNotificationSetting(Guid settingGuid, String name, NotificationDeliveryMethod? deliveryMethod, NotificationFrequency? frequency, NotificationSettingType? settingType, NotificationPriority? priority, NotificationFileType? fileType, Boolean? enabled, String notificationSettingXml, String dashboardSettingXml, String exportSettingXml, String userOverviewSettingXml, String reportSettingXml, String dataViewConditionsJSON, String userBehaviorReportSettingXml, String userBehaviorFrequencySettingXml, String idleTimeReportSettingXml, List<NotificationRecipient> recipients, Int32 userId, Int32 accountId, String timeZoneId)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();

                command.CommandText = "upd_Notification";
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;

                command.Parameters.Add("@NotificationGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@NotificationGuid"].Value = settingGuid;

                command.Parameters.Add("@NotificationName", SqlDbType.NVarChar, 512);
                command.Parameters["@NotificationName"].Value = name;

                command.Parameters.Add("@AccountId", SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;

                command.Parameters.Add("@NotificationMethodId", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationMethodId"].Value = Utilities.IsNull((deliveryMethod.HasValue ? (Int32?)deliveryMethod.Value : null));

                command.Parameters.Add("@NotificationFrequencyId", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationFrequencyId"].Value = Utilities.IsNull((frequency.HasValue ? (Int32?)frequency.Value : null));

                command.Parameters.Add("@UserId", SqlDbType.Int);
                command.Parameters["@UserId"].Value = userId;

                command.Parameters.Add("@NotificationMethodTemplateId", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationMethodTemplateId"].Value = System.DBNull.Value;

                command.Parameters.Add("@NotificationType", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationType"].Value = Utilities.IsNull((settingType.HasValue ? (Int32?)settingType.Value : null));

                command.Parameters.Add("@NotificationPriorityId", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationPriorityId"].Value = Utilities.IsNull((priority.HasValue ? (Int32?)priority.Value : null));

                command.Parameters.Add("@Active", SqlDbType.Bit);
                command.Parameters["@Active"].Value = Utilities.IsNull(enabled);

                command.Parameters.Add("@Settings", SqlDbType.Xml);
                command.Parameters["@Settings"].Value = Utilities.IsNull(notificationSettingXml, string.Empty, null);

                command.Parameters.Add("@TimeZoneId", SqlDbType.NVarChar, 512);
                command.Parameters["@TimeZoneId"].Value = Utilities.IsNull(timeZoneId, string.Empty, null);

                if (settingType == NotificationSettingType.Dashboard)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(dashboardSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.Export)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(exportSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.UserOverview)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(userOverviewSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.IdleTimeReport)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(idleTimeReportSettingXml, string.Empty, null); 
                }
                else if (settingType == NotificationSettingType.UserBehaviorReport)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(userBehaviorReportSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.UserBehaviorFrequency)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(userBehaviorFrequencySettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.UserActivity || settingType == NotificationSettingType.SummaryUser || settingType == NotificationSettingType.SummaryComputer)
                {
                    command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                    command.Parameters["@XmlSettings"].Value = Utilities.IsNull(reportSettingXml, string.Empty, null);
                }
                else if (settingType == NotificationSettingType.Advanced)
                {
                    if (!String.IsNullOrEmpty(dataViewConditionsJSON))
                    {
                        command.Parameters.Add("@JsonSettings", SqlDbType.NVarChar, -1);
                        command.Parameters["@JsonSettings"].Value = dataViewConditionsJSON;
                    }

                    if (!String.IsNullOrEmpty(reportSettingXml))
                    {
                        command.Parameters.Add("@XmlSettings", SqlDbType.Xml);
                        command.Parameters["@XmlSettings"].Value = Utilities.IsNull(reportSettingXml, string.Empty, null);
                    }
                }

                command.Parameters.Add("@NotificationFileTypeId", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationFileTypeId"].Value = Utilities.IsNull((fileType.HasValue ? (Int32?)fileType.Value : null));

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }

            if (settingGuid != Guid.Empty && recipients != null)
            {
                foreach (NotificationRecipient recipient in recipients)
                {
                    InsertNotificationRecipient(settingGuid, recipient, userId);
                }
            }
        }

        /// <summary>
        /// ins_upd_ implies insert-or-update keyed on the setting and address; the address is
        /// limited to 320 characters.
        /// </summary>
        public static void InsertNotificationRecipient(Guid settingGuid, NotificationRecipient recipient, Int32 userId)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandText = "ins_upd_NotificationRecipient",
                    Connection = connection,
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = settingGuid;

                command.Parameters.Add("@Address", System.Data.SqlDbType.NVarChar, 320);
                command.Parameters["@Address"].Value = recipient.Address;

                command.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 512);
                command.Parameters["@Name"].Value = recipient.Name;

                command.Parameters.Add("@Active", System.Data.SqlDbType.Bit);
                command.Parameters["@Active"].Value = recipient.Active;

                command.Parameters.Add("@UserId", SqlDbType.Int);
                command.Parameters["@UserId"].Value = userId;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        public static void DeleteNotificationSetting(Guid settingGuid)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandText = "del_Notification",
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = settingGuid;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }


        public static List<AccountNotification> GetAccountNotifications(int accountId)
        {
            List<AccountNotification> accountNotificationList = new List<AccountNotification>();
            SqlDataReader reader = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@AccountId", System.Data.SqlDbType.Int }
                    },
                };
                command.Parameters["@AccountId"].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "[Internal].[sel_AccountNotifications]";

                connection.Open();
                reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        AccountNotification accountNotification = new AccountNotification();
                        accountNotification.AccountId = accountId;
                        accountNotification.AccountNotificationGuid = Utilities.IsDbNull(reader["AccountNotificationGuid"], Guid.Empty);
                        accountNotification.AccountNotificationName = Utilities.IsDbNull(reader["AccountNotificationName"], string.Empty);
                        accountNotification.AccountNotificationTypeId = Utilities.IsDbNull(reader["AccountNotificationTypeId"], 0);
                        accountNotification.AccountNotificationTypeName = Utilities.IsDbNull(reader["AccountNotificationTypeName"], string.Empty);
                        accountNotification.Active = Utilities.IsDbNull(reader["Active"], false);
                        accountNotification.NotificationFrequencyId = Utilities.IsDbNull(reader["NotificationFrequencyId"], 0);
                        accountNotification.NotificationFrequencyName = Utilities.IsDbNull(reader["NotificationFrequencyName"], string.Empty);
                        accountNotification.CreateTimestamp = Utilities.IsDbNull(reader["CreateTimestamp"], DateTime.MinValue);
                        accountNotification.LastNotifiedTimestamp = Utilities.IsDbNull(reader["LastNotifiedTimestamp"], DateTime.MinValue);

                        accountNotificationList.Add(accountNotification);
                    }
                }
                connection.Close();
            }
            return accountNotificationList;
        }

        /// <summary>
        /// Runs one further query per row to load recipients, so a list of n settings costs n + 1
        /// round trips.
        /// </summary>
        public static List<NotificationMetaData> GetNotifications(int accountId, NotificationSettingType? settingType)
        {
            List<NotificationMetaData> notificationList = new List<NotificationMetaData>();
            SqlDataReader reader = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@AccountId", System.Data.SqlDbType.Int }
                    },
                };
                command.Parameters["@AccountId"].Value = accountId;

                command.Parameters.Add("@NotificationTypes", System.Data.SqlDbType.Int);
                command.Parameters["@NotificationTypes"].Value = Utilities.IsNull((settingType.HasValue ? (int?)settingType.Value : null));

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationByAccountFullList";

                connection.Open();
                reader = command.ExecuteReader();

                if (reader != null)
                {
                    while (reader.Read())
                    {
                        NotificationMetaData notification = new NotificationMetaData();
                        notification.AccountId = accountId;
                        notification.SettingGuid = Utilities.IsDbNull(reader["NotificationGuid"], Guid.Empty);
                        notification.SettingName = Utilities.IsDbNull(reader["NotificationName"], string.Empty);
                        notification.SettingTypeId = Utilities.IsDbNull(reader["NotificationTypeId"], 0);
                        notification.SettingTypeName = Utilities.IsDbNull(reader["NotificationTypeName"], string.Empty);
                        notification.CreateTimestamp = Utilities.IsDbNull(reader["CreateTimestamp"], DateTime.MinValue);
                        notification.ModifyTimestamp = Utilities.IsDbNull(reader["ModifyTimestamp"], DateTime.MinValue);
                        notification.Enabled = Utilities.IsDbNull(reader["Active"], false);
                        notification.FrequencyId = Utilities.IsDbNull(reader["NotificationFrequencyId"], 0);
                        notification.FrequencyName = Utilities.IsDbNull(reader["NotificationFrequencyName"], string.Empty);
                        notification.DeliveryMethodId = Utilities.IsDbNull(reader["NotificationMethodId"], (int)NotificationDeliveryMethod.Smtp);
                        // LastSentTimestamp stays null when never sent instead of using
                        // DateTime.MinValue.
                        notification.LastSentTimestamp = Utilities.NullableIsDbNull<DateTime>(reader["LastSentTimestamp"], null);
                        notification.FileTypeId = Utilities.IsDbNull(reader["NotificationFileTypeId"], (int)NotificationFileType.JPEG);

                        notification.Recipients = GetRecipients(notification.SettingGuid);

                        notificationList.Add(notification);
                    }
                }
                connection.Close();
            }
            return notificationList;
        }

        public static List<WebsiteBlockCategory> GetWebsiteBlockCategories(Guid settingGuid)
        {
            List<WebsiteBlockCategory> websiteBlockCategoryList = new List<WebsiteBlockCategory>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlParameter[] parms = new SqlParameter[] { SqlClientHelper.AddInParam("@NotificationGuid", SqlDbType.UniqueIdentifier, settingGuid), };
                SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "sel_NotificationWebsiteBlockCategory", SqlConfiguration.DefaultCommandTimeout, parms);
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        WebsiteBlockCategory websiteBlockCategory = new WebsiteBlockCategory();
                        websiteBlockCategory.Id = int.Parse(reader["WebsiteBlockCategoryId"].ToString());
                        websiteBlockCategory.Name = reader["CategoryName"].ToString();
                        websiteBlockCategoryList.Add(websiteBlockCategory);
                    }
                }
            }
            return websiteBlockCategoryList;
        }

        public static List<Entity> GetGroups(Guid settingGuid)
        {
            List<Entity> groups = new List<Entity>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlParameter[] parms = new SqlParameter[] { SqlClientHelper.AddInParam("@NotificationId", SqlDbType.UniqueIdentifier, settingGuid), };
                SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "sel_NotificationGroup", SqlConfiguration.DefaultCommandTimeout, parms);
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Entity entity = new Entity();
                        entity.Id = int.Parse(reader["GroupId"].ToString());
                        entity.Name = reader["GroupName"].ToString();
                        groups.Add(entity);
                    }
                }
            }
            return groups;
        }

        public static List<Logon> GetLogons(Guid settingGuid)
        {
            List<Logon> allLogons = new List<Logon>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@NotificationId", System.Data.SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationId"].Value = settingGuid;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationGroupLogon";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);

                    // Reads only the second table; the first is not used here, and fewer than two
                    // tables throws.
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        Logon allLogon = new Logon();
                        // Direct casts need int columns; bigint or NULL values throw
                        // InvalidCastException.
                        allLogon.LogonId = (int)ds.Tables[1].Rows[i]["LogonId"];
                        allLogon.LogonName = ds.Tables[1].Rows[i]["LogonName"].ToString();
                        allLogon.GroupId = (int)ds.Tables[1].Rows[i]["GroupId"];
                        allLogon.GroupName = ds.Tables[1].Rows[i]["GroupName"].ToString();
                        allLogons.Add(allLogon);
                    }
                }
            }

            return allLogons;
        }

        public static List<Policy> GetPolicies(Guid settingGuid)
        {
            List<Policy> policies = new List<Policy>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlParameter[] parms = new SqlParameter[] { SqlClientHelper.AddInParam("@NotificationGuid", SqlDbType.UniqueIdentifier, settingGuid), };
                SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "sel_NotificationPolicy", SqlConfiguration.DefaultCommandTimeout, parms);
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        Policy policy = new Policy();
                        policy.Id = int.Parse(reader["PolicyId"].ToString());
                        policy.Name = reader["PolicyName"].ToString();
                        policies.Add(policy);
                    }
                }
            }

            return policies;
        }

        public static List<DashboardWidgetSetting> GetDashboardWidgets(Guid settingGuid)
        {
            List<DashboardWidgetSetting> dashboardWidgets = new List<DashboardWidgetSetting>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlParameter[] parms = new SqlParameter[] { SqlClientHelper.AddInParam("@NotificationGuid", SqlDbType.UniqueIdentifier, settingGuid), };
                SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "sel_NotificationDashboardWidgetSettings", SqlConfiguration.DefaultCommandTimeout, parms);
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // Title and Description are cast directly, so NULL values throw.
                        DashboardWidgetSetting widget = new DashboardWidgetSetting((Guid)reader["DashboardWidgetGuid"], (string)reader["Title"], (string)reader["Description"], (Int32)reader["Position"], (DashboardWidgetType)Enum.Parse(typeof(DashboardWidgetType), (string)reader["type"], true));
                        dashboardWidgets.Add(widget);
                    }
                }
            }

            return dashboardWidgets;
        }

        public static List<PatternSet> GetAlertWordCategories(Guid settingGuid)
        {
            List<PatternSet> alertWordCategories = new List<PatternSet>();
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlParameter[] parms = new SqlParameter[] { SqlClientHelper.AddInParam("@NotificationGuid", SqlDbType.UniqueIdentifier, settingGuid), };
                SqlDataReader reader = SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "sel_Notification_KeyphraseGroup_Keyphrase", SqlConfiguration.DefaultCommandTimeout, parms);
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        PatternSet alertWordCategory = new PatternSet();
                        alertWordCategory.Id = int.Parse(reader["KeyphraseGroupId"].ToString());
                        alertWordCategory.Name = reader["KeyphraseGroupName"].ToString();
                        alertWordCategory.Occurrences = int.Parse(reader["MinimumKeyphraseMatches"].ToString());
                        alertWordCategories.Add(alertWordCategory);
                    }
                }
            }

            return alertWordCategories;
        }

        public static List<NotificationRecipient> GetRecipients(Guid settingGuid)
        {
            List<NotificationRecipient> recipientList = new List<NotificationRecipient>();

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandText = "sel_NotificationRecipient",
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = settingGuid;

                connection.Open();

                SqlDataReader reader = command.ExecuteReader();
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        recipientList.Add(new NotificationRecipient(Utilities.IsDbNull(reader["Address"], string.Empty), Utilities.IsDbNull(reader["Name"], string.Empty), Utilities.IsDbNull(reader["BounceCount"], (Int64)0), Utilities.IsDbNull(reader["Active"], true)));
                    }
                }

                connection.Close();
            }

            return recipientList;
        }

        /// <summary>
        /// Builds the settings XML: groups and website categories as flat elements, keyword groups
        /// wrapped in &lt;keyphrasegroups&gt; with minkeyphrasematches fixed at "1" whatever the
        /// category's Occurrences.
        /// </summary>
        private static string GetNotificationSettingsXml(List<PatternSet> AlertWordCategories, List<WebsiteBlockCategory> WebsiteBlockCategories, List<Entity> Groups, List<Policy> Policies)
        {
            string xml = "<root>";

            if (Groups != null && Groups.Count > 0)
            {
                foreach (Entity groupCategory in Groups)
                {
                    xml += string.Format("<group id=\"{0}\" />", groupCategory.Id);
                }
            }

            if (AlertWordCategories != null && AlertWordCategories.Count > 0)
            {
                xml += "<keyphrasegroups>";
                foreach (PatternSet alertWordCategory in AlertWordCategories)
                {
                    xml += string.Format("<group id=\"{0}\" minkeyphrasematches=\"1\"/>", alertWordCategory.Id);
                }
                xml += "</keyphrasegroups>";
            }

            if (WebsiteBlockCategories != null && WebsiteBlockCategories.Count > 0)
            {
                foreach (WebsiteBlockCategory websiteBlockCategory in WebsiteBlockCategories)
                {
                    xml += string.Format("<websiteblockcategory id=\"{0}\" />", websiteBlockCategory.Id);
                }
            }

            if (Policies != null && Policies.Count > 0)
            {
                foreach (Policy policy in Policies)
                {
                    xml += string.Format("<policy id=\"{0}\" />", policy.Id);
                }
            }

            xml += "</root>";
            return xml;
        }

        private static string GetDashboardNotificationSettingsXml(List<DashboardWidgetSetting> DashboardWidgets)
        {
            string xml = "<root>";

            if (DashboardWidgets != null && DashboardWidgets.Count > 0)
            {
                foreach (DashboardWidgetSetting widget in DashboardWidgets)
                {
                    // Writes the type as its lower-cased string attribute, read back
                    // case-insensitively when loading.
                    xml += string.Format("<widget id=\"{0}\" position=\"{1}\" type=\"{2}\" />", widget.WidgetGuid, widget.Position, EnumStringAttribute.GetStringValue(widget.WidgetType).ToLower());
                }
            }

            xml += "</root>";
            return xml;
        }

        /// <summary>
        /// Rows are per computer; they are grouped into one notification per account, taking
        /// recipients and the external company id from the first row of that account.
        /// </summary>
        public static List<DeadAgentNotification> SelectDeadAgentNotifications()
        {
            List<DeadAgentNotification> deadAgentNotificationList = new List<DeadAgentNotification>();

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_DeadAgentNotify";

                DataSet ds = new DataSet();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(ds);

                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        int id = (int)ds.Tables[0].Rows[i]["AccountId"];
                        bool found = false;

                        // Linear scan per row makes grouping quadratic in the number of accounts.
                        foreach (DeadAgentNotification notification in deadAgentNotificationList)
                        {
                            if (notification.AccountId == id)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            // DataTable.Select filter; id is an int so the expression stays well
                            // formed.
                            DataRow[] rows = ds.Tables[0].Select("AccountId =" + id); //The computers with the same id
                            if (rows != null && rows.Length > 0)
                            {
                                DeadAgentNotification deadAgentNotification = new DeadAgentNotification();
                                deadAgentNotification.AccountId = id;
                                deadAgentNotification.Recipients = rows[0]["Recipients"].ToString();
                                deadAgentNotification.ConnectWiseCompanyId = rows[0]["ConnectWiseCompanyId"].ToString();

                                foreach (DataRow row in rows)
                                {
                                    DeadAgent deadAgent = new DeadAgent();
                                    deadAgent.Id = (int)row["ComputerId"];
                                    deadAgent.Name = row["ComputerName"].ToString();
                                    deadAgent.Threshold = (int)row["DeadAgentThreshold"];
                                    // Integer division from hours to days: 72 becomes 3, and 30
                                    // becomes 1.
                                    deadAgent.Threshold = (deadAgent.Threshold / 24);
                                    deadAgent.Status = (DeadAgentStatus)Enum.Parse(typeof(DeadAgentStatus), row["DeadAgentStatusId"].ToString());
                                    deadAgent.LastCheckin = Utilities.IsDbNull(row["LastCheckinTimestamp"], DateTime.MinValue);
                                    deadAgent.UtcOffset = Utilities.IsDbNull(row["UtcOffset"], 0);
                                    deadAgentNotification.DeadAgents.Add(deadAgent);
                                }

                                deadAgentNotificationList.Add(deadAgentNotification);
                            }
                        }
                    }
                }
            }

            return deadAgentNotificationList;
        }

        public static List<AlertWord> SelectAlertWordNotification(string alertWordXml)
        {
            List<AlertWord> alertWordList = new List<AlertWord>();
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@AlertWordXml", SqlDbType.Xml }
                    }
                };
                command.Parameters["@AlertWordXml"].Value = alertWordXml;

                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_AlertWordNotification";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    AlertWord alertWord = new AlertWord(ds.Tables[0].Rows[i]["KeyphraseText"].ToString(), ds.Tables[0].Rows[i]["KeyphraseGroupName"].ToString(), ds.Tables[0].Rows[i]["DataType"].ToString(), (int)ds.Tables[0].Rows[i]["Occurrences"], ds.Tables[0].Rows[i]["ComputerName"].ToString(), ds.Tables[0].Rows[i]["LogonName"].ToString());
                    alertWordList.Add(alertWord);
                }
            }

            return alertWordList;
        }

        public static List<WebsiteSummary> SelectWebsiteSummaryNotification(string websiteSummaryXml)
        {
            List<WebsiteSummary> websiteSummaryList = new List<WebsiteSummary>();
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@WebsiteSummaryXml", SqlDbType.Xml }
                    }
                };
                command.Parameters["@WebsiteSummaryXml"].Value = websiteSummaryXml;

                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_WebsiteSummaryNotification";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    WebsiteSummary websiteSummary = new WebsiteSummary(ds.Tables[0].Rows[i]["WebsiteDomainName"].ToString(), ds.Tables[0].Rows[i]["WebsiteCategoryName"].ToString(), (int)ds.Tables[0].Rows[i]["Visits"], (int)ds.Tables[0].Rows[i]["Duration"], ds.Tables[0].Rows[i]["ComputerName"].ToString(), ds.Tables[0].Rows[i]["LogonName"].ToString());
                    websiteSummaryList.Add(websiteSummary);
                }
            }

            return websiteSummaryList;
        }

        public static List<WebsiteSummaryRecordedData> SelectWebsiteSummaryRecordedData(string websiteSummaryRecordedDataXml)
        {
            List<WebsiteSummaryRecordedData> websiteSummaryRecordedDataList = new List<WebsiteSummaryRecordedData>();
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@WebsiteSummaryRecordedDataXml", SqlDbType.Xml }
                    }
                };
                command.Parameters["@WebsiteSummaryRecordedDataXml"].Value = websiteSummaryRecordedDataXml;

                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_WebsiteSummaryRecordedData";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    WebsiteSummaryRecordedData websiteSummaryRecordedDataXmlItem = new WebsiteSummaryRecordedData(ds.Tables[0].Rows[i]["WebsiteDomainName"].ToString(), ds.Tables[0].Rows[i]["WebsiteCategoryName"].ToString(), ds.Tables[0].Rows[i]["ComputerName"].ToString(), ds.Tables[0].Rows[i]["LogonName"].ToString(), (int)ds.Tables[0].Rows[i]["Duration"], ds.Tables[0].Rows[i]["WindowTitle"].ToString(), (DateTime)ds.Tables[0].Rows[i]["CaptureTimestamp"]);
                    websiteSummaryRecordedDataList.Add(websiteSummaryRecordedDataXmlItem);
                }
            }

            return websiteSummaryRecordedDataList;
        }

        public static NotificationUserBehaviourOption SelectUserBehaviourOption(int accountId)
        {
            NotificationUserBehaviourOption userBehaviourOption = new NotificationUserBehaviourOption();
            Dictionary<string, List<NotificationTypeOption>> optionsDictionary = new Dictionary<string, List<NotificationTypeOption>>();
            userBehaviourOption.OptionsList = new List<List<NotificationTypeOption>>();
            userBehaviourOption.WebsiteCategories = new List<IdNameObject>();
            userBehaviourOption.EmailTypes = new List<IdNameObject>();
            userBehaviourOption.ImTypes = new List<IdNameObject>();
            userBehaviourOption.KeyphraseGroups = new List<IdNameObject>();
            userBehaviourOption.ScreenshotTypes = new List<IdNameObject>();
            userBehaviourOption.FileActionTypes = new List<IdNameObject>();

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    Parameters =
                    {
                        { "@NotificationTypeId", System.Data.SqlDbType.Int }
                    }
                };
                // The enum is assigned directly to an Int parameter; it is sent as its numeric
                // value.
                command.Parameters["@NotificationTypeId"].Value = NotificationSettingType.UserBehaviorFrequency;

                command.Parameters.Add("@AccountId", System.Data.SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_NotificationTypeOption";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    DataSet ds = new DataSet();
                    adapter.Fill(ds);

                    // Options are grouped by DataType; each group becomes one list in OptionsList,
                    // in dictionary order.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        NotificationTypeOption typeOption = new NotificationTypeOption();
                        typeOption.Id = ((Guid)ds.Tables[0].Rows[i]["NotificationTypeOptionId"]).ToString("D");
                        typeOption.NotificationType = Convert.ToUInt32(ds.Tables[0].Rows[i]["NotificationTypeId"]);
                        typeOption.Description = ds.Tables[0].Rows[i]["Description"].ToString();
                        typeOption.Query = ds.Tables[0].Rows[i]["Query"].ToString();
                        typeOption.DataType = ds.Tables[0].Rows[i]["DataType"].ToString();

                        if (!optionsDictionary.ContainsKey(typeOption.DataType))
                        {
                            optionsDictionary.Add(typeOption.DataType, new List<NotificationTypeOption>());
                        }
                        optionsDictionary[typeOption.DataType].Add(typeOption);
                    }

                    // Tables 1 to 6 are read by fixed index; the procedure must return all seven
                    // sets in this order or the missing index throws.
                    for (int j = 0; j < ds.Tables[1].Rows.Count; j++)
                    {
                        IdNameObject websiteItem = new IdNameObject();
                        websiteItem.Id = (int)ds.Tables[1].Rows[j]["Id"];
                        websiteItem.Name = ds.Tables[1].Rows[j]["Name"].ToString();

                        userBehaviourOption.WebsiteCategories.Add(websiteItem);
                    }

                    for (int j = 0; j < ds.Tables[2].Rows.Count; j++)
                    {
                        IdNameObject emailItem = new IdNameObject();
                        emailItem.Id = (int)ds.Tables[2].Rows[j]["Id"];
                        emailItem.Name = ds.Tables[2].Rows[j]["Name"].ToString();

                        userBehaviourOption.EmailTypes.Add(emailItem);
                    }

                    for (int j = 0; j < ds.Tables[3].Rows.Count; j++)
                    {
                        IdNameObject imItem = new IdNameObject();
                        imItem.Id = (int)ds.Tables[3].Rows[j]["Id"];
                        imItem.Name = ds.Tables[3].Rows[j]["Name"].ToString();

                        userBehaviourOption.ImTypes.Add(imItem);
                    }

                    for (int j = 0; j < ds.Tables[4].Rows.Count; j++)
                    {
                        IdNameObject keyphraseItem = new IdNameObject();
                        keyphraseItem.Id = (int)ds.Tables[4].Rows[j]["Id"];
                        keyphraseItem.Name = ds.Tables[4].Rows[j]["Name"].ToString();

                        userBehaviourOption.KeyphraseGroups.Add(keyphraseItem);
                    }

                    for (int j = 0; j < ds.Tables[5].Rows.Count; j++)
                    {
                        IdNameObject screenshotItem = new IdNameObject();
                        screenshotItem.Id = (int)ds.Tables[5].Rows[j]["Id"];
                        screenshotItem.Name = ds.Tables[5].Rows[j]["Name"].ToString();

                        userBehaviourOption.ScreenshotTypes.Add(screenshotItem);
                    }

                    for (int j = 0; j < ds.Tables[6].Rows.Count; j++)
                    {
                        IdNameObject fileActionItem = new IdNameObject();
                        fileActionItem.Id = (int)ds.Tables[6].Rows[j]["Id"];
                        fileActionItem.Name = ds.Tables[6].Rows[j]["Name"].ToString();

                        userBehaviourOption.FileActionTypes.Add(fileActionItem);
                    }

                }
            }
            foreach (KeyValuePair<string, List<NotificationTypeOption>> item in optionsDictionary)
            {
                userBehaviourOption.OptionsList.Add(item.Value);
            }

            return userBehaviourOption;
        }

        /// <summary>
        /// Overloads chain toward the full form, leaving later arguments as null so their
        /// parameters are omitted.
        /// </summary>
        public static void InsertUpdateKidDevice(string deviceUDID, string token, string osVersion, bool? osType)
        {
            InsertUpdateKidDevice(deviceUDID, token, osVersion, osType, string.Empty, null);
        }


        public static void InsertUpdateKidDevice(string deviceUDID, string token, string osVersion, bool? osType, string softwareVersion, bool? pauseState)
        {
            InsertUpdateKidDevice(deviceUDID, token, osVersion, osType, softwareVersion, pauseState, null, null, null);
        }

        public static void InsertUpdateKidDevice(string deviceUDID, string token, string osVersion, bool? osType, string softwareVersion, bool? pauseState, bool? deviceAdministrator, bool? accessibility, bool? usageAccess)
        {

            InsertUpdateKidDevice(deviceUDID, token, osVersion, osType, softwareVersion, pauseState, deviceAdministrator, accessibility, usageAccess, null);
        }

        public static void InsertUpdateKidDevice(string deviceUDID, string token, string osVersion, bool? osType, string softwareVersion, bool? pauseState, bool? deviceAdministrator, bool? accessibility, bool? usageAccess, int? batteryLevel)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ins_upd_KidDevice";


                command.Parameters.Add("@DeviceUDID", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@DeviceUDID"].Value = deviceUDID;

                // Empty text and null flags leave the parameter out, letting the procedure keep
                // the current value or its default.
                if (!String.IsNullOrEmpty(token))
                {
                    command.Parameters.Add("@Token", System.Data.SqlDbType.NVarChar, 4000);
                    command.Parameters["@Token"].Value = token;
                }

                if (!String.IsNullOrEmpty(osVersion))
                {
                    command.Parameters.Add("@OSVersion", System.Data.SqlDbType.NVarChar, 10);
                    command.Parameters["@OSVersion"].Value = osVersion;
                }

                if (osType.HasValue)
                {
                    command.Parameters.Add("@OSType", System.Data.SqlDbType.Int);
                    // osType true is sent as 1, false as 0.
                    command.Parameters["@OSType"].Value = ((bool)osType ? 1 : 0);
                }

                if (!String.IsNullOrEmpty(softwareVersion))
                {
                    command.Parameters.Add("@SoftwareVersion", System.Data.SqlDbType.NVarChar, 16);
                    command.Parameters["@SoftwareVersion"].Value = softwareVersion;
                }

                if (pauseState.HasValue)
                {
                    command.Parameters.Add("@PauseState", System.Data.SqlDbType.Bit);
                    command.Parameters["@PauseState"].Value = (bool)pauseState;
                }

                if (deviceAdministrator.HasValue)
                {
                    command.Parameters.Add("@DeviceAdministrator", System.Data.SqlDbType.Bit);
                    command.Parameters["@DeviceAdministrator"].Value = (bool)deviceAdministrator;
                }

                if (accessibility.HasValue)
                {
                    command.Parameters.Add("@Accessibility", System.Data.SqlDbType.Bit);
                    command.Parameters["@Accessibility"].Value = (bool)accessibility;
                }

                if (usageAccess.HasValue)
                {
                    command.Parameters.Add("@UsageAccess", System.Data.SqlDbType.Bit);
                    command.Parameters["@UsageAccess"].Value = (bool)usageAccess;
                }

                if (batteryLevel.HasValue)
                {
                    command.Parameters.Add("@BatteryLevel", System.Data.SqlDbType.Int);
                    command.Parameters["@BatteryLevel"].Value = (int)batteryLevel;
                }

                // The return value is requested but not read by this method.
                command.Parameters.Add("@ReturnValue", SqlDbType.Bit);
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();


            }
        }

        public static void InsertUpdateKidDeviceCommandHistory(int computerId, string deviceUDID, string token, string messageId, Command commandId, int commandStatus, string message)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ins_upd_KidDeviceCommandHistory";


                command.Parameters.Add("@ComputerId", System.Data.SqlDbType.Int);
                command.Parameters["@ComputerId"].Value = computerId;

                command.Parameters.Add("@DeviceUDID", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@DeviceUDID"].Value = deviceUDID;

                if (!String.IsNullOrEmpty(token))
                {
                    command.Parameters.Add("@Token", System.Data.SqlDbType.NVarChar, -1);
                    command.Parameters["@Token"].Value = token;
                }

                if (!String.IsNullOrEmpty(messageId))
                {
                    command.Parameters.Add("@MessageId", System.Data.SqlDbType.NVarChar, -1);
                    command.Parameters["@MessageId"].Value = messageId;
                }

                command.Parameters.Add("@CommandId", System.Data.SqlDbType.Int);
                command.Parameters["@CommandId"].Value = (int)commandId;

                // -1 means no status; the parameter is then left out.
                if (commandStatus != -1)
                {
                    command.Parameters.Add("@CommandStatus", System.Data.SqlDbType.Int);
                    command.Parameters["@CommandStatus"].Value = commandStatus;
                }

                if (!String.IsNullOrEmpty(message))
                {
                    command.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, -1);
                    command.Parameters["@Message"].Value = message;
                }
                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();


            }
        }

        /// <summary>
        /// Returns the procedure's return value read as a Boolean; any non-zero code gives true.
        /// </summary>
        public static bool InsertUpdateParentDevice(string email, string deviceUDID, string token, string osVersion, bool osType, bool loginState)
        {
            bool result = false;

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "ins_upd_ParentDevice";

                if (!String.IsNullOrEmpty(email))
                {
                    command.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar, 320);
                    command.Parameters["@UserName"].Value = email;
                }

                command.Parameters.Add("@DeviceUDID", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@DeviceUDID"].Value = deviceUDID;

                if (!String.IsNullOrEmpty(token))
                {
                    command.Parameters.Add("@Token", System.Data.SqlDbType.NVarChar, 4000);
                    command.Parameters["@Token"].Value = token;
                }

                if (!String.IsNullOrEmpty(osVersion))
                {
                    command.Parameters.Add("@OSVersion", System.Data.SqlDbType.NVarChar, 10);
                    command.Parameters["@OSVersion"].Value = osVersion;
                }

                command.Parameters.Add("@OSType", System.Data.SqlDbType.Int);
                command.Parameters["@OSType"].Value = (osType ? 1 : 0);

                command.Parameters.Add("@LoginState", System.Data.SqlDbType.Int);
                command.Parameters["@LoginState"].Value = (loginState ? 1 : 0);

                command.Parameters.Add("@ReturnValue", SqlDbType.Bit);
                command.Parameters["@ReturnValue"].Direction = ParameterDirection.ReturnValue;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();

                // Read after execution, as the return value is set only then.
                result = Convert.ToBoolean(command.Parameters["@ReturnValue"].Value);
            }


            return result;
        }
        public static List<ParentDeviceNotification> SelectParentDeviceNotifications()
        {
            List<ParentDeviceNotification> parentDeviceNotification = new List<ParentDeviceNotification>();
            DataSet ds = null;
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_ParentDeviceNotifications";

                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    ds = new DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    ParentDeviceNotification pdno = new ParentDeviceNotification();
                    pdno.Id = (int)ds.Tables[0].Rows[i]["Id"];
                    pdno.ParentDeviceNotificationCaseId = (int)ds.Tables[0].Rows[i]["ParentDeviceNotificationCaseId"];
                    pdno.Token = ds.Tables[0].Rows[i]["Token"].ToString();
                    pdno.UserId = Utilities.IsDbNull(ds.Tables[0].Rows[i]["UserId"],0);
                    pdno.DeviceUDID = ds.Tables[0].Rows[i]["DeviceUDID"].ToString();
                    pdno.PushMessage = ds.Tables[0].Rows[i]["PushMessage"].ToString();
                    // A NULL OSType defaults to true.
                    pdno.OsType = Utilities.IsDbNull(ds.Tables[0].Rows[i]["OSType"], true);

                    parentDeviceNotification.Add(pdno);
                }
            }

            return parentDeviceNotification;
        }

        public static void DeleteParentDevice(int id)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandText = "del_ParentDevice",
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    Parameters =
                    {
                        { "@Id", SqlDbType.Int }
                    }
                };
                command.Parameters["@Id"].Value = id;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        public static void InsertParentDeviceNotificationHistory(Guid parentDeviceNotificationId, ParentDeviceNotificationStatus parentDeviceNotificationStatusId, int parentDeviceNotificationCaseId, int userId, string deviceUDID, string message)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandText = "ins_ParentDeviceNotificationHistory",
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    Parameters =
                    {
                        { "@ParentDeviceNotificationId", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@ParentDeviceNotificationId"].Value = parentDeviceNotificationId;

                command.Parameters.Add("@ParentDeviceNotificationStatusId", System.Data.SqlDbType.Int);
                command.Parameters["@ParentDeviceNotificationStatusId"].Value = (int)parentDeviceNotificationStatusId;

                command.Parameters.Add("@ParentDeviceNotificationCaseId", System.Data.SqlDbType.Int);
                command.Parameters["@ParentDeviceNotificationCaseId"].Value = parentDeviceNotificationCaseId;

                command.Parameters.Add("@UserId", System.Data.SqlDbType.Int);
                command.Parameters["@UserId"].Value = userId;

                command.Parameters.Add("@DeviceUDID", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@DeviceUDID"].Value = deviceUDID;

                command.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 4000);
                command.Parameters["@Message"].Value = message;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        public static List<SummaryOnlineActivityAccountTimeZone> SelectSummaryOnlineActivityAccountTimeZones()
        {
            List<SummaryOnlineActivityAccountTimeZone> summaryOnlineActivityAccountTimeZoneList = new List<SummaryOnlineActivityAccountTimeZone>();
            System.Data.DataSet ds = null;

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                command.Connection = connection;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "sel_SummaryOnlineActivityAccountTimeZone";

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    ds = new System.Data.DataSet();
                    adapter.Fill(ds);
                }
            }
            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                for(int i = 0;i<ds.Tables[0].Rows.Count;i++)
                {
                    SummaryOnlineActivityAccountTimeZone summaryOnlineActivityAccountTimeZone = new SummaryOnlineActivityAccountTimeZone();
                    summaryOnlineActivityAccountTimeZone.AccountId = Utilities.IsDbNull(ds.Tables[0].Rows[i]["AccountId"], 0);
                    summaryOnlineActivityAccountTimeZone.TimeZone = Utilities.IsDbNull(ds.Tables[0].Rows[i]["TimeZoneId"], string.Empty);
                    summaryOnlineActivityAccountTimeZoneList.Add(summaryOnlineActivityAccountTimeZone);
                }
            }

            return summaryOnlineActivityAccountTimeZoneList;
        }

        public static List<SummaryOnlineActivity> SelectAccountSummaryOnlineActivityNotification(int accountId, DateTime startLocalTime, DateTime endLocalTime, DateTime startUtcTime, DateTime endUtcTime)
        {
            List<SummaryOnlineActivity> summaryOnlineActivityList = new List<SummaryOnlineActivity>();
            System.Data.DataSet ds = null;

            using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand
                {
                    Connection = connection,
                    CommandType = System.Data.CommandType.StoredProcedure,
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    CommandText = "sel_AccountSummaryOnlineActivity",
                    Parameters = {
                            { "@AccountId", System.Data.SqlDbType.Int }
                }
                };
                command.Parameters["@AccountId"].Value = accountId;

                command.Parameters.Add("@StartLocalTime", System.Data.SqlDbType.DateTime);
                command.Parameters["@StartLocalTime"].Value = startLocalTime;

                command.Parameters.Add("@EndLocalTime", System.Data.SqlDbType.DateTime);
                command.Parameters["@EndLocalTime"].Value = endLocalTime;

                command.Parameters.Add("@StartUtcTime", System.Data.SqlDbType.DateTime);
                command.Parameters["@StartUtcTime"].Value = startUtcTime;

                command.Parameters.Add("@EndUtcTime", System.Data.SqlDbType.DateTime);
                command.Parameters["@EndUtcTime"].Value = endUtcTime;

                using (System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command))
                {
                    ds = new System.Data.DataSet();
                    adapter.Fill(ds);
                }
            }

            if (ds.Tables != null && ds.Tables.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    SummaryOnlineActivity summaryOnlineActivity = new SummaryOnlineActivity();
                    summaryOnlineActivity.AccountId = Utilities.IsDbNull(ds.Tables[0].Rows[i]["AccountId"], 0);
                    summaryOnlineActivity.AlertWordTotal = Utilities.IsDbNull(ds.Tables[0].Rows[i]["AlertWordTotal"], 0);
                    summaryOnlineActivity.CallTotal = Utilities.IsDbNull(ds.Tables[0].Rows[i]["CallTotal"], 0);
                    summaryOnlineActivity.Incoming = Utilities.IsDbNull(ds.Tables[0].Rows[i]["Incoming"], 0);
                    summaryOnlineActivity.Outgoing = Utilities.IsDbNull(ds.Tables[0].Rows[i]["Outgoing"], 0);
                    summaryOnlineActivity.PhotoTotal = Utilities.IsDbNull(ds.Tables[0].Rows[i]["PhotoTotal"], 0);
                    summaryOnlineActivity.Received = Utilities.IsDbNull(ds.Tables[0].Rows[i]["Received"], 0);
                    summaryOnlineActivity.Searches = Utilities.IsDbNull(ds.Tables[0].Rows[i]["Searches"], 0);
                    summaryOnlineActivity.Sent = Utilities.IsDbNull(ds.Tables[0].Rows[i]["Sent"], 0);
                    summaryOnlineActivity.SitesVisited = Utilities.IsDbNull(ds.Tables[0].Rows[i]["SitesVisited"], 0);
                    summaryOnlineActivity.Email = Utilities.IsDbNull(ds.Tables[0].Rows[i]["Email"], string.Empty);
                    summaryOnlineActivity.FirstName = Utilities.IsDbNull(ds.Tables[0].Rows[i]["FirstName"], string.Empty);
                    summaryOnlineActivity.LastName = Utilities.IsDbNull(ds.Tables[0].Rows[i]["LastName"], string.Empty);
                    summaryOnlineActivityList.Add(summaryOnlineActivity);
                }
            }
            return summaryOnlineActivityList;
        }

        public static void InsertSummaryOnlineActivityNotificationHistory(Guid summaryOnlineActivityNotificationId, SummaryOnlineActivityNotificationStatus summaryOnlineActivityNotificationStatusId, int accountId, string email, string firstName, string lastName, int received, int sent, int photoTotal, int incoming, int outgoing, int callTotal, int sitesVisited, int searches, int alertWordTotal, string message, Guid runGuid)
        {

            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.CommandText = "ins_SummaryOnlineActivityNotificationHistory";
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;

                command.Parameters.Add("@SummaryOnlineActivityNotificationId", System.Data.SqlDbType.UniqueIdentifier);
                command.Parameters["@SummaryOnlineActivityNotificationId"].Value = summaryOnlineActivityNotificationId;

                command.Parameters.Add("@SummaryOnlineActivityNotificationStatusId", System.Data.SqlDbType.Int);
                command.Parameters["@SummaryOnlineActivityNotificationStatusId"].Value = (int)summaryOnlineActivityNotificationStatusId;

                command.Parameters.Add("@AccountId", System.Data.SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;

                command.Parameters.Add("@Email", System.Data.SqlDbType.NVarChar, 320);
                command.Parameters["@Email"].Value = email;

                command.Parameters.Add("@FirstName", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@FirstName"].Value = firstName;

                command.Parameters.Add("@LastName", System.Data.SqlDbType.NVarChar, 50);
                command.Parameters["@LastName"].Value = lastName;

                command.Parameters.Add("@Received", System.Data.SqlDbType.Int);
                command.Parameters["@Received"].Value = received;

                command.Parameters.Add("@Sent", System.Data.SqlDbType.Int);
                command.Parameters["@Sent"].Value = sent;

                command.Parameters.Add("@PhotoTotal", System.Data.SqlDbType.Int);
                command.Parameters["@PhotoTotal"].Value = photoTotal;

                command.Parameters.Add("@Incoming", System.Data.SqlDbType.Int);
                command.Parameters["@Incoming"].Value = incoming;

                command.Parameters.Add("@Outgoing", System.Data.SqlDbType.Int);
                command.Parameters["@Outgoing"].Value = outgoing;

                command.Parameters.Add("@CallTotal", System.Data.SqlDbType.Int);
                command.Parameters["@CallTotal"].Value = callTotal;

                command.Parameters.Add("@SitesVisited", System.Data.SqlDbType.Int);
                command.Parameters["@SitesVisited"].Value = sitesVisited;

                command.Parameters.Add("@Searches", System.Data.SqlDbType.Int);
                command.Parameters["@Searches"].Value = searches;

                command.Parameters.Add("@AlertWordTotal", System.Data.SqlDbType.Int);
                command.Parameters["@AlertWordTotal"].Value = alertWordTotal;

                if (!String.IsNullOrEmpty(message))
                {
                    command.Parameters.Add("@Message", SqlDbType.NVarChar, -1);
                    command.Parameters["@Message"].Value = message;
                }

                command.Parameters.Add("@RunGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@RunGuid"].Value = runGuid;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Direct casts require non-NULL int columns for id, account, account type, user and
        /// OSType; the optional columns fall back to 0, empty or DateTime.MinValue.
        /// </summary>
        public static List<PushNotificationQueue> SelectPushNotificationQueue()
        {
            List<PushNotificationQueue> pushNotificationQueueList = new List<PushNotificationQueue>();

            
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {

                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.CommandText = "[dbo].[sel_PushNotificationQueue]";

                DataSet ds = new DataSet();
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                adapter.Fill(ds);

                if (ds.Tables != null && ds.Tables.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        PushNotificationQueue pushNotificationQueue = new PushNotificationQueue();
                        pushNotificationQueue.PushNotificationQueueId = (int)ds.Tables[0].Rows[i]["PushNotificationQueueId"];
                        pushNotificationQueue.AccountId = (int)ds.Tables[0].Rows[i]["AccountId"];
                        pushNotificationQueue.AccountType = (AccountType)(int)ds.Tables[0].Rows[i]["AccountType"];
                        pushNotificationQueue.UserId = (int)ds.Tables[0].Rows[i]["UserId"];
                        pushNotificationQueue.Token = ds.Tables[0].Rows[i]["Token"].ToString();
                        pushNotificationQueue.OSType = (int)ds.Tables[0].Rows[i]["OSType"];
                        pushNotificationQueue.MergeTags = ds.Tables[0].Rows[i]["MergeTags"].ToString();
                        pushNotificationQueue.Template = ds.Tables[0].Rows[i]["Template"].ToString();
                        pushNotificationQueue.ComputerId = Utilities.IsDbNull(ds.Tables[0].Rows[i]["ComputerId"], 0);
                        pushNotificationQueue.ComputerName = Utilities.IsDbNull(ds.Tables[0].Rows[i]["ComputerName"],string.Empty);
                        pushNotificationQueue.LogonId = Utilities.IsDbNull(ds.Tables[0].Rows[i]["LogonId"], 0);
                        pushNotificationQueue.LogonName = Utilities.IsDbNull(ds.Tables[0].Rows[i]["LogonName"], string.Empty);
                        pushNotificationQueue.CreateTimestamp = Utilities.IsDbNull(ds.Tables[0].Rows[i]["CreateTimestamp"],DateTime.MinValue);
                        pushNotificationQueue.CaptureTimestamp = Utilities.IsDbNull(ds.Tables[0].Rows[i]["CaptureTimestamp"],DateTime.MinValue);
                        pushNotificationQueue.DataType= (DataType)Utilities.IsDbNull(ds.Tables[0].Rows[i]["DataTypeId"], 0);

                        pushNotificationQueueList.Add(pushNotificationQueue);
                    }
                }
            }

            return pushNotificationQueueList;
        }

        public static void InsertPushNotificationQueue(int accountId, int userId, int computerId, int logonId, PushNotificationType type)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "ins_PushNotificationQueue";
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;

                command.Parameters.Add("@AccountId", System.Data.SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;


                // Ids of 0 or less are treated as absent and left out of the call.
                if (userId > 0)
                {
                    command.Parameters.Add("@UserId", System.Data.SqlDbType.Int);
                    command.Parameters["@UserId"].Value = userId;
                }
                
                if (computerId > 0)
                {
                    command.Parameters.Add("@ComputerId", System.Data.SqlDbType.Int);
                    command.Parameters["@ComputerId"].Value = computerId;
                }

                if (logonId > 0)
                {
                    command.Parameters.Add("@LogonId", System.Data.SqlDbType.Int);
                    command.Parameters["@LogonId"].Value = logonId;
                }

                command.Parameters.Add("@PushNotificationTypeId", System.Data.SqlDbType.Int);
                // The enum is sent as its numeric value.
                command.Parameters["@PushNotificationTypeId"].Value = type;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }
        public static void InsertPushNotificationQueue(int accountId, int userId, int computerId, int logonId, PushNotificationType type, DateTime captureTimestamp, DataType dataType)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "ins_PushNotificationQueue";
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;

                command.Parameters.Add("@AccountId", System.Data.SqlDbType.Int);
                command.Parameters["@AccountId"].Value = accountId;
                
                
                if (userId > 0)
                {
                    command.Parameters.Add("@UserId", System.Data.SqlDbType.Int);
                    command.Parameters["@UserId"].Value = userId;
                }
                
                if (computerId > 0)
                {
                    command.Parameters.Add("@ComputerId", System.Data.SqlDbType.Int);
                    command.Parameters["@ComputerId"].Value = computerId;
                }

                if (logonId > 0)
                {
                    command.Parameters.Add("@LogonId", System.Data.SqlDbType.Int);
                    command.Parameters["@LogonId"].Value = logonId;
                }

                command.Parameters.Add("@CaptureTimestamp", SqlDbType.DateTime);
                command.Parameters["@CaptureTimestamp"].Value = captureTimestamp;

                command.Parameters.Add("@DataTypeId", SqlDbType.Int);
                command.Parameters["@DataTypeId"].Value = (int)dataType;

                command.Parameters.Add("@PushNotificationTypeId", System.Data.SqlDbType.Int);
                command.Parameters["@PushNotificationTypeId"].Value = type;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        public static void UpdatePushNotificationQueue(int pushNotificationQueueId, bool processed, bool error, string content, string message)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "upd_PushNotificationQueue";
                command.CommandType = CommandType.StoredProcedure;
                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;

                command.Parameters.Add("@PushNotificationQueueId", System.Data.SqlDbType.Int);
                command.Parameters["@PushNotificationQueueId"].Value = pushNotificationQueueId;

                command.Parameters.Add("@Processed", System.Data.SqlDbType.Bit);
                command.Parameters["@Processed"].Value = processed;

                command.Parameters.Add("@Error", System.Data.SqlDbType.Bit);
                command.Parameters["@Error"].Value = error;

                command.Parameters.Add("@Content", System.Data.SqlDbType.NVarChar, -1);
                command.Parameters["@Content"].Value = content;

                // The system message is sent only when non-empty; @Content is always sent, NULL
                // included.
                if(!String.IsNullOrEmpty(message)) {
                    command.Parameters.Add("@SystemMessage", System.Data.SqlDbType.NVarChar, -1);
                    command.Parameters["@SystemMessage"].Value = message;
                }
            
                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }

        /// <summary>
        /// Records that one data item produced a notice for the given guid.
        /// </summary>
        public static void InsertNotificationInstance(Guid dataGuid, DataType dataType, Guid notificationGuid)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand
                {
                    CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
                    Connection = connection,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "ins_NotificationInstance",
                    Parameters =
                    {
                        { "@NotificationGuid", SqlDbType.UniqueIdentifier }
                    }
                };
                command.Parameters["@NotificationGuid"].Value = notificationGuid;

                command.Parameters.Add("@DataGuid", SqlDbType.UniqueIdentifier);
                command.Parameters["@DataGuid"].Value = dataGuid;

                command.Parameters.Add("@DataTypeId", SqlDbType.Int);
                command.Parameters["@DataTypeId"].Value = (Int32)dataType;

                connection.Open();

                command.ExecuteNonQuery();

                connection.Close();
            }
        }
    }
}

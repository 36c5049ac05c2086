/*
 * Runs the stored procedures behind the dashboard and turns their results into entity lists. It
 * fetches a widget's data rows for a filter set, lists the available or active widgets, saves and
 * reads a user's dashboard profile settings, and maps widget guids to titles. Each method creates
 * its own connection and command, reads the whole result, and returns it. The methods share no
 * state and need no call order. SelectAvailableWidgets and GetGuidTitle call the same procedure
 * and only shape its rows differently.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using Priretia.Entities;
using Priretia.Entities.Monitors;
using Priretia.Entities.MetaData;

namespace MitaLor {
	/// <summary>
	/// Collection of methods that help to maintain the Dashboard
	/// </summary>
	public static class Dashboard {
		#region Methods

		/// <summary>
		/// Turns the filters into procedure parameters, then maps each result row to an entity.
		/// Column 0 is the label, column 1 is the numeric value, and every later column becomes a
		/// name/value pair in AdditionalData. Column names are kept, so the procedure's columns
		/// decide what the widget shows.
		/// </summary>
		public static List<DashboardWidgetDataEntity> SelectWidgetData(int accountId, DataFilter filters, int recordCount, Guid dashboardWidgetGuid, bool areTimestampsUtc) {
			var widgetData = new List<DashboardWidgetDataEntity>();

			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand();
				// Setup SP parameters

				cmd.Parameters.Add("@AccountId", SqlDbType.Int);
				cmd.Parameters["@AccountId"].Value = accountId;

				cmd.Parameters.Add("@ComputerId", SqlDbType.Int);
				// Only the first computer id is sent, and ComputerIds is indexed without a check,
				// so it must be non-null and non-empty.
				cmd.Parameters["@ComputerId"].Value = Utilities.IsNull(filters.ComputerIds[0], -1);

				cmd.Parameters.Add("@LogonAlias", SqlDbType.NVarChar, 128);
				cmd.Parameters["@LogonAlias"].Value = Utilities.IsNull(((filters.LogonAliases != null && filters.LogonAliases.Count > 0) ? filters.LogonAliases[0] : null), string.Empty, null);

				cmd.Parameters.Add("@GroupId", SqlDbType.Int);
				// The first group id always goes to @GroupId when any exist, even when the full
				// list is also sent below.
				if(filters.GroupIds != null && filters.GroupIds.Count > 0) {
					cmd.Parameters["@GroupId"].Value = Utilities.IsNull(filters.GroupIds[0], -1);
				}
				else {
					cmd.Parameters["@GroupId"].Value = DBNull.Value;
				}

				cmd.Parameters.Add("@GroupIds", SqlDbType.VarChar, -1);
				// The list goes to @GroupIds only when there are two or more ids; for example [3,
				// 7] becomes "3,7". A single group travels only through @GroupId.
				if(filters.GroupIds != null && filters.GroupIds.Count > 1) {
					var groups = string.Empty;
					foreach(int t in filters.GroupIds) {
						groups += string.Format("{0},", t);
					}
					groups = groups.TrimEnd(',');
					cmd.Parameters["@GroupIds"].Value = groups;
				}
				else {
					cmd.Parameters["@GroupIds"].Value = DBNull.Value;
				}

				cmd.Parameters.Add("@LogonIds", SqlDbType.VarChar, -1);
				if(filters.LogonIds != null && filters.LogonIds.Count > 0) {
					var logons = string.Empty;
					// Ids of -1 are dropped; for example [-1, 5, 9] becomes "5,9". If every id is
					// -1, the string ends up empty and DBNull is sent instead.
					foreach(int i in filters.LogonIds) {
						if(i != -1)
							logons += string.Format("{0},", i);
					}
					logons = logons.TrimEnd(',');
					if(!string.IsNullOrEmpty(logons)) {
						cmd.Parameters["@LogonIds"].Value = logons;
					}
					else {
						cmd.Parameters["@LogonIds"].Value = DBNull.Value;
					}
				}
				else {
					cmd.Parameters["@LogonIds"].Value = DBNull.Value;
				}

				cmd.Parameters.Add("@StartTimestamp", SqlDbType.DateTime);
				// The flag picks which pair of bounds is sent, UTC or local, and it is also passed
				// on so the procedure knows which kind it got.
				cmd.Parameters["@StartTimestamp"].Value = areTimestampsUtc ? filters.StartUtcTimestamp : filters.StartLocalTimestamp;

				cmd.Parameters.Add("@EndTimestamp", SqlDbType.DateTime);
				cmd.Parameters["@EndTimestamp"].Value = areTimestampsUtc ? filters.EndUtcTimestamp : filters.EndLocalTimestamp;

				cmd.Parameters.Add("@AreTimestampsUtc", SqlDbType.Bit);
				cmd.Parameters["@AreTimestampsUtc"].Value = areTimestampsUtc;

				cmd.Parameters.Add("@OutputUtcOffset", SqlDbType.Int);
				if(!string.IsNullOrEmpty(filters.TimeZoneId)) {
					// The offset is taken at the start of the range and sent in minutes; for
					// example, a zone at UTC-5 at that moment gives -300. An unknown zone id makes
					// FindSystemTimeZoneById throw.
					var currOffset = TimeZoneInfo.FindSystemTimeZoneById(filters.TimeZoneId).GetUtcOffset(filters.StartLocalTimestamp);
					cmd.Parameters["@OutputUtcOffset"].Value = (int)currOffset.TotalMinutes;
				}
				else {
					cmd.Parameters["@OutputUtcOffset"].Value = DBNull.Value;
				}

				cmd.Parameters.Add("@RecordLimit", SqlDbType.Int);
				cmd.Parameters["@RecordLimit"].Value = recordCount;

				cmd.Parameters.Add("@DashboardWidgetGuid", SqlDbType.UniqueIdentifier);
				cmd.Parameters["@DashboardWidgetGuid"].Value = dashboardWidgetGuid;

				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_DashProcedureExecution";
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

				conn.Open();
				var rdr = cmd.ExecuteReader();
				if(rdr != null) {
					while(rdr.Read()) {
						var value = Utilities.IsDbNull(rdr[0], string.Empty);
						// Any column whose name contains "date", in any case, is parsed with the
						// current culture and rewritten as a short date ("d"). A value that does
						// not parse throws a FormatException.
						if(rdr.GetName(0).ToLower().Contains("date")) {
							value = DateTime.Parse(value, CultureInfo.CurrentCulture.DateTimeFormat).ToString("d");

						}

						var wDataE = new DashboardWidgetDataEntity(
								value,
								rdr.GetName(0),
								Utilities.IsDbNull(rdr[1], default(long)),
								rdr.GetName(1));
						for(var j = 2; j < rdr.FieldCount; j++) {
							// Extra columns use ToString, so a DBNull becomes an empty string. In
							// a "date" column, that empty string then fails DateTime.Parse.
							value = rdr[j].ToString();
							if(rdr.GetName(j).ToLower().Contains("date")) {
								value = DateTime.Parse(value, CultureInfo.CurrentCulture.DateTimeFormat).ToString("d");

							}
							wDataE.AdditionalData.Add(new KeyValuePair<string, string>(rdr.GetName(j), value));
						}
						widgetData.Add(wDataE);
					}
				}
				conn.Close();
			}
			return widgetData;
		}

		/// <summary>
		/// Widget type comes from a name parsed without regard to case, and an unknown name makes
		/// Enum.Parse throw. Category and data type are cast straight from their integer ids.
		/// </summary>
		public static List<DashboardWidgetEntity> SelectAvailableWidgets(int accountId) {
			var availableWidgets = new List<DashboardWidgetEntity>();

			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					Parameters = {
						{ "@AccountId", SqlDbType.Int }
					}
				};
				cmd.Parameters["@AccountId"].Value = accountId;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_DashAvailableModules";
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

				conn.Open();
				var rdr = cmd.ExecuteReader();
				if(rdr != null) {
					while(rdr.Read()) {
						var type = (DashboardWidgetType)Enum.Parse(typeof(DashboardWidgetType), (string)rdr["DashboardWidgetTypeName"], true);
						availableWidgets.Add(new DashboardWidgetEntity(
							(Guid)rdr["DashboardWidgetGuid"],
							(string)rdr["Title"],
							(string)rdr["Description"],
							type,
							(DashboardWidgetCategory)(int)rdr["DashboardWidgetCategoryId"],
							(DataType)(int)rdr["DataTypeId"])
							);
					}
				}
				conn.Close();
			}
			return availableWidgets;
		}

		/// <summary>
		/// Takes no account or user filter and leaves the widget type unset, filling only guid,
		/// title, description, category and data type.
		/// </summary>
		public static List<DashboardWidget> SelectActiveWidgets() {
			var availableWidgets = new List<DashboardWidget>();

			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					Connection = conn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "sel_DashboardWidgets",
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout
				};

				conn.Open();
				var rdr = cmd.ExecuteReader();
				if(rdr != null) {
					while(rdr.Read()) {
						var dashboardWidget = new DashboardWidget();
						dashboardWidget.WidgetGuid = (Guid)rdr["DashboardWidgetGuid"];
						dashboardWidget.Title = (string)rdr["Title"];
						dashboardWidget.Description = (string)rdr["Description"];
						dashboardWidget.WidgetCategory = (DashboardWidgetCategory)(int)rdr["DashboardWidgetCategoryId"];
						dashboardWidget.DataType = (DataType)(int)rdr["DataTypeId"];

						availableWidgets.Add(dashboardWidget);
					}
				}
				conn.Close();
			}
			return availableWidgets;
		}

		/// <summary>
		/// Stores the whole dashboard profile as one XML value under the fixed setting name
		/// "Dashboard" for the user.
		/// </summary>
		public static void UpdateProfile(int userId, string profileXml) {
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					Parameters = {
						{ "@UserId", SqlDbType.Int }
					}
				};
				cmd.Parameters["@UserId"].Value = userId;
				cmd.Parameters.Add("@SettingName", SqlDbType.VarChar, 30);
				cmd.Parameters["@SettingName"].Value = "Dashboard";
				cmd.Parameters.Add("@SettingValue", SqlDbType.Xml);
				cmd.Parameters["@SettingValue"].Value = profileXml;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "ins_upd_UserProfile";
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}

		/// <summary>
		/// Rows are buffered into a DataSet and mapped after the connection is disposed. Each
		/// widget's position is its row order plus one, so the first row gets 1.
		/// </summary>
		public static List<DashboardWidgetSetting> GetSettings(int userId) {
			var settings = new List<DashboardWidgetSetting>();
			DataSet data = null;
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					Parameters = {
						{ "@UserId", SqlDbType.Int }
					}
				};
				cmd.Parameters["@UserId"].Value = userId;
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_UserProfileDashBoardSettings";

				using(var adapter = new SqlDataAdapter(cmd)) {

					data = new DataSet();
					adapter.Fill(data);
				}
			}

			// With no result table the empty list is returned.
			if(data.Tables.Count > 0)
				for(var i = 0; i < data.Tables[0].Rows.Count; i++) {
					var setting = new DashboardWidgetSetting(
						(Guid)data.Tables[0].Rows[i]["DashboardWidgetGuid"],
						data.Tables[0].Rows[i]["Title"].ToString(),
						data.Tables[0].Rows[i]["Description"].ToString(),
						i + 1,
						(DashboardWidgetType)Enum.Parse(typeof(DashboardWidgetType), data.Tables[0].Rows[i]["type"].ToString(), true),
						(DataType)(int)data.Tables[0].Rows[i]["DataTypeId"]
						);

					settings.Add(setting);
				}
			return settings;
		}

		/// <summary>
		/// Keys are the guid in string form. A guid that repeats overwrites the earlier title
		/// through the indexer rather than throwing.
		/// </summary>
		public static Dictionary<string, string> GetGuidTitle(int accountId) {
			var guidList = new Dictionary<string, string>();
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					Parameters = {
						{ "@AccountId", SqlDbType.Int }
					}
				};
				cmd.Parameters["@AccountId"].Value = accountId;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_DashAvailableModules";
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;

				conn.Open();
				var rdr = cmd.ExecuteReader();
				if(rdr != null) {
					while(rdr.Read()) {
						guidList[rdr["DashboardWidgetGuid"].ToString()] = (string)rdr["Title"];
					}
				}
				conn.Close();
			}
			return guidList;
		}
		#endregion
	}
}

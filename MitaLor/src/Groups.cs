/*
 * Reads and writes group records through stored procedures: it finds the group for a computer and
 * logon, creates and renames groups, and stores or reads a group's named settings. Each method
 * opens its own connection and command, and the outputs are read only after the command has run.
 * The methods share no state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.MetaData;

namespace MitaLor {
	public static class Groups {
		public static Int32 GetGroupId(Int32 computerId, Int32 logonId) {
			var groupId = 0;

			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand();

				var parms = new SqlParameter[4];
				parms[0] = new SqlParameter("@ReturnValue", SqlDbType.Int);
				parms[0].Direction = ParameterDirection.ReturnValue;
				parms[1] = new SqlParameter("@ComputerId", SqlDbType.Int);
				parms[1].Value = computerId;
				parms[2] = new SqlParameter("@LogonId", SqlDbType.Int);
				parms[2].Value = logonId;
				parms[3] = new SqlParameter("@GroupId", SqlDbType.Int);
				parms[3].Direction = ParameterDirection.Output;

				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_GroupId";
				cmd.Parameters.AddRange(parms);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// Output values are filled in only after ExecuteNonQuery returns, so this check
				// must come after execution.
				if(parms[3].Value is int) {
					groupId = (int)parms[3].Value;
				}
			}

			return groupId;
		}

		/// <summary>
		/// Inserts a group. Outputs the new group id value.
		/// </summary>
		public static Int32 InsertGroup(Int32 accountId, String groupName, Guid guid) {
			var groupId = 0;

			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					Connection = conn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "ins_Group",
					Parameters = {
						{ "@AccountId", SqlDbType.Int }
					}
				};
				cmd.Parameters["@AccountId"].Value = accountId;
				cmd.Parameters.Add("@GroupName", SqlDbType.NVarChar);
				cmd.Parameters["@GroupName"].Value = groupName;
				cmd.Parameters.Add("@GroupId", SqlDbType.Int);
				cmd.Parameters["@GroupId"].Direction = ParameterDirection.Output;
				cmd.Parameters.Add("@Guid", SqlDbType.UniqueIdentifier);
				cmd.Parameters["@Guid"].Value = guid;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// Convert.ToInt32 throws an InvalidCastException if @GroupId comes back as DBNull,
				// so the procedure must always set it.
				groupId = Convert.ToInt32(cmd.Parameters["@GroupId"].Value);
			}

			return groupId;
		}

		/// <summary>
		/// A setting can be picked by id, by name, or by both. Its value is sent as sql_variant, so
		/// the caller's object keeps its own SQL type.
		/// </summary>
		public static void UpdateSetting(Int32 groupId, Int32? settingId, String settingName, Object value) {
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand();
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "upd_GroupSetting";
				cmd.Parameters.Add("@GroupId", SqlDbType.Int);
				cmd.Parameters["@GroupId"].Value = groupId;
				cmd.Parameters.Add("@SettingId", SqlDbType.Int);
				cmd.Parameters["@SettingId"].Value = Utilities.IsNull<int>(settingId);
				cmd.Parameters.Add("@SettingName", SqlDbType.NVarChar, 50);
				cmd.Parameters["@SettingName"].Value = Utilities.IsNull(settingName, string.Empty, null);
				cmd.Parameters.Add("@Value", SqlDbType.Variant);
				cmd.Parameters["@Value"].Value = Utilities.IsNull(value);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}

		/// <summary>
		/// Returns the first row's Value as a string. It returns an empty string when there is no
		/// table, no row, or the value is DBNull.
		/// </summary>
		public static String GetStringSetting(Int32 groupId, Int32? settingId, String settingName) {
			var value = String.Empty;
			var ds = new DataSet();
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand();
				cmd.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
				cmd.Connection = conn;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sel_GroupSetting";
				cmd.Parameters.Add("@GroupId", SqlDbType.Int);
				cmd.Parameters["@GroupId"].Value = groupId;
				cmd.Parameters.Add("@SettingId", SqlDbType.Int);
				cmd.Parameters["@SettingId"].Value = Utilities.IsNull<int>(settingId);
				cmd.Parameters.Add("@SettingName", SqlDbType.NVarChar, 50);
				cmd.Parameters["@SettingName"].Value = Utilities.IsNull(settingName, string.Empty, null);

				// Fill opens the closed connection and closes it again itself, which is why Open
				// is never called here.
				var sda = new SqlDataAdapter(cmd);
				sda.Fill(ds, "settings");
			}
			if(ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
				if(ds.Tables[0].Rows[0]["Value"] != DBNull.Value) {
					value = ds.Tables[0].Rows[0]["Value"].ToString();
				}
			}
			return value;
		}

		/// <summary>
		/// Renames the group.
		/// </summary>
		public static void Rename(Int32 groupId, String groupName) {
			using(var conn = new SqlConnection(SqlConfiguration.DefaultConnectionString)) {
				var cmd = new SqlCommand {
					CommandTimeout = SqlConfiguration.DefaultCommandTimeout,
					Connection = conn,
					CommandType = CommandType.StoredProcedure,
					CommandText = "upd_Group",
					Parameters = {
						{ "@GroupId", SqlDbType.Int }
					}
				};
				cmd.Parameters["@GroupId"].Value = groupId;
				// A name longer than the 50 characters set here is cut to that length when sent.
				cmd.Parameters.Add("@GroupName", SqlDbType.NVarChar, 50);
				cmd.Parameters["@GroupName"].Value = groupName;

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
		}
	}
}

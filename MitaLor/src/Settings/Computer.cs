/*
 * Reads and writes per-computer settings through SQL Server stored procedures. Each overload
 * without a connection string forwards to its counterpart, passing
 * SqlConfiguration.DefaultConnectionString. Every call builds its own connection and command, and
 * the connection is disposed when its using block ends. Reads fill a DataSet and look only at the
 * first row of the first result table, giving a default when nothing comes back.
 */
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.Core;
using Priretia.Entities.MetaData;

namespace MitaLor.Settings
{
  public class Computer
  {
    /// <summary>
    /// Uses the default connection string; callers that need another database call the overload
    /// that takes one.
    /// </summary>
    public static void UpdateComputerSetting(int computerId, string settingName, object settingValue)
    {
      Computer.UpdateComputerSetting(SqlConfiguration.DefaultConnectionString, computerId, settingName, settingValue);
    }

    public static void UpdateComputerSetting(string connectionString, int computerId, string settingName, object settingValue)
    {
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        // The collection initializer only declares @ComputerId as Int; its value is assigned after
        // the command is built.
        SqlCommand command = new SqlCommand()
        {
          Parameters =
					{
						{ "@ComputerId", SqlDbType.Int },
					}
        };
        command.Parameters["@ComputerId"].Value = computerId;
        command.Parameters.Add("@SettingName", SqlDbType.NVarChar, 50);
        command.Parameters["@SettingName"].Value = settingName;
        // Declared as sql_variant so settings of different CLR types can share one object
        // parameter.
        command.Parameters.Add("@Value", SqlDbType.Variant);
        command.Parameters["@Value"].Value = settingValue;

        command.Connection = connection;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "upd_ComputerSetting";
        // The connection must be opened by hand here, since ExecuteNonQuery does not open it.
        connection.Open();
        command.ExecuteNonQuery();
        connection.Close();
      }
    }

    public static object GetComputerSetting(int computerId, string settingName)
    {
      return Computer.GetComputerSetting(SqlConfiguration.DefaultConnectionString, computerId, settingName);
    }

    public static object GetComputerSetting(string connectionString, int computerId, string settingName)
    {
      object result = null;

      DataSet ds = null;
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        SqlCommand command = new SqlCommand()
        {
          Parameters =
					{
						{ "@ComputerId", SqlDbType.Int },
					}
        };
        command.Parameters["@ComputerId"].Value = computerId;
        command.Parameters.Add("@SettingName", SqlDbType.NVarChar, 50);
        command.Parameters["@SettingName"].Value = settingName;

        command.Connection = connection;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "sel_ComputerSetting";
        // SqlDataAdapter.Fill opens the closed connection itself and closes it again, so no Open
        // call is needed.
        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
        {
          ds = new DataSet();
          adapter.Fill(ds);
        }
      }

      // If the procedure returns no table or no row, result stays null.
      if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
      {
        // A database NULL in the Value column comes back as DBNull.Value, not null, so callers may
        // need to check for both.
        result = ds.Tables[0].Rows[0]["Value"];
      }

      return result;
    }

    public static bool GetiOSDataReadyNotificationStatus(string connectionString, int computerId)
    {
      // Stays false when the procedure returns no row.
      bool result = false;

      DataSet ds = null;
      using (SqlConnection connection = new SqlConnection(connectionString))
      {
        SqlCommand command = new SqlCommand()
        {
          Parameters =
					{
						{ "@ComputerId", SqlDbType.Int },
					}
        };
        command.Parameters["@ComputerId"].Value = computerId;

        command.Connection = connection;
        command.CommandType = CommandType.StoredProcedure;
        command.CommandText = "sel_iOSDataReadyNotificationStatus";
        using (SqlDataAdapter adapter = new SqlDataAdapter(command))
        {
          ds = new DataSet();
          adapter.Fill(ds);
        }
      }

      if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
      {
        result = Utilities.IsDbNull<bool>(ds.Tables[0].Rows[0]["iOSDataReadyNotificationEnabled"], true);
      }

      return result;  
    }
  }
}

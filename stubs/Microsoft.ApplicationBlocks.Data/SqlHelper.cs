// Stands in for SqlHelper of Microsoft's Data Access Application Block v2 (Microsoft.ApplicationBlocks.Data), in
// the customised form MitaLor calls: every overload takes an extra int commandTimeout after the command text.
// Only the four overloads MitaLor calls are here, written over the framework's System.Data.SqlClient.
using System.Data;
using System.Data.SqlClient;

namespace Microsoft.ApplicationBlocks.Data
{
    public sealed class SqlHelper
    {
        private SqlHelper() { }

        public static int ExecuteNonQuery(SqlConnection connection, string spName, int commandTimeout, params SqlParameter[] commandParameters)
        {
            return ExecuteNonQuery(connection, CommandType.StoredProcedure, spName, commandTimeout, commandParameters);
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            using (SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandTimeout, commandParameters, out mustCloseConnection))
            {
                int result = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                if (mustCloseConnection)
                    connection.Close();
                return result;
            }
        }

        public static DataSet ExecuteDataset(SqlConnection connection, string spName, int commandTimeout, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            using (SqlCommand cmd = PrepareCommand(connection, CommandType.StoredProcedure, spName, commandTimeout, commandParameters, out mustCloseConnection))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                da.Fill(ds);
                cmd.Parameters.Clear();
                if (mustCloseConnection)
                    connection.Close();
                return ds;
            }
        }

        /// <summary>
        /// A connection opened here is closed when the reader is closed.
        /// </summary>
        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, int commandTimeout, params SqlParameter[] commandParameters)
        {
            bool mustCloseConnection;
            SqlCommand cmd = PrepareCommand(connection, commandType, commandText, commandTimeout, commandParameters, out mustCloseConnection);
            // Output parameters stay on the command until the reader is closed, so they are not cleared here.
            return mustCloseConnection ? cmd.ExecuteReader(CommandBehavior.CloseConnection) : cmd.ExecuteReader();
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, int commandTimeout, SqlParameter[] commandParameters, out bool mustCloseConnection)
        {
            mustCloseConnection = connection.State != ConnectionState.Open;
            if (mustCloseConnection)
                connection.Open();

            SqlCommand cmd = new SqlCommand(commandText, connection);
            cmd.CommandType = commandType;
            cmd.CommandTimeout = commandTimeout;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    if (p == null)
                        continue;
                    // As in the application block, an unset input value is sent as NULL.
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                        p.Value = System.DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}

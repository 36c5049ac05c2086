using System;
using System.Data;
using System.Data.SqlClient;

namespace BelveVo.WebWatcher.Helpers
{
    /// <summary>
    /// Builds the SqlParameters handed to SqlHelper. A null value is sent as NULL.
    /// </summary>
    public static class SqlClientHelper
    {
        public static SqlParameter AddInParam(string name, SqlDbType type, object value)
        {
            SqlParameter parameter = new SqlParameter(name, type);
            parameter.Direction = ParameterDirection.Input;
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        /// <summary>
        /// A size of -1 stands for max (varchar(max), nvarchar(max)).
        /// </summary>
        public static SqlParameter AddInParam(string name, SqlDbType type, int size, object value)
        {
            SqlParameter parameter = AddInParam(name, type, value);
            parameter.Size = size;
            return parameter;
        }

        /// <summary>
        /// The value is the parameter's starting value; the procedure's output replaces it after
        /// the call.
        /// </summary>
        public static SqlParameter AddOutParam(string name, SqlDbType type, object value)
        {
            SqlParameter parameter = AddInParam(name, type, value);
            parameter.Direction = ParameterDirection.InputOutput;
            return parameter;
        }
    }
}

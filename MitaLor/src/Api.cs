/*
 * Checks a user name and password hash against the database by running the stored procedure
 * sel_ApiUser on a fresh connection, then turns its two output parameters into a user id and a
 * success flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Priretia.Entities.MetaData;

namespace MitaLor
{
    public static class Api
    {
        public static bool Login(string username, string passwordHash, out int userId)
        {
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand();
                // Results are read back by array index, so the order here must match the indexes
                // used in the direction settings and result reads below.
                SqlParameter[] parameters = { 
                                                new SqlParameter("@ReturnValue", SqlDbType.Int),
                                                new SqlParameter("@UserName", SqlDbType.NVarChar, 500),
                                                new SqlParameter("@PasswordHash", SqlDbType.NVarChar, 500),
                                                new SqlParameter("@Success", SqlDbType.Bit),
                                                new SqlParameter("@ApiUserId", SqlDbType.Int)
                                            };

                parameters[0].Direction = ParameterDirection.ReturnValue;
                parameters[1].Value = username;
                parameters[2].Value = passwordHash;
                parameters[3].Direction = ParameterDirection.Output;
                parameters[4].Direction = ParameterDirection.Output;

                command.CommandTimeout = SqlConfiguration.DefaultCommandTimeout;
                command.Connection = connection;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sel_ApiUser";
                command.Parameters.AddRange(parameters);

                connection.Open();
                // No rows are read; the procedure reports only through output parameters, which
                // are filled once execution finishes.
                command.ExecuteNonQuery();
                connection.Close();

                // A NULL id from the procedure comes back as 0.
                userId = parameters[4].Value is DBNull ? 0 : (int)parameters[4].Value;
                // A NULL success flag counts as a failed login, so false is returned.
                return !(parameters[3].Value is DBNull)? (bool)parameters[3].Value : false;
            }
        }
    }
}

using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using Priretia.Entities.MetaData;

namespace MitaLor.Example
{
    /// <summary>
    /// Signs an API user in with MitaLor.Api.Login, once with the right password and once with a wrong one, through
    /// the SQL Server stand-in (stubs/SqlServer/sqlserver.sh start) that App.config points at.
    /// </summary>
    internal static class Program
    {
        private const string UserName = "example-api";

        private static void Main()
        {
            // MitaLor has no job that creates API users, so the example adds its own (once) with the password hash
            // that callers pass to Login: here the SHA-1 of the password, in hex.
            using (SqlConnection connection = new SqlConnection(SqlConfiguration.DefaultConnectionString))
            {
                SqlCommand command = new SqlCommand("INSERT INTO dbo.apiuser (username, passwordhash) SELECT @UserName, @PasswordHash WHERE NOT EXISTS (SELECT 1 FROM dbo.apiuser WHERE username = @UserName)", connection);
                command.Parameters.AddWithValue("@UserName", UserName);
                command.Parameters.AddWithValue("@PasswordHash", Hash("correct horse"));
                connection.Open();
                command.ExecuteNonQuery();
            }

            foreach (string password in new[] { "correct horse", "wrong horse" })
            {
                int apiUserId;
                bool success = Api.Login(UserName, Hash(password), out apiUserId);
                Console.WriteLine("Login {0} with password \"{1}\": {2}, ApiUserId {3}", UserName, password, success ? "signed in" : "refused", apiUserId);
            }
        }

        private static string Hash(string password)
        {
            using (SHA1 sha1 = SHA1.Create())
                return BitConverter.ToString(sha1.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "").ToLowerInvariant();
        }
    }
}

using System;
using Xunit;

namespace MitaLor.Tests
{
    /// <summary>
    /// API sign-in (sel_ApiUser), run against the SQL Server stand-in. Each test makes its own API user.
    /// </summary>
    public class ApiTests
    {
        private const string Hash = "5baa61e4c9b93f3f0682250b6cf8331b7ee68fd8";

        private static int NewApiUser(string userName)
        {
            return (int)TestDb.Sql("INSERT INTO dbo.apiuser (username, passwordhash) VALUES (@UserName, @PasswordHash) RETURNING apiuserid",
                "@UserName", userName, "@PasswordHash", Hash);
        }

        [Fact]
        public void LoginWithKnownUserAndHashReturnsTrueAndTheUsersId()
        {
            string userName = "api-" + Guid.NewGuid().ToString("N");
            int apiUserId = NewApiUser(userName);

            int userId;
            Assert.True(Api.Login(userName, Hash, out userId));
            Assert.Equal(apiUserId, userId);
        }

        [Fact]
        public void LoginWithWrongHashOrUnknownUserReturnsFalseAndZero()
        {
            string userName = "api-" + Guid.NewGuid().ToString("N");
            NewApiUser(userName);

            int userId;
            Assert.False(Api.Login(userName, "0000000000000000000000000000000000000000", out userId));
            Assert.Equal(0, userId);
            Assert.False(Api.Login("unknown-" + userName, Hash, out userId));
            Assert.Equal(0, userId);
        }
    }
}

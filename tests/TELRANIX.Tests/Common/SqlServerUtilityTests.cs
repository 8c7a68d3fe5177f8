using System;
using System.Data.SqlClient;
using TELRANIX.Common;
using Xunit;

namespace TELRANIX.Tests.Common
{
    /// <summary>
    /// Against the TDS stand-in of stubs/ on the port of the "System" connection string in
    /// App.config.
    /// </summary>
    public class SqlServerUtilityTests
    {
        const int Port = 14330;

        static LocalServer StartServer(string collation)
        {
            // Pooled connections to an earlier server are gone with it.
            SqlConnection.ClearAllPools();
            return LocalServer.StandIn(Port, "tds_standin.py", collation);
        }

        [Fact]
        public void ReadsTheServerCollation()
        {
            using (StartServer("SQL_Latin1_General_CP1256_CI_AS"))
            {
                Assert.Equal("SQL_Latin1_General_CP1256_CI_AS", SqlServerUtility.GetServerCollation());
                Assert.True(SqlServerUtility.IsArabic);
            }
            using (StartServer("SQL_Latin1_General_CP1_CI_AS"))
                Assert.False(SqlServerUtility.IsArabic);
        }

        [Fact]
        public void ThrowsWhenNoServerListens()
        {
            SqlConnection.ClearAllPools();
            Assert.Throws<SqlException>(() => SqlServerUtility.GetServerCollation());
        }
    }
}

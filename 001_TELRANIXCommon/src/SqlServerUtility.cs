/*
 * Queries the server behind the system connection string for its collation; IsArabic opens a new
 * connection on each read.
 */
using System;
using System.Data.SqlClient;

namespace TELRANIX.Common
{
    public static class SqlServerUtility
    {
        public static bool IsArabic
        {
            get
            {
                string collation = GetServerCollation();
                // True when the collation name contains the text "1256"; an empty name gives
                // false.
                return collation.IndexOf("1256") != -1;
            }
        }

        public static string GetServerCollation()
        {
            // The connection goes back to the pool even when the query throws.
            using (SqlConnection conn = new SqlConnection(Settings.SystemConnectionString))
            {
                SqlCommand cmd = new SqlCommand("SELECT SERVERPROPERTY(N'Collation')", conn);
                conn.Open();
                string collation = "";
                object obj = cmd.ExecuteScalar();
                // A null result leaves the name empty.
                if (obj != null) collation = obj.ToString();
                return collation;
            }
        }
    }
}

namespace TelteZa.SharedDb
{
    /// <summary>
    /// Holds the list of supported provider invariant names.
    /// </summary>
    public static class Provider
    {
        /// <summary>
        /// OleDb is wrapped as SystemDataOleDb.
        /// </summary>
        public const string SystemDataOleDb = "System.Data.OleDb";

        /// <summary>
        /// Windows 7 (or earlier) support for Sql Server Compact 3.5
        /// </summary>
        public const string SystemDataSqlServerCe35 = "System.Data.SqlServerCe.3.5";

        public const string SystemDataSqlClient = "System.Data.SqlClient";

        public const string SystemDataOracleClient = "System.Data.OracleClient";

        public const string SystemDataOdbc = "System.Data.Odbc";
        public const string FirebirdSqlDataFirebirdClient = "FirebirdSql.Data.FirebirdClient";
        public const string MySqlDataMySqlClient = "MySql.Data.MySqlClient";
        public const string SystemDataSqlite = "System.Data.SQLite";

        public const string OracleManagedDataAccessClient = "Oracle.ManagedDataAccess.Client";

        public const string MariaDbSqlClient = "MySqlConnector";

        public static bool SupportsCommandTimeout(string invariantName)
        {
            if (invariantName == SystemDataSqlServerCe35)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}

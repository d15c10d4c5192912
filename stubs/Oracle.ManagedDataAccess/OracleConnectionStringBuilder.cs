// Stand-in for Oracle.ManagedDataAccess (Oracle's managed driver, not served here): only the connection-string builder
// that the connection dialog edits; no connection to an Oracle server can be made with it.
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource
        {
            get => get("Data Source");
            set => this["Data Source"] = value;
        }

        public string UserID
        {
            get => get("User Id");
            set => this["User Id"] = value;
        }

        public string Password
        {
            get => get("Password");
            set => this["Password"] = value;
        }

        private string get(string keyword) => TryGetValue(keyword, out object value) ? (string)value : string.Empty;
    }
}

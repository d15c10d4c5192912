// Stand-in for SQL Server Compact 3.5's SqlCeCommand: a Microsoft.Data.Sqlite command whose text is turned
// from SQL CE's dialect into SQLite's (see SqlCeDialect).
using Microsoft.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeCommand : SqliteCommand
    {
        private string sqlCeCommandText = string.Empty;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        /// <summary>The SQL CE text as given; SQLite runs its translation.</summary>
        public override string CommandText
        {
            get => sqlCeCommandText;
            set
            {
                sqlCeCommandText = value ?? string.Empty;
                base.CommandText = SqlCeDialect.ToSqlite(sqlCeCommandText);
            }
        }
    }

    /// <summary>Stand-in for SqlCeParameter: SqlDbType mapped to SQLite's storage classes.</summary>
    public class SqlCeParameter : SqliteParameter
    {
        internal SqlCeParameter()
        {
        }

        public SqlCeParameter(string name, SqlDbType dbType)
        {
            ParameterName = name;
            SqliteType = ToSqliteType(dbType);
        }

        public SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        private static SqliteType ToSqliteType(SqlDbType dbType)
        {
            switch (dbType)
            {
                case SqlDbType.BigInt:
                case SqlDbType.Int:
                case SqlDbType.SmallInt:
                case SqlDbType.TinyInt:
                case SqlDbType.Bit:
                    return SqliteType.Integer;
                case SqlDbType.Float:
                case SqlDbType.Real:
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.SmallMoney:
                    return SqliteType.Real;
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp:
                    return SqliteType.Blob;
                default:
                    // Text also for UniqueIdentifier: GUIDs are kept as upper-case text, as EF Core keeps them.
                    return SqliteType.Text;
            }
        }
    }
}

// Stand-in for System.Data.SQLite's provider factory (invariant name "System.Data.SQLite"): connections,
// commands and parameters of Microsoft.Data.Sqlite, plus the data adapter and schema tables that
// Microsoft.Data.Sqlite does not have.
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SQLite
{
    public sealed class SQLiteFactory : DbProviderFactory
    {
        public static readonly SQLiteFactory Instance = new SQLiteFactory();

        public override DbConnection CreateConnection() => new SQLiteConnection();

        public override DbCommand CreateCommand() => new SQLiteCommand();

        /// <summary>
        /// CreateParameter gives a Microsoft.Data.Sqlite SqliteParameter, whereas
        /// System.Data.SQLite's factory gives an SQLiteParameter, so a cast of its result to
        /// SQLiteParameter fails in this stub.
        /// </summary>
        public override DbParameter CreateParameter() => new SqliteParameter();

        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new SQLiteConnectionStringBuilder();

        public override DbDataAdapter CreateDataAdapter() => new SQLiteDataAdapter();
    }

    /// <summary>A data adapter over any Microsoft.Data.Sqlite command.</summary>
    public class SQLiteDataAdapter : DbDataAdapter
    {
        public SQLiteDataAdapter()
        {
        }

        public SQLiteDataAdapter(DbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        protected override DataTable FillSchema(DataTable dataTable, SchemaType schemaType, IDbCommand command, CommandBehavior behavior)
        {
            return WithPrimaryKey(base.FillSchema(dataTable, schemaType, command, behavior), command, true);
        }

        protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
        {
            int count = base.Fill(dataTables, startRecord, maxRecords, command, behavior);
            if (MissingSchemaAction == MissingSchemaAction.AddWithKey && dataTables.Length == 1)
            {
                WithPrimaryKey(dataTables[0], command);
            }
            return count;
        }

        /// <summary>
        /// Makes the key columns the table's primary key, as System.Data.SQLite does: Microsoft.Data.Sqlite reports a
        /// key column declared without NOT NULL (such as "integer primary key") as nullable, so the adapter only
        /// gives it a unique constraint (that constraint is what is made the key here). With lengths, text columns
        /// also get the length their declaration gives.
        /// </summary>
        private static DataTable WithPrimaryKey(DataTable table, IDbCommand command, bool lengths = false)
        {
            if (table == null || table.PrimaryKey.Length > 0 && !lengths)
            {
                return table;
            }
            bool opened = command.Connection.State != ConnectionState.Open;
            if (opened)
            {
                command.Connection.Open();
            }
            try
            {
                var keys = new List<DataColumn>();
                using (var reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                {
                    foreach (DataRow row in reader.GetSchemaTable().Rows)
                    {
                        DataColumn column = table.Columns[(string)row["ColumnName"]];
                        if (row["IsKey"] is true)
                        {
                            keys.Add(column);
                        }
                        if (lengths && column?.DataType == typeof(string))
                        {
                            column.MaxLength = DeclaredLength(command, row["BaseTableName"], row["BaseColumnName"]);
                        }
                    }
                }
                if (keys.Count > 0 && table.PrimaryKey.Length == 0 && table.Constraints.OfType<UniqueConstraint>().Any(u => u.Columns.SequenceEqual(keys)))
                {
                    table.PrimaryKey = keys.ToArray();
                }
            }
            finally
            {
                if (opened)
                {
                    command.Connection.Close();
                }
            }
            return table;
        }

        /// <summary>
        /// The length a text column's declaration gives ("varchar(50)" gives 50); unbounded (int.MaxValue) for plain
        /// TEXT, as System.Data.SQLite reports it (Microsoft.Data.Sqlite reports no size at all).
        /// </summary>
        private static int DeclaredLength(IDbCommand command, object table, object column)
        {
            using (var lookup = ((SqliteConnection)command.Connection).CreateCommand())
            {
                lookup.Transaction = (SqliteTransaction)command.Transaction;
                lookup.CommandText = "SELECT type FROM pragma_table_info($table) WHERE name = $column";
                lookup.Parameters.AddWithValue("$table", table);
                lookup.Parameters.AddWithValue("$column", column);
                Match size = Regex.Match(lookup.ExecuteScalar() as string ?? string.Empty, @"\(\s*(\d+)");
                return size.Success ? int.Parse(size.Groups[1].Value) : int.MaxValue;
            }
        }
    }

    /// <summary>A Microsoft.Data.Sqlite connection that also answers GetSchema for tables and views.</summary>
    public class SQLiteConnection : SqliteConnection
    {
        public SQLiteConnection()
        {
        }

        public SQLiteConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override DbProviderFactory DbProviderFactory => SQLiteFactory.Instance;

        public override SqliteCommand CreateCommand() => new SQLiteCommand { Connection = this };

        protected override DbCommand CreateDbCommand() => CreateCommand();

        public override DataTable GetSchema(string collectionName) => GetSchema(collectionName, new string[0]);

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            return SQLiteSchema.Get(this, collectionName, restrictionValues);
        }
    }

    /// <summary>Schema collections read from sqlite_master and pragma_table_info.</summary>
    public static class SQLiteSchema
    {
        public static DataTable Get(SqliteConnection connection, string collectionName, string[] restrictionValues)
        {
            // Only the third restriction, the table name, filters rows here; the catalog
            // restriction is ignored and every row reports catalog 'main'. System.Data.SQLite, by
            // contrast, uses the catalog restriction to choose an attached database.
            var tableRestriction = restrictionValues != null && restrictionValues.Length > 2 ? restrictionValues[2] : null;
            string sql;
            switch ((collectionName ?? string.Empty).ToUpperInvariant())
            {
                case "TABLES":
                    sql = "SELECT 'main' AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, name AS TABLE_NAME, 'table' AS TABLE_TYPE " +
                          "FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\' " +
                          "AND ($name IS NULL OR name = $name) ORDER BY name";
                    break;
                case "VIEWS":
                    sql = "SELECT 'main' AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, name AS TABLE_NAME, sql AS VIEW_DEFINITION " +
                          "FROM sqlite_master WHERE type = 'view' AND ($name IS NULL OR name = $name) ORDER BY name";
                    break;
                case "COLUMNS":
                    sql = "SELECT 'main' AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, " +
                          "p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, " +
                          "CASE p.\"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, p.type AS DATA_TYPE, p.pk AS PRIMARY_KEY " +
                          "FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type IN ('table', 'view') " +
                          "AND ($name IS NULL OR m.name = $name) ORDER BY m.name, p.cid";
                    break;
                // Any collection other than Tables, Views or Columns (matched regardless of case)
                // throws NotSupportedException in this stub. System.Data.SQLite also answers
                // collections such as MetaDataCollections, Indexes and ForeignKeys.
                default:
                    throw new NotSupportedException($"The schema collection '{collectionName}' is not supported.");
            }

            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                command.Parameters.AddWithValue("$name", (object)tableRestriction ?? DBNull.Value);
                var table = new DataTable(collectionName);
                using (var reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }
    }
}

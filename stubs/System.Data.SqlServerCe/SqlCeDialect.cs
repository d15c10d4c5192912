// Stand-in helper for SQL Server Compact 3.5: turns the SQL CE statements that callers send into SQLite's
// dialect. INFORMATION_SCHEMA views become queries on sqlite_master; "int IDENTITY(1,1)" becomes SQLite's
// auto-increment primary key; ALTER TABLE forms that SQLite lacks (ADD/DROP CONSTRAINT, ALTER COLUMN) do
// nothing, as the primary key already exists and SQLite's column types are not enforced.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        private const string NoOperation = "SELECT 0 WHERE 0";

        private const string TablesView =
            "(SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE " +
            "FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite\\_%' ESCAPE '\\')";

        /// <summary>
        /// DATA_TYPE is the type text as declared in the SQLite table, length included
        /// (nvarchar(50)), where SQL CE gives nvarchar and the length in columns this view lacks.
        /// </summary>
        private const string ColumnsView =
            "(SELECT NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME, p.name AS COLUMN_NAME, " +
            "p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, " +
            "CASE p.\"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, p.type AS DATA_TYPE " +
            "FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table')";

        /// <summary>
        /// Gives one PRIMARY KEY row per keyed table, named PK_ plus the table name, where SQL CE
        /// also lists foreign key and unique constraints under their own names.
        /// </summary>
        private const string ConstraintsView =
            "(SELECT NULL AS CONSTRAINT_CATALOG, NULL AS CONSTRAINT_SCHEMA, 'PK_' || m.name AS CONSTRAINT_NAME, " +
            "NULL AS TABLE_CATALOG, NULL AS TABLE_SCHEMA, m.name AS TABLE_NAME, 'PRIMARY KEY' AS CONSTRAINT_TYPE " +
            "FROM sqlite_master m WHERE m.type = 'table' AND EXISTS (SELECT 1 FROM pragma_table_info(m.name) p WHERE p.pk > 0))";

        private static readonly Regex informationSchema = new Regex(
            @"\bINFORMATION_SCHEMA\s*\.\s*(?<view>TABLES|COLUMNS|TABLE_CONSTRAINTS)\b", RegexOptions.IgnoreCase);

        private static readonly Regex identityColumn = new Regex(
            @"(?<column>\[[^\]]+\]|""[^""]+""|\w+)\s+\[?(?:int|bigint)\]?\s+(?:NOT\s+NULL\s+)?IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(?:\s+NOT\s+NULL)?",
            RegexOptions.IgnoreCase);

        private static readonly Regex unsupportedAlter = new Regex(
            @"^\s*ALTER\s+TABLE\s+(?:\[[^\]]+\]|""[^""]+""|[\w.]+)\s+(?:ADD\s+CONSTRAINT|DROP\s+CONSTRAINT|ALTER\s+COLUMN)\b",
            RegexOptions.IgnoreCase);

        private static readonly Regex getDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);

        internal static string ToSqlite(string sqlCeText)
        {
            if (string.IsNullOrWhiteSpace(sqlCeText))
            {
                return sqlCeText;
            }

            var statements = new List<string>();
            foreach (var statement in SplitStatements(sqlCeText))
            {
                if (string.IsNullOrWhiteSpace(statement) || unsupportedAlter.IsMatch(statement))
                {
                    continue;
                }

                // The seed and increment are dropped: where SQL CE numbers IDENTITY(100,5) as 100,
                // 105 and so on, this key starts at 1 and steps by 1.
                var text = identityColumn.Replace(statement, m => m.Groups["column"].Value + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
                text = informationSchema.Replace(text, m =>
                {
                    switch (m.Groups["view"].Value.ToUpperInvariant())
                    {
                        case "TABLES": return TablesView;
                        case "COLUMNS": return ColumnsView;
                        default: return ConstraintsView;
                    }
                });
                text = getDate.Replace(text, "datetime('now', 'localtime')");
                statements.Add(text);
            }

            return statements.Count == 0 ? NoOperation : string.Join(";\n", statements);
        }

        /// <summary>Splits at semicolons outside quotes and brackets.</summary>
        private static IEnumerable<string> SplitStatements(string text)
        {
            var current = new StringBuilder();
            char quote = '\0';
            foreach (var c in text)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '[')
                {
                    quote = ']';
                }
                else if (c == ';')
                {
                    yield return current.ToString();
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            yield return current.ToString();
        }
    }
}

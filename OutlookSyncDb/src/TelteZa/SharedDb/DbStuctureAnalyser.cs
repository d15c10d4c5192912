/*
 * Opens a connection for an ADO.NET provider name and reads structure from it. GetTables lists
 * tables and views, and GetColumns returns the column names and CLR types a SELECT produces.
 * GetTables sends OLE DB Excel workbooks to an ODBC Excel driver and reads SQL Server Compact
 * through INFORMATION_SCHEMA. For every other provider it uses the connection's schema
 * collections, with a different column layout for the two Oracle providers. Both methods create
 * connections through DbProviderFactories, so the provider name must be registered there.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Collections;

namespace TelteZa.SharedDb
{
    using TelteZa.SynchronizeProfile;
    using System.Data.OleDb;

    public static class DbStuctureAnalyser
    {
        /// <summary>
        /// Get a List of Tables and Views
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="connString"></param>
        /// <returns></returns>
        public static List<TableOrViewEx> GetTables(string providerName, string connString)
        {
            DbConnection conn;
            bool isExcel = false;
            string excelOdbcConnectionString = string.Empty;
            // Made only for OLE DB (Mono has no OleDb, not even an empty builder); its value is only
            // used on the Excel path.
            OleDbConnectionStringBuilder ConnectionStringBuilder = null;
            if (providerName == "System.Data.OleDb")
            {
                ConnectionStringBuilder = new OleDbConnectionStringBuilder(connString);
                object val;
                if (ConnectionStringBuilder.TryGetValue("Extended Properties", out val))
                {
                    if (val.ToString().StartsWith("Excel 8.0"))
                    {
                        isExcel = true;
                        // Doubled braces make string.Format emit literal braces around the driver
                        // name, and {0} receives the workbook path from DataSource.
                        excelOdbcConnectionString = "Driver={{Microsoft Excel Driver (*.xls)}};DriverId=790;Dbq={0}";
                    }
                    if (val.ToString().StartsWith("Excel 12.0"))
                    {
                        isExcel = true;
                        excelOdbcConnectionString = "Driver={{Microsoft Excel Driver (*.xls, *.xlsx, *.xlsm, *.xlsb)}};DriverID=1046; Dbq={0}";
                    }
                }

            }
            if (isExcel)
            {
                conn = DbProviderFactories.GetFactory("System.Data.Odbc").CreateConnection();
                // The original OLE DB string is dropped here; only its data source path is carried
                // into the ODBC connection.
                conn.ConnectionString = string.Format(excelOdbcConnectionString, ConnectionStringBuilder.DataSource);
            }
            else
            {
                 conn = DbProviderFactories.GetFactory(providerName).CreateConnection();
                conn.ConnectionString = connString;
            }
            // The using block disposes the connection on every exit, including when Open or a
            // schema query throws.
            using (conn)
            {
                conn.Open();
                IEnumerable<TableOrViewEx> query = null;
                if (providerName == "System.Data.SqlServerCe.3.5")
                {
                    // Reads ordinals 1, 2 and 3 of INFORMATION_SCHEMA.TABLES as schema, name and
                    // type; this branch is not sorted by name.
                    System.Data.SqlServerCe.SqlCeDataAdapter da = new System.Data.SqlServerCe.SqlCeDataAdapter(new System.Data.SqlServerCe.SqlCeCommand("SELECT * FROM INFORMATION_SCHEMA.TABLES") { Connection = (System.Data.SqlServerCe.SqlCeConnection)conn });
                    DataTable tablesTable = new DataTable();
                    da.Fill(tablesTable);
                    query = tablesTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(2), Schema = s.Field<string>(1), Type = s.Field<string>(3) });
                }
                else
                {
                    DataTable tablesTable = conn.GetSchema("Tables");
                    DataTable viewsTable = null;
                    try
                    {
                        // Providers without a Views collection throw here. The exception is
                        // swallowed and the result falls back to tables only.
                        viewsTable = conn.GetSchema("Views");
                    }
                    catch (Exception)
                    {
                    }

                    if (viewsTable != null)
                    {
                        if (providerName == "System.Data.OracleClient" || providerName == "Oracle.ManagedDataAccess.Client")
                        {
                            // For the two Oracle provider names, schema is read from ordinal 0 and
                            // name from ordinal 1. The type is set to TABLE or VIEW here instead
                            // of being read from a column.
                            query = tablesTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(1), Schema = s.Field<string>(0), Type = "TABLE" }).
                                                                    Union(viewsTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(1), Schema = s.Field<string>(0), Type = "VIEW" })).OrderBy(t => t.Name);
                        }
                        else
                        {
                            // Tables take their type from ordinal 3, views are always labelled
                            // VIEW, and Union merges both before sorting by name.
                            query = tablesTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(2), Schema = s.Field<string>(1), Type = s.Field<string>(3) }).
                                                                    Union(viewsTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(2), Schema = s.Field<string>(1), Type = "VIEW" })).OrderBy(t => t.Name);
                        }
                    }
                    else if (providerName == "System.Data.OracleClient" || providerName == "Oracle.ManagedDataAccess.Client")
                    {
                        query = tablesTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(1), Schema = s.Field<string>(0), Type = "TABLE" });
                    }
                    else
                    {
                        query = tablesTable.AsEnumerable().Select(s => new TableOrViewEx { Name = s.Field<string>(2), Schema = s.Field<string>(1), Type = s.Field<string>(3) });
                    }
                }
                // ToList materialises the deferred projection before the connection is disposed.
                // Only the union branches are ordered by name.
                return query.ToList();

            }

        }

    /// <summary>
    /// Get All Columns of given sql select
    /// </summary>
    /// <param name="providerName"></param>
    /// <param name="connString"></param>
    /// <param name="selectText"></param>
    /// <returns></returns>
    public static List<DbFieldProperties> GetColumns(string providerName, string connString, string selectText, int timeout, bool alternativeDbSchemaComputing)
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);
            var conn = factory.CreateConnection();
            conn.ConnectionString = connString;
            DbCommand cmd = factory.CreateCommand();
            // CommandTimeout is in seconds and is left at the provider default when
            // SupportsCommandTimeout returns false.
            if (Provider.SupportsCommandTimeout(providerName))
            {
                cmd.CommandTimeout = timeout;
            }
            cmd.Connection = conn;
            cmd.CommandText = selectText;

            DataTable tableSchema = new DataTable();
            // The connection is never opened here; the data adapter opens a closed connection for
            // Fill or FillSchema and closes it again afterwards.
            DbDataAdapter dataAdapter = factory.CreateDataAdapter();
            dataAdapter.SelectCommand = cmd;
            // AddWithKey makes Fill also load key and column metadata, so the one-row path still
            // yields typed columns.
            dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            // For ODBC, or when the caller asks, the query is actually run with start record 0 and
            // at most 1 row, instead of FillSchema. The single | evaluates both operands but gives
            // the same result as ||.
            if (providerName == "System.Data.Odbc" | alternativeDbSchemaComputing) {
                dataAdapter.Fill(0, 1, tableSchema);
            }
            else { 
                // SchemaType.Source keeps the column names as the data source returns them and
                // loads no rows.
                dataAdapter.FillSchema(tableSchema, SchemaType.Source);
            }
            
            List<DbFieldProperties> columns = new List<DbFieldProperties>();
            foreach (DataColumn column in tableSchema.Columns)
            {
                // DataType holds the CLR type's short name, for example Int32 or String, not the
                // database's own type name.
                columns.Add(new DbFieldProperties { Name = column.ColumnName, DataType = column.DataType.Name });
            }
            return columns;
        }
    }    
}

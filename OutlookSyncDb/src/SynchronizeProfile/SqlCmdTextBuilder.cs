/*
 * Builds the SQL texts and parameter names with which a profile reads and writes its table.
 *
 * Parameters: providers that support named parameters (DbConnectionProperties.SupportNamedSqlParams:
 * SqlClient, SQL CE, Firebird, MySql.Data) get "@name" both in the text and as ParameterName; all
 * others get a positional "?" in the text, and their parameters must be added in the order of the
 * placeholders (the ParameterName is then only a label). Names are reduced to letters, digits and '_'.
 *
 * User-defined commands (profile.UserdefinedSqlCommands) name values as @Field@ (GetPlaceHolderName),
 * the primary key as @PK@. The builder replaces each placeholder by its parameter and lists every
 * occurrence in text order (key = position in the text, value = field name, "PK" for the key), so that
 * the caller can add one parameter per occurrence. The markers --GET_KEY_VALUE--, --RETURN_KEY_VALUE--,
 * --RETURN-- and --Delay-- stay in the text for the caller.
 *
 * Identifiers are quoted with the profile's DbConnection.ActualQuotePrefix/ActualQuoteSuffix. Values
 * always travel as parameters, except the profile's TempText in the temp-row commands (a program
 * setting, written as an escaped literal because those commands run without parameters).
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class SqlCmdTextBuilder
    {
        private const string pkName = "PK";

        private readonly DataTable schemaTable;
        private readonly string provider;

        /// <summary>
        /// Builds the texts for a profile whose table has the given schema (columns of the main SELECT).
        /// </summary>
        public SqlCmdTextBuilder(Profile profile, DataTable schemaTable)
        {
            this.schemaTable = schemaTable;
            provider = profile.DbConnection.DbProviderResolved;
            TableName = GetTableName(profile);
            PkParameterName = GetPkParameterName(provider);
            PkPositionParameterName = GetPkPositionParameterName(provider);

            if (profile.PkProperties.HasPrimaryKeyField())
            {
                DeleteCmdText = $"DELETE FROM {TableName} WHERE {quote(profile, profile.PkProperties.PrimaryKeyField.Name)} = {PkPositionParameterName}";
            }

            if (profile.PkProperties.HasTempKeyField())
            {
                string tempField = quote(profile, profile.PkProperties.TempKeyField.Name);
                string tempValue = "'" + (profile.TempText ?? string.Empty).Replace("'", "''") + "'";
                InsertTempCmdText = $"INSERT INTO {TableName} ({tempField}) VALUES ({tempValue})";
                SelectTempCmdText = $"{GetSelectCmdMainTable(profile)} WHERE {tempField} = {tempValue}";
                DeleteTempCmdText = $"DELETE FROM {TableName} WHERE {tempField} = {tempValue}";
            }

            List<string> names = getFieldNames(profile).Concat(new[] { pkName }).Distinct().ToList();
            var commands = profile.UserdefinedSqlCommands;
            if (commands != null)
            {
                UserdefinedInsertCommand = replacePlaceHolders(commands.InsertCommandResolved, names, out SortedList<int, string> insertParameters);
                UserdefinedInsertParameterList = insertParameters;
                UserdefinedUpdateCommand = replacePlaceHolders(commands.UpdateCommandResolved, names, out SortedList<int, string> updateParameters);
                UserdefinedUpdateParameterList = updateParameters;
                UserdefinedDeleteCommand = replacePlaceHolders(commands.DeleteCommandResolved, new List<string> { pkName }, out SortedList<int, string> deleteParameters);
                UserdefinedDeleteSqlCommandPkCount = deleteParameters.Count;
            }
        }

        #region texts of the profile's table

        /// <summary>
        /// The quoted table name ([schema].[name]).
        /// </summary>
        public string TableName { get; }

        public string PkParameterName { get; }

        public string PkPositionParameterName { get; }

        /// <summary>
        /// DELETE of the row whose primary key is the parameter <see cref="PkParameterName"/>.
        /// </summary>
        public string DeleteCmdText { get; }

        /// <summary>
        /// INSERT of a row that holds only the profile's TempText in the temporary key field (for tables
        /// whose primary key the database assigns).
        /// </summary>
        public string InsertTempCmdText { get; }

        /// <summary>
        /// SELECT of the main table's columns of the rows that hold TempText in the temporary key field.
        /// </summary>
        public string SelectTempCmdText { get; }

        /// <summary>
        /// DELETE of the rows that hold TempText in the temporary key field.
        /// </summary>
        public string DeleteTempCmdText { get; }

        /// <summary>
        /// A new, empty row with the columns of the main SELECT.
        /// </summary>
        public DataRow NewRow()
        {
            return schemaTable.NewRow();
        }

        /// <summary>
        /// An empty table with the columns of the main SELECT.
        /// </summary>
        public DataTable NewSchemaTable()
        {
            return schemaTable.Clone();
        }

        public string GetParameterName(string name)
        {
            return GetParameterName(name, provider);
        }

        public string GetPositionsParameterName(string name)
        {
            return GetPositionsParameterName(name, provider);
        }

        #endregion

        #region user-defined commands

        public string UserdefinedInsertCommand { get; }

        /// <summary>
        /// The fields of the placeholders in <see cref="UserdefinedInsertCommand"/>, in text order.
        /// </summary>
        public SortedList<int, string> UserdefinedInsertParameterList { get; }

        public string UserdefinedUpdateCommand { get; }

        /// <summary>
        /// The fields of the placeholders in <see cref="UserdefinedUpdateCommand"/>, in text order.
        /// </summary>
        public SortedList<int, string> UserdefinedUpdateParameterList { get; }

        public string UserdefinedDeleteCommand { get; }

        /// <summary>
        /// How often the primary key occurs in <see cref="UserdefinedDeleteCommand"/>.
        /// </summary>
        public int UserdefinedDeleteSqlCommandPkCount { get; }

        /// <summary>
        /// The text with its @PK@ placeholders replaced by the primary key parameter.
        /// </summary>
        public string GetCommandTextWithPkParameter(string commandText)
        {
            return commandText?.Replace(GetPlaceHolderName(pkName), PkPositionParameterName);
        }

        private string replacePlaceHolders(string commandText, List<string> names, out SortedList<int, string> parameters)
        {
            parameters = new SortedList<int, string>();
            if (string.IsNullOrEmpty(commandText))
            {
                return commandText;
            }
            foreach (string name in names)
            {
                string placeHolder = GetPlaceHolderName(name);
                for (int index = commandText.IndexOf(placeHolder); index >= 0; index = commandText.IndexOf(placeHolder, index + placeHolder.Length))
                {
                    if (!parameters.ContainsKey(index))
                    {
                        parameters.Add(index, name);
                    }
                }
            }
            var result = new StringBuilder();
            int last = 0;
            foreach (KeyValuePair<int, string> parameter in parameters)
            {
                result.Append(commandText, last, parameter.Key - last);
                result.Append(GetPositionsParameterName(parameter.Value));
                last = parameter.Key + GetPlaceHolderName(parameter.Value).Length;
            }
            result.Append(commandText, last, commandText.Length - last);
            return result.ToString();
        }

        #endregion

        #region static helpers

        /// <summary>
        /// Whether the provider binds parameters by name (otherwise by position).
        /// </summary>
        public static bool HasNamedParameters(string dbProvider)
        {
            return new DbConnectionProperties { DbProvider = dbProvider }.SupportNamedSqlParams;
        }

        /// <summary>
        /// The ParameterName of a parameter for the provider.
        /// </summary>
        public static string GetParameterName(string name, string dbProvider)
        {
            return HasNamedParameters(dbProvider) ? "@" + cleanName(name) : cleanName(name);
        }

        /// <summary>
        /// The parameter as it is written into the command text for the provider ("@name" or "?").
        /// </summary>
        public static string GetPositionsParameterName(string name, string dbProvider)
        {
            return HasNamedParameters(dbProvider) ? "@" + cleanName(name) : "?";
        }

        public static string GetPkParameterName(string dbProvider)
        {
            return GetParameterName(pkName, dbProvider);
        }

        public static string GetPkPositionParameterName(string dbProvider)
        {
            return GetPositionsParameterName(pkName, dbProvider);
        }

        /// <summary>
        /// The placeholder of a field in a user-defined command: @name@.
        /// </summary>
        public static string GetPlaceHolderName(string name)
        {
            return $"@{name}@";
        }

        /// <summary>
        /// The quoted name of the profile's table ([schema].[name] or [name]).
        /// </summary>
        public static string GetTableName(Profile profile)
        {
            var table = profile.Table.TableOrView;
            if (string.IsNullOrEmpty(table?.Schema))
            {
                return quote(profile, table?.Name);
            }
            return $"{quote(profile, table.Schema)}.{quote(profile, table.Name)}";
        }

        /// <summary>
        /// SELECT of the profile's used columns (assigned fields, primary and temporary key) from its table.
        /// </summary>
        public static string GetSelectCmdMainTable(Profile profile)
        {
            List<string> fields = profile.GetAllUsedFields().Select(x => x.Name).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
            string fieldList = fields.Count == 0 ? "*" : string.Join(", ", fields.Select(x => quote(profile, x)));
            return $"SELECT {fieldList} FROM {GetTableName(profile)}";
        }

        /// <summary>
        /// The database fields of the profile's assigned standard and user field relations.
        /// </summary>
        public static List<string> getFieldNames(Profile profile)
        {
            return profile.GetAssignedDbFields().Select(x => x.Name).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
        }

        private static string quote(Profile profile, string identifier)
        {
            return $"{profile.DbConnection.ActualQuotePrefix}{identifier}{profile.DbConnection.ActualQuoteSuffix}";
        }

        private static string cleanName(string name)
        {
            return Regex.Replace(name ?? string.Empty, @"[^\w]", "_");
        }

        #endregion
    }
}

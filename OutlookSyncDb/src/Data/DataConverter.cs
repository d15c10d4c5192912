using System;
using System.Data;
using System.IO;
using OutlookSyncDb.Log;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using MySql.Data.Types;
using MySqlConnector;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Provides saving of converting the outlook value to a database value - or the other way round.
    /// </summary>
    public class DataConverter
    {
        private readonly TransformerFactory transformerFactory;
        private readonly Profile profile;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataConverter"/> class.
        /// </summary>
        /// <param name="profile">The synchronization profile.</param>
        public DataConverter(Profile profile)
        {
            this.profile = profile;
            transformerFactory = new TransformerFactory(profile);
        }

        /// <summary>
        /// Converts the db value for an value from an outlook item.
        /// </summary>
        /// <param name="dbDataRow">The database record, for which the value will be converted to be set.</param>
        /// <param name="outlookItem">The outlook item, which contains the value to convert.</param>
        /// <param name="relation">The field relation between outlook item and db record.</param>
        /// <param name="isNewItem">if set to <c>true</c> the item is new in database.</param>
        /// <param name="dbValue">Returns the converted value.</param>
        /// <returns><c>true</c>, if the value could be converted; otherwise <c>false</c>.</returns>
        public bool TryGetValueForDb(DataRow dbDataRow, IOutlookItem outlookItem, StdFieldRelation relation, bool isNewItem, out object dbValue)
        {
            dbValue = null;
            IOneWayTransformerParameter oneWayParameter = relation.Transformer?.Parameter as IOneWayTransformerParameter;
            if (relation.ToDbBehaviour == TransmissionBehaviour.Never ||
                (relation.ToDbBehaviour == TransmissionBehaviour.OnlyNew && !isNewItem) ||
                (oneWayParameter != null && oneWayParameter.OneWayDirection == TransformUniDirection.ToOutlook && !oneWayParameter.ReturnRawInReverse) ||
                (!relation.HasDbField()) ||
                (profile.BodyFieldSettings.WriteOnly && relation.OutlookField.IsBodyField))
                return false;

            ITransformerParameterBehaviour behaviour;
            if (relation.Transformer != null) behaviour = relation.Transformer.Parameter as ITransformerParameterBehaviour;
            else behaviour = null;
            ITransformer transformer;
            if (behaviour != null && behaviour.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems && !isNewItem)
            {
                if (relation.OutlookField.DataType == OutlookFieldType.Var) return false;
                transformer = transformerFactory.GetTransformer(null);
            }
            else transformer = transformerFactory.GetTransformer(relation.Transformer);

            // convert
            object outlookValue = transformer.FromOutlookToDbValue(outlookItem.GetPropertyValue(relation.OutlookField));

            // get picture
            if (relation.OutlookField.FieldName == "ContactPicturePath")
            {
                if (Convert.ToBoolean(outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "HasPicture", ItemType = (int)OutlookItemType.olContactItem, DataType = OutlookFieldType.Boolean })))
                {
                    // get an info if the picture is new
                    bool isNewPicture = string.IsNullOrEmpty(outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicturePath", ItemType = (int)OutlookItemType.olContactItem, DataType = OutlookFieldType.String }) as string);

                    // save the picture, if it is new
                    if (isNewPicture)
                    {
                        // the picture has to be saved accessible
                        FormatStringParameter parameter = relation.Transformer?.Parameter as FormatStringParameter;
                        if (parameter != null)
                        {
                            // create the file name and path
                            string fileName = string.Format("Bild-{0}.jpg", Math.Abs(outlookItem.EntryID.GetHashCode()));
                            string picturePath = string.Format(parameter.FormatString, fileName);

                            try
                            {
                                using (FileStream file = new FileStream(picturePath, FileMode.Create))
                                {
                                    byte[] bytes = outlookItem.GetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicture", ItemType = (int)OutlookItemType.olContactItem, DataType = OutlookFieldType.Binary }) as byte[];
                                    file.Write(bytes, 0, bytes.Length);
                                }

                                // save path in the entry
                                outlookItem.SetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicturePathEntry", ItemType = (int)OutlookItemType.olContactItem, DataType = OutlookFieldType.String }, picturePath);
                            }
                            catch (Exception ex)
                            {
                                profile.LogWriter.WriteWithRef(string.Format(Resources.ErrorContactPicture, picturePath), ex, EventIdType.ContactPicturePathWarningToDb);
                            }

                            // remember the file name as outlook field value
                            outlookValue = fileName; // the picture path is not important. It could be changed by bild entry
                        }
                    }
                }
                else
                {
                    // remove entry info
                    try
                    {
                        outlookItem.SetPropertyValue(new OutlookFieldProperties { FieldName = "ContactPicturePathEntry", ItemType = (int)OutlookItemType.olContactItem, DataType = OutlookFieldType.String }, null);
                    }
                    catch (Exception ex)
                    {
                        profile.LogWriter.WriteWithRef(Resources.ErrorRemoveContactPicture, ex, EventIdType.ContactPicturePathWarningRemoveEntry);
                    }
                }
            }


            // convert
            string dbFieldType = dbDataRow.Table.Columns[relation.DbField.Name].DataType.FullName;
            if (dbFieldType == "System.DateTime" || dbFieldType == "MySql.Data.Types.MySqlDateTime" || dbFieldType == "MySqlConnector.MySqlDateTime")
            {
                // convert value, however prevent exception if too large 
                // System.ArgumentOutOfRangeException: 'Nur Datums im Bereich vom 1.1.9999 00:00:00 bis zum 31.12.9999 23:59:59 sind g_ltig.
                // Name des Parameters: value'
                if (outlookValue != null && Convert.ToDateTime(outlookValue).Year < 4500)
                {
                    switch (dbFieldType)
                    {
                        default:
                        case "System.DateTime": dbValue = Convert.ToDateTime(outlookValue); break;
                        case "MySqlConnector.MySqlDateTime": dbValue = new MySqlConnector.MySqlDateTime(Convert.ToDateTime(outlookValue)); break;
                        case "MySql.Data.Types.MySqlDateTime": dbValue = new MySql.Data.Types.MySqlDateTime(Convert.ToDateTime(outlookValue)); break;
                    }
                }
            }
            else if (dbFieldType == "System.TimeSpan" && outlookValue != null)
            {
                // convert value
                dbValue = TimeSpan.FromTicks(Convert.ToDateTime(outlookValue).Ticks);
            }
            else dbValue = outlookValue;

            // convert value for db column
            dbValue = convertValueForDbColumn(dbValue, dbDataRow.Table.Columns[relation.DbField.Name].AllowDBNull, dbDataRow.Table.Columns[relation.DbField.Name].DataType.FullName);

            // Preset field without transformer: If not changed by object, don't change also the value, as Outlook is no master
            if (relation.OutlookField.Category == StdFieldCategory.DbPresetFields && relation.Transformer == null)
            {
                dbValue = dbDataRow[relation.DbField.Name];
            }

            return true;
        }

        private static object convertValueForDbColumn(object dbValue, bool allowDbNull, string dataType)
        {
            if (dbValue == null)
            {
                if (allowDbNull) dbValue = DBNull.Value;
                else dbValue = GetNotNullValue(dataType);
            }
            return dbValue;
        }

        /// <summary>
        /// Converts the db value for an value of an outlook property of an outlook item.
        /// </summary>
        /// <param name="dbDataRow">The database record, for which the value will be converted to be set.</param>
        /// <param name="outlookValue">The outlook item, which contains the value to convert.</param>
        /// <param name="relation">The field relation between outlook item and db record.</param>
        /// <param name="isNewItem">if set to <c>true</c> the item is new in database.</param>
        /// <param name="dbValue">Returns the converted value.</param>
        /// <returns><c>true</c>, if the value could be converted; otherwise <c>false</c>.</returns>
        public bool TryGetValueForDb(DataRow dbDataRow, object outlookValue, UserFieldRelation relation, bool isNewItem, out object dbValue)
        {
            dbValue = null;
            IOneWayTransformerParameter oneWayParameter = relation.Transformer?.Parameter as IOneWayTransformerParameter;
            if (relation.ToDbBehaviour == TransmissionBehaviour.Never || 
                (relation.ToDbBehaviour == TransmissionBehaviour.OnlyNew && !isNewItem) ||
                (oneWayParameter != null && oneWayParameter.OneWayDirection == TransformUniDirection.ToOutlook && !oneWayParameter.ReturnRawInReverse) ||
                (!relation.HasDbField()))
                return false;

            ITransformerParameterBehaviour behaviour;
            if (relation.Transformer != null) behaviour = relation.Transformer.Parameter as ITransformerParameterBehaviour;
            else behaviour = null;
            ITransformer transformer;
            if (behaviour != null && behaviour.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems && !isNewItem)
                transformer = transformerFactory.GetTransformer(null);
            else transformer = transformerFactory.GetTransformer(relation.Transformer);

            // convert
            object convertedValue = transformer.FromOutlookToDbValue(outlookValue);

            // convert
            string dbFieldType = dbDataRow.Table.Columns[relation.DbField.Name].DataType.FullName;
            if (dbFieldType == "System.DateTime" || dbFieldType == "MySql.Data.Types.MySqlDateTime" || dbFieldType == "MySqlConnector.MySqlDateTime")
            {
                if (convertedValue != null && Convert.ToDateTime(convertedValue).Year < 4500)
                {
                    switch (dbFieldType)
                    {
                        default:
                        case "System.DateTime": dbValue = Convert.ToDateTime(convertedValue); break;
                        case "MySqlConnector.MySqlDateTime": dbValue = new MySqlConnector.MySqlDateTime(Convert.ToDateTime(convertedValue)); break;
                        case "MySql.Data.Types.MySqlDateTime": dbValue = new MySql.Data.Types.MySqlDateTime(Convert.ToDateTime(convertedValue)); break;
                    }
                }
            }
            else if (dbFieldType == "System.TimeSpan" && convertedValue != null)
            {
                // convert value
                dbValue = TimeSpan.FromTicks(Convert.ToDateTime(convertedValue).Ticks);
            }
            else if (relation.OutlookField.Type == UserPropertyType.olKeywords)
            {
                if (convertedValue != null)
                {
                    string categoryList = string.Empty;
                    object[] categories = convertedValue as object[];
                    if (categories != null)
                    {
                        foreach (object c in categories)
                            categoryList += c + ";";
                        dbValue = categoryList.Length > 0 ? categoryList.Remove(categoryList.Length - 1) : string.Empty;
                    }
                    else
                    {
                        string category = convertedValue as string;
                        if (category != null) dbValue = category;
                        else dbValue = null;
                    }
                }
                else dbValue = string.Empty;
            }
            else dbValue = convertedValue;

            // check if, we can set to null
            dbValue = convertValueForDbColumn(dbValue, dbDataRow.Table.Columns[relation.DbField.Name].AllowDBNull, dbDataRow.Table.Columns[relation.DbField.Name].DataType.FullName);

            return true;
        }

        /// <summary>
        /// Trys to set the db value for a field of a db record, with the value from an outlook item .
        /// </summary>
        /// <param name="outlookItem">The outlook item, which contains the value to convert.</param>
        /// <param name="relation">The field relation between outlook item and db record.</param>
        /// <param name="isNewItem">if set to <c>true</c> the item is new in database.</param>
        /// <param name="dbDataRow">The database record.</param>
        /// <returns><c>true</c>, if the db value could be set; otherwise <c>false</c>.</returns>
        public bool TrySetDbValue(IOutlookItem outlookItem, StdFieldRelation relation, bool isNewItem, ref DataRow dbDataRow)
        {
            if (relation.HasDbField() && (!dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly || profile.DbConnection.AlternativeDbSchemaComputing))
            {
                // convert value
                if (!TryGetValueForDb(dbDataRow, outlookItem, relation, isNewItem, out object dbValue)) return false;

                // set value
                if (profile.DbConnection.AlternativeDbSchemaComputing) dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly = false; // makes the ColumnChanging event raised on writing => ColumnChanging is called after column changing test
                dbDataRow[relation.DbField.Name] = dbValue;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Trys to set the db value for a field of a db record, with an value of an outlook property of an outlook item .
        /// </summary>
        /// <param name="outlookValue">The outlook item, which contains the value to convert.</param>
        /// <param name="relation">The field relation between outlook item and db record.</param>
        /// <param name="isNewItem">if set to <c>true</c> the item is new in database.</param>
        /// <param name="dbDataRow">The database record.</param>
        /// <returns><c>true</c>, if the db value could be set; otherwise <c>false</c>.</returns>
        public bool TrySetDbValue(object outlookValue, UserFieldRelation relation, bool isNewItem, ref DataRow dbDataRow)
        {
            if (relation.HasDbField() && (!dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly || profile.DbConnection.AlternativeDbSchemaComputing))
            {
                // convert value
                if (!TryGetValueForDb(dbDataRow, outlookValue, relation, isNewItem, out object dbValue)) return false;

                // set value
                if (profile.DbConnection.AlternativeDbSchemaComputing) dbDataRow.Table.Columns[relation.DbField.Name].ReadOnly = false; // makes the ColumnChanging event raised on writing => ColumnChanging is called after column changing test
                dbDataRow[relation.DbField.Name] = dbValue;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Converts the db value to an outlook value for a property of an outlook item property.
        /// </summary>
        /// <param name="value">The raw db value.</param>
        /// <param name="relation">The field relation between outlook item and db record.</param>
        /// <returns>The converted value.</returns>
        public object ConvertToOutlookValue(object value, UserFieldRelation relation)
        {
            ITransformerParameterBehaviour behaviour;
            if (relation.Transformer != null) behaviour = relation.Transformer.Parameter as ITransformerParameterBehaviour;
            else behaviour = null;
            ITransformer transformer;
            if (behaviour != null && behaviour.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems) transformer = transformerFactory.GetTransformer(null);
            else transformer = transformerFactory.GetTransformer(relation.Transformer);

            if (value == DBNull.Value) value = null;

            object convertedValue = transformer.FromDbToOutlookValue(value);

            switch (relation.OutlookField.Type)
            {
                case UserPropertyType.olCurrency:
                    return Convert.ToDecimal(convertedValue);
                case UserPropertyType.olDateTime:
                    if (convertedValue != null && convertedValue != DBNull.Value) return Convert.ToDateTime(convertedValue);
                    else return new DateTime(4501, 1, 1);
                case UserPropertyType.olDuration:
                case UserPropertyType.olInteger:
                    return Convert.ToInt32(convertedValue);
                case UserPropertyType.olKeywords:
                    string[] list = Convert.ToString(convertedValue).Split(new char[] { ',', ';' });
                    if (list.Length == 1 && string.IsNullOrEmpty(list[0])) return null;
                    else return list;
                case UserPropertyType.olNumber:
                case UserPropertyType.olPercent:
                    return Convert.ToDouble(convertedValue);
                case UserPropertyType.olText:
                    return Convert.ToString(convertedValue);
                case UserPropertyType.olYesNo:
                    return Convert.ToBoolean(convertedValue);
            }
            return null;
        }

        /// <summary>
        /// Converts the db value to an outlook value for a std field of an outlook item.
        /// </summary>
        /// <param name="value">The raw db value.</param>
        /// <param name="relation">The field relation between outlook item and db record.</param>
        /// <returns>The converted value.</returns>
        public object ConvertToOutlookValue(object value, StdFieldRelation relation)
        {
            ITransformerParameterBehaviour behaviour;
            if (relation.Transformer != null) behaviour = relation.Transformer.Parameter as ITransformerParameterBehaviour;
            else behaviour = null;
            ITransformer transformer;
            if (behaviour != null && behaviour.Behaviour == TransformerBehaviour.OnlyApplyToNewDatabaseItems) transformer = transformerFactory.GetTransformer(null);
            else transformer = transformerFactory.GetTransformer(relation.Transformer);

            if (value == DBNull.Value) value = null;

            object convertedValue = transformer.FromDbToOutlookValue(value);

            switch (relation.OutlookField.DataType)
            {
                case OutlookFieldType.Integer:
                    return Convert.ToInt32(convertedValue);
                case OutlookFieldType.Decimal:
                    return Convert.ToDecimal(convertedValue);
                case OutlookFieldType.Boolean:
                    return Convert.ToBoolean(convertedValue);
                case OutlookFieldType.String:
                    return Convert.ToString(convertedValue);
                case OutlookFieldType.Date:
                    if (convertedValue != null && convertedValue != DBNull.Value) return Convert.ToDateTime(convertedValue);
                    else return null;
                case OutlookFieldType.DateOnly:
                    return Convert.ToDateTime(convertedValue);
                case OutlookFieldType.Time:
                    if (convertedValue is TimeSpan) return new DateTime(((TimeSpan)convertedValue).Ticks);
                    else return Convert.ToDateTime(convertedValue);
                case OutlookFieldType.Double:
                    return Convert.ToDouble(convertedValue);
                case OutlookFieldType.Long:
                    return Convert.ToInt32(convertedValue);
                case OutlookFieldType.DevExpressXML:
                case OutlookFieldType.AttendeesXML:
                case OutlookFieldType.CategoriesXML:
                    return Convert.ToString(convertedValue);
                case OutlookFieldType.DevExpressBlob:
                    return convertedValue;
                case OutlookFieldType.Binary:
                    return convertedValue;
                case OutlookFieldType.Var:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Gets a database value text definition, which represents the NULL value.
        /// </summary>
        /// <param name="DataType">Type of the data.</param>
        /// <returns>String of the text definition.</returns>
        public static string GetNotNullValueText(string DataType)
        {
            switch (DataType)
            {
                case "System.String": return "''";
                case "System.DateTime": return "'1900-01-01'";
                case "System.Guid": return string.Format("'{0}'", Guid.Empty);
                case "System.TimeSpan": return "'00:00:00'";
                default: return "0";
            }
        }

        /// <summary>
        /// Gets the NOT NULL value for a data type, as in some occasions no real DBNull value could be defined.
        /// </summary>
        /// <param name="DataType">Type of the data.</param>
        /// <returns>The value.</returns>
        public static object GetNotNullValue(string DataType)
        {
            switch (DataType)
            {
                case "System.String": return string.Empty;
                case "System.DateTime": return new DateTime(1900, 1, 1);
                case "System.Guid": return Guid.Empty;
                default: return 0;
            }
        }
    }
}

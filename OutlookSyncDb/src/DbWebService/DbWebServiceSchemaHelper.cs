/*
 * Builds an empty DataTable schema from the profile's used fields and resolves the primary key's
 * value format. A column is typed from its GetItemsRequest field's format, or as String when the
 * field is not listed or when all-string format is requested. NewRow hands out rows with that
 * schema for callers to fill.
 */
using System;
using System.Data;
using System.Linq;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeProfile.DbWebService;
using System.Runtime.Serialization.Json;
using OutlookSyncDb.Common;
using System.Xml.Xsl;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Data;
using TelteZa.SharedDb;
using Newtonsoft.Json;

namespace OutlookSyncDb.DbWebService
{
    public class DbWebServiceSchemaHelper
    {
        readonly Profile profile;
        readonly ValueDataFormat pkDataFormat;
        readonly DataTable dt;


        public DbWebServiceSchemaHelper(Profile profile, Boolean allStringFormat)
        {
            this.profile = profile;
            this.dt = new DataTable();
            FillSchemaWithUsedFields(this.dt, allStringFormat);
            // With no primary key field configured, or none matching among the request fields, the
            // key format falls back to string.
            DbWebServiceFieldProperties pkWebServiceField = profile.DbWebService.GetItemsRequest.Fields.FirstOrDefault(x => x.Name == profile.PkProperties.PrimaryKeyField?.Name);
            if (pkWebServiceField == null || allStringFormat)
            {
                this.pkDataFormat = ValueDataFormat.@string;
            }
            else
            {
                this.pkDataFormat = pkWebServiceField.XmlDataType;
            }

        }

        public DbWebServiceSchemaHelper(Profile profile) : this(profile, false)
        {

        }

        public void FillSchemaWithUsedFields(DataTable dt)
        {
            this.FillSchemaWithUsedFields(dt, false);
        }

        /// <summary>
        /// DataColumnCollection.Add throws if a column of the same name already exists, so each
        /// table should be filled only once. The public overload always uses typed columns.
        /// </summary>
        private void FillSchemaWithUsedFields(DataTable dt, Boolean allStringFormat)
        {

            foreach (DbFieldProperties column in profile.GetAllUsedFields())
            {
                Type dataType = typeof(String);
                var dbField = this.profile.DbWebService.GetItemsRequest.Fields.FirstOrDefault(x => x.Name == column.Name);
                if (dbField != null && !allStringFormat)
                {
                    dataType = DbWebServiceReaderHelper.GetDotNetType(dbField.XmlDataType);
                }
                DataColumn dataColumn = dt.Columns.Add(column.Name, dataType);
                dataColumn.AllowDBNull = true;
            }
        }
        public DataRow NewRow()
        {
            return this.dt.NewRow();
        }

        public ValueDataFormat PkDataFormat => this.pkDataFormat;
    }
}

/*
 * Lists the kinds of control table a dynamic profile can use; the attribute routes their text
 * conversion through LocalizedEnumConverter.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum DynamicControlTableType
    {
        DataSource,
        ManagedSqlCompact,
        ManagedSqlite,
        ManagedSharedSqlite,
        MultiDataSource,
        LinkedDbConnection,
        AdGroupSearchResult,
        Webservice,
        Ldap,
    }
}

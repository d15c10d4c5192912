/*
 * Type converter that shows enum values using text from the shared enum resource manager.
 */
using TelteZa.Shared.Localization;
using System;

namespace OutlookSyncDb.Localization
{
    class LocalizedEnumConverter : ResourceEnumConverter
    {
        public LocalizedEnumConverter(Type type) : base(type, ResourceManagers.LocalizedEnumsResourceManager)
        {
        }
    }
}

/*
 * Supplies a property display name by looking up its resource key in the shared display-name
 * resources each time it is read, under the current UI culture.
 */
using System.ComponentModel;
using System.Text;

namespace OutlookSyncDb.Localization
{
    class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        string displayNameResource;
        public LocalizedDisplayNameAttribute(string displayNameResource)
        {
            this.displayNameResource = displayNameResource;
        }

        public override string DisplayName
        {
            get
            {
                string dn = ResourceManagers.LocalizedDisplayNameResourceManager.GetString(this.displayNameResource);
                if (!string.IsNullOrEmpty(dn)) return dn;

                // With no resource or empty text, the base value is used, which is empty because
                // no name reaches the base constructor.
                return base.DisplayName;
            }
        }
    }
}

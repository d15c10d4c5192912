using System.ComponentModel;
using System.Text;

namespace OutlookSyncDb.Localization
{
    class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        string descriptionResource;
        public LocalizedDisplayNameAttribute(string descriptionResource)
        {
            this.descriptionResource = descriptionResource;
        }

        public override string DisplayName
        {
            get
            {
                string dn = ResourceManagers.LocalizedDisplayNameResourceManager.GetString(this.descriptionResource);
                if (!string.IsNullOrEmpty(dn)) return dn;

                return base.DisplayName;
            }
        }
    }
}

using System.Globalization;
using System.ComponentModel;
using OutlookSyncDb.Common;
using System.Resources;

namespace OutlookSyncDb.Localization
{
	// Provides support for localized property and event descriptions.
	internal class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private string descriptionResource;

		// Obtains description text from the specified resource.
		public LocalizedDescriptionAttribute(string descriptionResource)
		{
			this.descriptionResource = descriptionResource;
		}
		public override string Description
		{
			get
			{

				// Fetch the description text.
				return ResourceManagers.LocalizedDescriptionResourceManager.GetString(descriptionResource, (CultureInfo)null);
			}
		}
	}
}

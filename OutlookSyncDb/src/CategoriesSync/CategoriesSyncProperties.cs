/*
 * Holds the category sync lists and category groups, and hands out one list by index from the
 * global settings instance.
 */
using System.Collections.Generic;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.CategoriesSync;

public class CategoriesSyncProperties
{
    public const int CategoriesListCount = 30;
    public const int AutoModeIndex = 1000;

    public CategoriesSyncProperties()
    {
        CategoriesSyncLists = new List<CategoriesSyncList>();
        CategoryGroups = new List<CategoryGroup>();
    }

    public List<CategoriesSyncList> CategoriesSyncLists { get; set; }
    public List<CategoryGroup> CategoryGroups { get; set; }

    public static CategoriesSyncList GetCategoryListFromIndex(int index)
    {
        // Pads the list in AppSettings.Default, not this instance, up to 30 entries first; an
        // index of 30 or more, such as AutoModeIndex, then yields null unless the list was already
        // longer.
        var toFill = CategoriesListCount - AppSettings.Default.CategoriesSyncProperties.CategoriesSyncLists.Count;
        for (var i = 0; i < toFill; i++) AppSettings.Default.CategoriesSyncProperties.CategoriesSyncLists.Add(new CategoriesSyncList());
        if (AppSettings.Default.CategoriesSyncProperties.CategoriesSyncLists.Count > index)
            return AppSettings.Default.CategoriesSyncProperties.CategoriesSyncLists[index];
        return null;
    }
}

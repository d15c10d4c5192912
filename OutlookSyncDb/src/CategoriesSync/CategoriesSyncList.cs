/*
 * Keeps a list of categories merged by name: an incoming category whose trimmed name matches an
 * existing entry, ignoring case, overwrites that entry's name, color number and keyboard shortcut,
 * and any other category is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OutlookSyncDb.Common;

namespace OutlookSyncDb.CategoriesSync;

public class CategoriesSyncList : List<Category>
{
    public void AddOrModify(Category category, string currentName = null)
    {
        string searchName;
        // A non-empty currentName lets a caller rename: matching uses the old name, while the
        // stored name becomes category.Name.
        if (string.IsNullOrEmpty(currentName)) searchName = category.Name?.Trim();
        else searchName = currentName.Trim();

        var cat = this.FirstOrDefault(x => string.Compare(x.Name?.Trim(), searchName, true) == 0);
        if (cat != null)
        {
            cat.Name = category.Name;
            cat.ColorNumber = category.ColorNumber;
            cat.KeyboardShortcut = category.KeyboardShortcut;
        }
        else
        {
            Add(category);
        }
    }

    public void AddOrModifyRange(IEnumerable<Category> categories)
    {
        foreach (var category in categories) AddOrModify(category);
    }
}

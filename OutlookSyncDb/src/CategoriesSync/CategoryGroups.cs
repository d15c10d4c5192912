/*
 * Gives a list of category groups its own named type.
 */
using System.Collections.Generic;

namespace OutlookSyncDb.CategoriesSync;

public class CategoryGroups : List<CategoryGroup>
{
}

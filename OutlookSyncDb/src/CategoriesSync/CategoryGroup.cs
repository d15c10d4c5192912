/*
 * A named group with an index, shown by its name.
 */
namespace OutlookSyncDb.CategoriesSync;

public class CategoryGroup
{
    public int Index { get; set; }
    public string Name { get; set; }

    public override string ToString()
    {
        return Name;
    }
}

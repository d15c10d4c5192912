/*
 * Maps a color to the nearest entry of a fixed 26-color table by squared ARGB distance, and holds
 * a category's name, keyboard shortcut and color number. FindNearestColor builds the table on each
 * call, scores every entry with GetDistance and returns the winning index minus one.
 * ColorNumberFromRdo stores a Redemption color one lower and stores none as -1, so both write into
 * the same shifted numbering.
 */
using System.Drawing;
using OutlookSyncDb.Ews;
using Redemption;

namespace OutlookSyncDb.CategoriesSync;

public class Category
{
    public static int FindNearestColor(Color current)
    {
        var list = GetExchangeCategoryColorList();
        var smallestdistance = int.MaxValue;
        var nearest = -1;

        for (var i = 0; i < list.Length; i++)
        {
            var distance = GetDistance(current, list[i]);
            // Strict less-than keeps the first of equal distances, so on a tie the earlier table
            // entry wins.
            if (distance < smallestdistance)
            {
                nearest = i;
                smallestdistance = distance;
            }
        }

        // Example: (200, 40, 40) scores 241 against the second entry (214, 37, 46) and 734 against
        // (175, 30, 37), so index 1 wins and 0 is returned; index 0 returns -1.
        return nearest - 1;
    }

    private static int GetDistance(Color current, Color match)
    {
        var deltaA = current.A - match.A;
        var deltaR = current.R - match.R;
        var deltaG = current.G - match.G;
        var deltaB = current.B - match.B;

        // Alpha counts too, and every table color is opaque, so a translucent input adds the same
        // alpha term to each entry. The sum is at most 4 × 255² = 260100, well within int.
        var distanceSquared = deltaA * deltaA + deltaR * deltaR + deltaG * deltaG + deltaB * deltaB;
        return distanceSquared;
    }

    private static Color[] GetExchangeCategoryColorList()
    {
        return new[]
        {
            Color.FromArgb(255, 255, 255),
            //White
            Color.FromArgb(214, 37, 46),
            //Red
            Color.FromArgb(240, 108, 21),
            //Orange
            Color.FromArgb(255, 202, 76),
            //Peach
            Color.FromArgb(255, 254, 61),
            //Yellow
            Color.FromArgb(74, 182, 63),
            //Green
            Color.FromArgb(64, 189, 149),
            //Teal
            Color.FromArgb(133, 154, 82),
            //Olive
            Color.FromArgb(50, 103, 184),
            //Blue
            Color.FromArgb(97, 61, 180),
            //Purple
            Color.FromArgb(163, 78, 120),
            //Maroon
            Color.FromArgb(196, 204, 221),
            //Steel
            Color.FromArgb(140, 156, 189),
            //DarkSteel
            Color.FromArgb(196, 196, 196),
            //Gray
            Color.FromArgb(165, 165, 165),
            //DarkGray
            Color.FromArgb(28, 28, 28),
            //Black
            Color.FromArgb(175, 30, 37),
            //DarkRed
            Color.FromArgb(177, 79, 13),
            //DarkOrange
            Color.FromArgb(171, 123, 5),
            //Brown
            Color.FromArgb(153, 148, 0),
            //DarkYellow
            Color.FromArgb(53, 121, 43),
            //DarkGreen
            Color.FromArgb(46, 125, 100),
            //DarkTeal
            Color.FromArgb(95, 108, 58),
            //DarkOlive
            Color.FromArgb(42, 81, 145),
            //DarkBlue
            Color.FromArgb(80, 50, 143),
            //DarkPurple
            Color.FromArgb(130, 55, 95)
            //DarkMaroon
        };
    }

    public int ColorNumber { get; set; }

    public rdoCategoryColor ColorNumberFromRdo
    {
        set
        {
            if (value != rdoCategoryColor.olCategoryColorNone)
                ColorNumber = (int)value - 1;
            else
                ColorNumber = -1;
        }
    }

    public CategoryKeyboardShortcut KeyboardShortcut { get; set; }
    public string Name { get; set; }
}

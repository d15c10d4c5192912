// Stand-in for Actipro's string resources (ActiproSoftware.Products.SyntaxEditor.SR) and the
// ActiproSoftware.ComponentModel.DefaultableBoolean enum: custom strings replace the English defaults
// that the stand-in's context menu and find/replace form show.
using System.Collections.Generic;

namespace ActiproSoftware.ComponentModel
{
    public enum DefaultableBoolean
    {
        Default,
        True,
        False,
    }
}

namespace ActiproSoftware.Products.SyntaxEditor
{
    public static class SR
    {
        private static readonly Dictionary<string, string> custom = new Dictionary<string, string>();

        private static readonly Dictionary<string, string> defaults = new Dictionary<string, string>
        {
            ["DefaultContextMenu_UndoMenuItem_Text"] = "&Undo",
            ["DefaultContextMenu_RedoMenuItem_Text"] = "&Redo",
            ["DefaultContextMenu_CutMenuItem_Text"] = "Cu&t",
            ["DefaultContextMenu_CopyMenuItem_Text"] = "&Copy",
            ["DefaultContextMenu_PasteMenuItem_Text"] = "&Paste",
            ["DefaultContextMenu_DeleteMenuItem_Text"] = "&Delete",
            ["DefaultContextMenu_SelectAllMenuItem_Text"] = "Select &All",
            ["General_CloseButton_Text"] = "Close",
            ["FindReplaceForm_Text"] = "Find and Replace",
            ["FindReplaceForm_FindWhatLabel_Text"] = "Fi&nd what:",
            ["FindReplaceForm_ReplaceWithLabel_Text"] = "Re&place with:",
            ["FindReplaceForm_FindButton_Text"] = "&Find Next",
            ["FindReplaceForm_ReplaceButton_Text"] = "&Replace",
            ["FindReplaceForm_ReplaceAllButton_Text"] = "Replace &All",
            ["FindReplaceForm_MatchCaseCheckBox_Text"] = "Match &case",
            ["FindReplaceForm_MatchWholeWordCheckBox_Text"] = "Match &whole word",
            ["FindReplaceForm_SearchUpCheckBox_Text"] = "Search &up",
            ["FindReplaceForm_NotFound_Message"] = "The specified text was not found.",
            ["FindReplaceForm_OccurrencesReplaced_Message"] = "{0} occurrence(s) replaced.",
            ["FindReplaceForm_PastSearchStartOffset_Message"] = "Find reached the starting point of the search.",
        };

        public static void SetCustomString(string name, string value)
        {
            if (value == null)
            {
                custom.Remove(name);
            }
            else
            {
                custom[name] = value;
            }
        }

        internal static string GetString(string name)
        {
            if (custom.TryGetValue(name, out var value) || defaults.TryGetValue(name, out value))
            {
                return value;
            }
            return name;
        }
    }
}

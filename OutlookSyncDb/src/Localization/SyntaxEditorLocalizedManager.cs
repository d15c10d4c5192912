/*
 * Replaces built-in UI strings of the Actipro SyntaxEditor with texts from the application's
 * syntax-editor resources, but only when the current UI language is German. Init does the whole
 * job in one pass. Each call to the private helper reads one key through
 * ResourceManagers.SyntaxResourceMgr and hands the text to SR.SetCustomString under that same
 * name. The resource file must therefore use exactly the editor's own string names as keys.
 * Nothing here resets strings, so for any other language the editor keeps its built-in texts.
 */
using ActiproSoftware.Products.SyntaxEditor;
using System.Resources;
using System.Threading;

namespace OutlookSyncDb.Localization
{
    public static class SyntaxEditorLocalizedManager
    {
        /// <summary>
        /// The key doubles as the resource name and the SyntaxEditor string name. GetString uses
        /// the current UI culture with normal resource fallback and yields null when no resource of
        /// that name exists; whatever it returns is passed on to SR unchanged.
        /// </summary>
        static void setCustomStringFromResource(string name)
        {
            SR.SetCustomString(name, ResourceManagers.SyntaxResourceMgr.GetString(name));
        }

        /// <summary>
        /// Reads the UI culture at call time, so it must run after that culture has been set.
        /// Calling it again only sets the same names to the same resource texts once more.
        /// </summary>
        public static void Init()
        {
            // Only German gets overrides. TwoLetterISOLanguageName is "de" for every German
            // culture, such as de-DE, de-AT or de-CH, so all regional variants share one set of
            // texts, and neutral or other cultures skip the whole block.
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
            {
                // Captions of the editor's default context menu. Each name here must match both a
                // key in the syntax resource file and a string name known to SR; a misspelling on
                // either side leaves that caption wrong.
                setCustomStringFromResource("DefaultContextMenu_UndoMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_RedoMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_CopyMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_PasteMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_DeleteMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_SelectAllMenuItem_Text");
                setCustomStringFromResource("DefaultContextMenu_CutMenuItem_Text");

                // Generic button captions that the editor's own dialogs draw from, set once here
                // instead of per form.
                setCustomStringFromResource("General_CancelButton_Text");
                setCustomStringFromResource("General_CloseButton_Text");
                setCustomStringFromResource("General_OkButton_Text");

                // Label in the code-snippet insertion popup.
                setCustomStringFromResource("CodeSnippet_InsertSnippetPopup_ShortcutLabel");

                // Display names for the kinds of document change the editor records, one string
                // per modification type listed. Any modification type not named in this block
                // keeps the editor's built-in text even when the UI is German, so this list has to
                // be extended by hand to cover more.
                setCustomStringFromResource("DocumentModificationType_AutoComplete");
                setCustomStringFromResource("DocumentModificationType_AutoFormat");
                setCustomStringFromResource("DocumentModificationType_AutoIndent");
                setCustomStringFromResource("DocumentModificationType_AutoReplace");
                setCustomStringFromResource("DocumentModificationType_Backspace");
                setCustomStringFromResource("DocumentModificationType_ChangeCase");
                setCustomStringFromResource("DocumentModificationType_CommentLines");
                setCustomStringFromResource("DocumentModificationType_ConvertSpacesToTabs");
                setCustomStringFromResource("DocumentModificationType_ConvertTabsToSpaces");
                setCustomStringFromResource("DocumentModificationType_Custom");
                setCustomStringFromResource("DocumentModificationType_Cut");
                setCustomStringFromResource("DocumentModificationType_Delete");
                setCustomStringFromResource("DocumentModificationType_DragAndDrop");
                setCustomStringFromResource("DocumentModificationType_DuplicateLine");
                setCustomStringFromResource("DocumentModificationType_Enter");
                setCustomStringFromResource("DocumentModificationType_Indent");
                setCustomStringFromResource("DocumentModificationType_InsertFile");
                setCustomStringFromResource("DocumentModificationType_InsertCodeSnippetTemplate");
                setCustomStringFromResource("DocumentModificationType_OpenLine");
                setCustomStringFromResource("DocumentModificationType_Outdent");
                setCustomStringFromResource("DocumentModificationType_Paste");
                setCustomStringFromResource("DocumentModificationType_Replace");
                setCustomStringFromResource("DocumentModificationType_ReplaceAll");
                setCustomStringFromResource("DocumentModificationType_SpellingChange");
                setCustomStringFromResource("DocumentModificationType_ToggleCase");
                setCustomStringFromResource("DocumentModificationType_TransposeCharacters");
                setCustomStringFromResource("DocumentModificationType_TransposeLines");
                setCustomStringFromResource("DocumentModificationType_TransposeWords");
                setCustomStringFromResource("DocumentModificationType_TrimTrailingWhitespace");
                setCustomStringFromResource("DocumentModificationType_Typing");
                setCustomStringFromResource("DocumentModificationType_UncommentLines");
                setCustomStringFromResource("DocumentModificationType_Unknown");
                setCustomStringFromResource("DocumentModificationType_UpdateCodeSnippetTemplateFields");

                // Texts of the find/replace dialog: window title, buttons, labels, check boxes and
                // the two search-type choices. All of them come from the same resource file as the
                // rest, so the dialog is only fully German if every one of these keys has a German
                // value.
                setCustomStringFromResource("FindReplaceForm_Text");
                setCustomStringFromResource("FindReplaceForm_FindButton_Text");
                setCustomStringFromResource("FindReplaceForm_FindWhatLabel_Text");
                setCustomStringFromResource("FindReplaceForm_MarkAllButton_Text");
                setCustomStringFromResource("FindReplaceForm_MarkWithCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_MatchCaseCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_MatchWholeWordCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_ReplaceButton_Text");
                setCustomStringFromResource("FindReplaceForm_ReplaceAllButton_Text");
                setCustomStringFromResource("FindReplaceForm_ReplaceWithLabel_Text");
                setCustomStringFromResource("FindReplaceForm_SearchHiddenTextCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_SearchInSelectionCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_SearchTypeCheckBox_Text");
                setCustomStringFromResource("FindReplaceForm_SearchTypeDropDownList_Item_RegularExpressions");
                setCustomStringFromResource("FindReplaceForm_SearchTypeDropDownList_Item_Wildcards");
                setCustomStringFromResource("FindReplaceForm_SearchUpCheckBox_Text");
                // Messages the find/replace dialog shows after a search, for errors, no match,
                // replacement counts and wrapping past the start point.
                setCustomStringFromResource("FindReplaceForm_Error_Message");
                setCustomStringFromResource("FindReplaceForm_NotFound_Message");
                setCustomStringFromResource("FindReplaceForm_OccurrencesReplaced_Message");
                setCustomStringFromResource("FindReplaceForm_PastSearchStartOffset_Message");
                // Entries describing regular-expression building blocks in the find/replace
                // dialog, each set separately so every entry can carry its own translated
                // description.
                setCustomStringFromResource("FindReplaceForm_RegularExpression_SingleCharacter");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_ZeroOrMore");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_OneOrMore");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_BeginningOfLine");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_EndOfLine");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_Group");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_WordBoundary");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_Whitespace");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_LineBreak");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_OneCharacterInSet");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_OneCharacterNotInSet");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_Or");
                setCustomStringFromResource("FindReplaceForm_RegularExpression_CharacterEscape");
                // The matching entries for wildcard search mode, which has its own smaller set of
                // patterns.
                setCustomStringFromResource("FindReplaceForm_Wildcard_ZeroOrMore");
                setCustomStringFromResource("FindReplaceForm_Wildcard_AnySingleCharacter");
                setCustomStringFromResource("FindReplaceForm_Wildcard_AnySingleDigit");
                setCustomStringFromResource("FindReplaceForm_Wildcard_OneCharacterInSet");
                setCustomStringFromResource("FindReplaceForm_Wildcard_OneCharacterNotInSet");

                // Go-to-line dialog: title, input label and the two messages for a line number
                // that is out of range or not a number.
                setCustomStringFromResource("GoToLineForm_Text");
                setCustomStringFromResource("GoToLineForm_LineNumberLabel_Text");
                setCustomStringFromResource("GoToLineForm_InvalidLineNumber_Message");
                setCustomStringFromResource("GoToLineForm_InvalidNumber_Message");

                // Text statistics dialog: title and the headings of its name and value columns.
                setCustomStringFromResource("TextStatisticsForm_Text");
                setCustomStringFromResource("TextStatisticsForm_NameColumn_Text");
                setCustomStringFromResource("TextStatisticsForm_ValueColumn_Text");

                // Names of the individual statistics listed in that dialog's name column. Every
                // statistic name in this block gets a resource text, so a statistic name missing
                // from this block keeps its built-in text while the rest appear in German.
                setCustomStringFromResource("TextStatisticsForm_Statistic_AverageLettersPerWord");
                setCustomStringFromResource("TextStatisticsForm_Statistic_AverageSyllablesPerWord");
                setCustomStringFromResource("TextStatisticsForm_Statistic_AverageWordsPerSentence");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Characters");
                setCustomStringFromResource("TextStatisticsForm_Statistic_CommentLineCoveragePercentage");
                setCustomStringFromResource("TextStatisticsForm_Statistic_CommentLines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Consonants");
                setCustomStringFromResource("TextStatisticsForm_Statistic_FleschKincaidGradeLevel");
                setCustomStringFromResource("TextStatisticsForm_Statistic_FleschReadingEaseScore");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Letters");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Lines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_NonWhitespaceCharacters");
                setCustomStringFromResource("TextStatisticsForm_Statistic_NonWhitespaceLines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_PureCommentLines");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Sentences");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Syllables");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Vowels");
                setCustomStringFromResource("TextStatisticsForm_Statistic_Words");
            }
        }
    }
}

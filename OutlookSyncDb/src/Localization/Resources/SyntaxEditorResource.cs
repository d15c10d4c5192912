/*
 * Provides localized user-interface strings as static read-only properties, each a thin wrapper
 * that asks one shared ResourceManager for the string stored under a key spelled exactly like the
 * property's name. The manager is built lazily on the first property read, from the embedded
 * resources with base name "OutlookSyncDb.Localization.Resources.SyntaxEditorResource" in this
 * class's assembly, and every later read reuses it. Every lookup passes the shared Culture value,
 * so setting Culture once redirects all later reads, while leaving it null lets each lookup follow
 * the calling thread's current UI culture. No string is cached in this class, so each property
 * read is a fresh lookup through the manager.
 */
namespace OutlookSyncDb.Localization.Resources
{
    /// <summary>
    /// DebuggerNonUserCode lets a debugger with Just My Code enabled step over these one-line
    /// getters instead of stopping in them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SyntaxEditorResource
    {
        /// <summary>
        /// Holds the shared manager for all properties; it stays null until the first read of
        /// ResourceManager and is assigned only in that getter, never reset afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Culture handed to every GetString call in this class; it starts null, which
        /// ResourceManager treats as the current thread's CurrentUICulture at the moment of each
        /// lookup. It changes only through the Culture setter.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so callers never need an instance to read a string; the
        /// suppression keeps code analysis from reporting this constructor when nothing in the
        /// assembly calls it.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SyntaxEditorResource()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            // Creates the manager on first access and returns the cached one on every access after
            // that, so whichever property is read first pays the construction cost.
            get
            {
                // ReferenceEquals compares the references directly, so the null test cannot be
                // affected by any equality operator defined on the manager type.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // Construction does not load anything yet; the base name must match the
                    // embedded resource's namespace-qualified name, or the first GetString call
                    // throws MissingManifestResourceException. Satellite assemblies for other
                    // cultures are searched for relative to the assembly passed here.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OutlookSyncDb.Localization.Resources.SyntaxEditorResource", typeof(SyntaxEditorResource).Assembly);
                    // Building into a local first and assigning afterwards means the field only
                    // ever moves from null to a fully constructed manager.
                    resourceMan = temp;
                }
                // After the first call this returns the same instance each time, so every property
                // below shares the manager's internal cache of loaded resource sets.
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            // Returns whatever was last assigned, or null if nothing was, in which case lookups
            // use the thread's UI culture rather than a fixed one.
            get
            {
                // A null result here is normal and not an error; callers that need the effective
                // culture should read CultureInfo.CurrentUICulture themselves.
                return resourceCulture;
            }
            // Because the backing field is static, a value set here applies to every thread and
            // every later lookup in the process, not just the caller's thread.
            set
            {
                // Example: with Culture set to fr-CA, a lookup tries fr-CA resources, then fr,
                // then the neutral resources in the main assembly, taking the first set that
                // contains the key. Assigning null again restores per-thread culture selection.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Every string property follows this pattern: the getter passes its own name as the key
        /// plus the shared culture, and returns what GetString finds. If no resource set along the
        /// culture fallback chain contains the key, GetString returns null rather than throwing.
        /// </summary>
        internal static string CodeSnippet_InsertSnippetPopup_ShortcutLabel
        {
            get
            {
                // The first property read anywhere in the process is what triggers creation of the
                // shared manager through the ResourceManager getter.
                return ResourceManager.GetString("CodeSnippet_InsertSnippetPopup_ShortcutLabel", resourceCulture);
            }
        }

        /// <summary>
        /// Properties sharing the DefaultContextMenu_ prefix are grouped only by naming; the code
        /// treats every key independently and no lookup depends on another.
        /// </summary>
        internal static string DefaultContextMenu_CopyMenuItem_Text
        {
            get
            {
                // The key literal duplicates the property name, so renaming one without the other,
                // or without renaming the matching resource entry, makes this getter return null
                // with no compile-time error.
                return ResourceManager.GetString("DefaultContextMenu_CopyMenuItem_Text", resourceCulture);
            }
        }

        internal static string DefaultContextMenu_CutMenuItem_Text
        {
            get
            {
                return ResourceManager.GetString("DefaultContextMenu_CutMenuItem_Text", resourceCulture);
            }
        }

        internal static string DefaultContextMenu_DeleteMenuItem_Text
        {
            get
            {
                return ResourceManager.GetString("DefaultContextMenu_DeleteMenuItem_Text", resourceCulture);
            }
        }

        internal static string DefaultContextMenu_PasteMenuItem_Text
        {
            get
            {
                // Lookup is case-sensitive by default, because ResourceManager.IgnoreCase is false
                // unless set, so a resource entry that differs only in letter case is not found.
                return ResourceManager.GetString("DefaultContextMenu_PasteMenuItem_Text", resourceCulture);
            }
        }

        internal static string DefaultContextMenu_RedoMenuItem_Text
        {
            get
            {
                return ResourceManager.GetString("DefaultContextMenu_RedoMenuItem_Text", resourceCulture);
            }
        }

        internal static string DefaultContextMenu_SelectAllMenuItem_Text
        {
            get
            {
                return ResourceManager.GetString("DefaultContextMenu_SelectAllMenuItem_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Strings are returned exactly as stored; trimming or escaping for display, if a caller
        /// needs it, is left to that caller.
        /// </summary>
        internal static string DefaultContextMenu_UndoMenuItem_Text
        {
            get
            {
                return ResourceManager.GetString("DefaultContextMenu_UndoMenuItem_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The DocumentModificationType_ keys form the largest group here; like the others, each is
        /// a separate entry, so a translation can supply some of them and fall back to the neutral
        /// language for the rest.
        /// </summary>
        internal static string DocumentModificationType_AutoComplete
        {
            get
            {
                // Each read performs a full lookup, so a caller that reads the same string often
                // gets the same value each time only as long as Culture and the thread's UI
                // culture stay unchanged.
                return ResourceManager.GetString("DocumentModificationType_AutoComplete", resourceCulture);
            }
        }

        internal static string DocumentModificationType_AutoFormat
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_AutoFormat", resourceCulture);
            }
        }

        internal static string DocumentModificationType_AutoIndent
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_AutoIndent", resourceCulture);
            }
        }

        internal static string DocumentModificationType_AutoReplace
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_AutoReplace", resourceCulture);
            }
        }

        /// <summary>
        /// A per-culture resource set that lacks this key does not end the search; the manager
        /// moves on to the parent culture and finally the neutral set.
        /// </summary>
        internal static string DocumentModificationType_Backspace
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Backspace", resourceCulture);
            }
        }

        internal static string DocumentModificationType_ChangeCase
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_ChangeCase", resourceCulture);
            }
        }

        internal static string DocumentModificationType_CommentLines
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_CommentLines", resourceCulture);
            }
        }

        internal static string DocumentModificationType_ConvertSpacesToTabs
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_ConvertSpacesToTabs", resourceCulture);
            }
        }

        internal static string DocumentModificationType_ConvertTabsToSpaces
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_ConvertTabsToSpaces", resourceCulture);
            }
        }

        /// <summary>
        /// This key is looked up like any other; nothing in this class maps unrecognized values to
        /// the Custom or Unknown strings.
        /// </summary>
        internal static string DocumentModificationType_Custom
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Custom", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Cut
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Cut", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Delete
        {
            get
            {
                // Delete and Cut read distinct keys here, even though the DefaultContextMenu_
                // group has similarly named entries; the two groups never share a stored value.
                return ResourceManager.GetString("DocumentModificationType_Delete", resourceCulture);
            }
        }

        internal static string DocumentModificationType_DragAndDrop
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_DragAndDrop", resourceCulture);
            }
        }

        internal static string DocumentModificationType_DuplicateLine
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_DuplicateLine", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Enter
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Enter", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Indent
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Indent", resourceCulture);
            }
        }

        internal static string DocumentModificationType_InsertCodeSnippetTemplate
        {
            get
            {
                // Long keys such as this one are matched in full; there is no prefix or partial
                // matching, so every character of the literal must match the resource entry.
                return ResourceManager.GetString("DocumentModificationType_InsertCodeSnippetTemplate", resourceCulture);
            }
        }

        internal static string DocumentModificationType_InsertFile
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_InsertFile", resourceCulture);
            }
        }

        internal static string DocumentModificationType_OpenLine
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_OpenLine", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Outdent
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Outdent", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Paste
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Paste", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Replace
        {
            get
            {
                // Replace and ReplaceAll are separate keys; because matching is exact, a missing
                // ReplaceAll entry yields null here and never falls back to the Replace string.
                return ResourceManager.GetString("DocumentModificationType_Replace", resourceCulture);
            }
        }

        internal static string DocumentModificationType_ReplaceAll
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_ReplaceAll", resourceCulture);
            }
        }

        internal static string DocumentModificationType_SpellingChange
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_SpellingChange", resourceCulture);
            }
        }

        internal static string DocumentModificationType_ToggleCase
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_ToggleCase", resourceCulture);
            }
        }

        internal static string DocumentModificationType_TransposeCharacters
        {
            get
            {
                // The three Transpose keys differ only in their final word, which makes them easy
                // to mix up when resource entries are edited by hand; each getter reads only its
                // own key.
                return ResourceManager.GetString("DocumentModificationType_TransposeCharacters", resourceCulture);
            }
        }

        internal static string DocumentModificationType_TransposeLines
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_TransposeLines", resourceCulture);
            }
        }

        internal static string DocumentModificationType_TransposeWords
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_TransposeWords", resourceCulture);
            }
        }

        internal static string DocumentModificationType_TrimTrailingWhitespace
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_TrimTrailingWhitespace", resourceCulture);
            }
        }

        internal static string DocumentModificationType_Typing
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Typing", resourceCulture);
            }
        }

        internal static string DocumentModificationType_UncommentLines
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_UncommentLines", resourceCulture);
            }
        }

        /// <summary>
        /// Like every property here, this returns null if its key is absent, so callers that
        /// display the result directly may show blank text in that case.
        /// </summary>
        internal static string DocumentModificationType_Unknown
        {
            get
            {
                return ResourceManager.GetString("DocumentModificationType_Unknown", resourceCulture);
            }
        }

        internal static string DocumentModificationType_UpdateCodeSnippetTemplateFields
        {
            get
            {
                // This is the last key of the DocumentModificationType_ group; the group's keys
                // appear in alphabetical order, which has no effect on lookup.
                return ResourceManager.GetString("DocumentModificationType_UpdateCodeSnippetTemplateFields", resourceCulture);
            }
        }

        /// <summary>
        /// The FindReplaceForm_ keys cover labels, buttons, messages and search-syntax help text;
        /// all are plain lookups with no shared state beyond the manager and Culture.
        /// </summary>
        internal static string FindReplaceForm_Error_Message
        {
            get
            {
                // Message strings such as this are returned unformatted; if a stored text contains
                // placeholders, filling them in is the caller's job, typically with string.Format.
                return ResourceManager.GetString("FindReplaceForm_Error_Message", resourceCulture);
            }
        }

        internal static string FindReplaceForm_FindButton_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_FindButton_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_FindWhatLabel_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_FindWhatLabel_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_MarkAllButton_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_MarkAllButton_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_MarkWithCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_MarkWithCheckBox_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_MatchCaseCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_MatchCaseCheckBox_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_MatchWholeWordCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_MatchWholeWordCheckBox_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_NotFound_Message
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_NotFound_Message", resourceCulture);
            }
        }

        internal static string FindReplaceForm_OccurrencesReplaced_Message
        {
            get
            {
                // The stored text is returned as is; any count of replaced occurrences has to be
                // inserted by the code that shows the message, since this getter takes no
                // arguments.
                return ResourceManager.GetString("FindReplaceForm_OccurrencesReplaced_Message", resourceCulture);
            }
        }

        internal static string FindReplaceForm_PastSearchStartOffset_Message
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_PastSearchStartOffset_Message", resourceCulture);
            }
        }

        /// <summary>
        /// The RegularExpression_ keys are separate from the Wildcard_ keys further down even where
        /// their suffixes match, so each search mode's help text can be translated independently.
        /// </summary>
        internal static string FindReplaceForm_RegularExpression_BeginningOfLine
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_BeginningOfLine", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_CharacterEscape
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_CharacterEscape", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_EndOfLine
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_EndOfLine", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_Group
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_Group", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_LineBreak
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_LineBreak", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_OneCharacterInSet
        {
            get
            {
                // OneCharacterInSet exists under both the RegularExpression_ and Wildcard_
                // prefixes; this getter reads only the RegularExpression_ entry.
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_OneCharacterInSet", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_OneCharacterNotInSet
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_OneCharacterNotInSet", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_OneOrMore
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_OneOrMore", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_Or
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_Or", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_SingleCharacter
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_SingleCharacter", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_Whitespace
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_Whitespace", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_WordBoundary
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_WordBoundary", resourceCulture);
            }
        }

        internal static string FindReplaceForm_RegularExpression_ZeroOrMore
        {
            get
            {
                // ZeroOrMore also appears under the Wildcard_ prefix; the two properties never
                // return each other's text, even if one entry is missing.
                return ResourceManager.GetString("FindReplaceForm_RegularExpression_ZeroOrMore", resourceCulture);
            }
        }

        internal static string FindReplaceForm_ReplaceAllButton_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_ReplaceAllButton_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_ReplaceButton_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_ReplaceButton_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_ReplaceWithLabel_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_ReplaceWithLabel_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_SearchHiddenTextCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_SearchHiddenTextCheckBox_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_SearchInSelectionCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_SearchInSelectionCheckBox_Text", resourceCulture);
            }
        }

        internal static string FindReplaceForm_SearchTypeCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_SearchTypeCheckBox_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The two SearchTypeDropDownList_Item_ keys are read one at a time; nothing here builds a
        /// list from them or fixes their order.
        /// </summary>
        internal static string FindReplaceForm_SearchTypeDropDownList_Item_RegularExpressions
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_SearchTypeDropDownList_Item_RegularExpressions", resourceCulture);
            }
        }

        internal static string FindReplaceForm_SearchTypeDropDownList_Item_Wildcards
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_SearchTypeDropDownList_Item_Wildcards", resourceCulture);
            }
        }

        internal static string FindReplaceForm_SearchUpCheckBox_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_SearchUpCheckBox_Text", resourceCulture);
            }
        }

        /// <summary>
        /// FindReplaceForm_Text has no control name between the prefix and the Text suffix, unlike
        /// the other FindReplaceForm_ keys, and must be matched exactly as written.
        /// </summary>
        internal static string FindReplaceForm_Text
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The Wildcard_ group starts here; its keys mirror some RegularExpression_ suffixes but
        /// resolve to their own stored strings.
        /// </summary>
        internal static string FindReplaceForm_Wildcard_AnySingleCharacter
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_Wildcard_AnySingleCharacter", resourceCulture);
            }
        }

        internal static string FindReplaceForm_Wildcard_AnySingleDigit
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_Wildcard_AnySingleDigit", resourceCulture);
            }
        }

        internal static string FindReplaceForm_Wildcard_OneCharacterInSet
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_Wildcard_OneCharacterInSet", resourceCulture);
            }
        }

        internal static string FindReplaceForm_Wildcard_OneCharacterNotInSet
        {
            get
            {
                return ResourceManager.GetString("FindReplaceForm_Wildcard_OneCharacterNotInSet", resourceCulture);
            }
        }

        internal static string FindReplaceForm_Wildcard_ZeroOrMore
        {
            get
            {
                // Returns null if this key is missing; it never substitutes the
                // RegularExpression_ZeroOrMore text.
                return ResourceManager.GetString("FindReplaceForm_Wildcard_ZeroOrMore", resourceCulture);
            }
        }

        /// <summary>
        /// The General_ keys carry no form-specific prefix, so one stored string can be read by any
        /// caller that needs a Cancel, Close or OK caption.
        /// </summary>
        internal static string General_CancelButton_Text
        {
            get
            {
                return ResourceManager.GetString("General_CancelButton_Text", resourceCulture);
            }
        }

        internal static string General_CloseButton_Text
        {
            get
            {
                return ResourceManager.GetString("General_CloseButton_Text", resourceCulture);
            }
        }

        internal static string General_OkButton_Text
        {
            get
            {
                // This reads the same shared Culture as every other getter, so a form that sets
                // Culture before reading its captions affects every other form's later lookups as
                // well.
                return ResourceManager.GetString("General_OkButton_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The two GoToLineForm_ validation messages are separate keys; which one is shown for a
        /// given input is decided by the caller, not here.
        /// </summary>
        internal static string GoToLineForm_InvalidLineNumber_Message
        {
            get
            {
                return ResourceManager.GetString("GoToLineForm_InvalidLineNumber_Message", resourceCulture);
            }
        }

        internal static string GoToLineForm_InvalidNumber_Message
        {
            get
            {
                return ResourceManager.GetString("GoToLineForm_InvalidNumber_Message", resourceCulture);
            }
        }

        internal static string GoToLineForm_LineNumberLabel_Text
        {
            get
            {
                return ResourceManager.GetString("GoToLineForm_LineNumberLabel_Text", resourceCulture);
            }
        }

        /// <summary>
        /// Like FindReplaceForm_Text, this key has no control name between prefix and suffix.
        /// </summary>
        internal static string GoToLineForm_Text
        {
            get
            {
                return ResourceManager.GetString("GoToLineForm_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The TextStatisticsForm_ keys supply column headers and one name per statistic; only the
        /// names are localized here, and no statistic value is computed in this class.
        /// </summary>
        internal static string TextStatisticsForm_NameColumn_Text
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_NameColumn_Text", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_AverageLettersPerWord
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_AverageLettersPerWord", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_AverageSyllablesPerWord
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_AverageSyllablesPerWord", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_AverageWordsPerSentence
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_AverageWordsPerSentence", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Characters
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Characters", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_CommentLineCoveragePercentage
        {
            get
            {
                // Percentage formatting, if any, is not applied here; the getter returns only the
                // stored name text.
                return ResourceManager.GetString("TextStatisticsForm_Statistic_CommentLineCoveragePercentage", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_CommentLines
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_CommentLines", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Consonants
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Consonants", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_FleschKincaidGradeLevel
        {
            get
            {
                // Keys are resolved independently, so an incomplete translation can show this name
                // in one language and a neighbouring statistic's name in the neutral language.
                return ResourceManager.GetString("TextStatisticsForm_Statistic_FleschKincaidGradeLevel", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_FleschReadingEaseScore
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_FleschReadingEaseScore", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Letters
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Letters", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Lines
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Lines", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_NonWhitespaceCharacters
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_NonWhitespaceCharacters", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_NonWhitespaceLines
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_NonWhitespaceLines", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_PureCommentLines
        {
            get
            {
                // PureCommentLines and CommentLines are distinct keys; exact matching keeps either
                // one from being returned in place of the other.
                return ResourceManager.GetString("TextStatisticsForm_Statistic_PureCommentLines", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Sentences
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Sentences", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Syllables
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Syllables", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Vowels
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Vowels", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Statistic_Words
        {
            get
            {
                // Each call repeats the lookup through the manager, which keeps loaded resource
                // sets in its own cache, so repeated reads do not reload the resources.
                return ResourceManager.GetString("TextStatisticsForm_Statistic_Words", resourceCulture);
            }
        }

        internal static string TextStatisticsForm_Text
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_Text", resourceCulture);
            }
        }

        /// <summary>
        /// The last property follows the same pattern as the rest; a new string needs both a
        /// resource entry and a property whose key literal matches that entry exactly.
        /// </summary>
        internal static string TextStatisticsForm_ValueColumn_Text
        {
            get
            {
                return ResourceManager.GetString("TextStatisticsForm_ValueColumn_Text", resourceCulture);
            }
        }
    }
}

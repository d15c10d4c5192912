/*
 * Adds three case-sensitive highlighting groups to a dynamic syntax language: one for parameters,
 * one for dynamic data fields and one for text substitution patterns. It can later swap in a new
 * set of substitution patterns. ModifyLanguage must run first, because it tags the substitution
 * group with textSubPatternKey, which RefreshLanguage uses to find that group again. Both methods
 * make their edits between setting and clearing IsUpdating.
 */
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.SyntaxEditor.Addons.Dynamic;
using System.Collections.Generic;
using System.Drawing;

namespace OutlookSyncDb.SyntaxEditor.Languages
{
    public static class SyntaxLanguageHelper
    {
        /// <summary>
        /// This key links the group ModifyLanguage creates to the lookup in RefreshLanguage, so
        /// changing it in one place alone stops refreshing from finding the group.
        /// </summary>
        private const string textSubPatternKey = "MyTextSubPatternKey";

        public static void RefreshLanguage(SyntaxLanguage language, IEnumerable<string> textSubPatterns)
        {
            language.IsUpdating = true;

            // Only the substitution group's contents are replaced; the parameter and dynamic data
            // groups stay as ModifyLanguage built them. If the default state is not a
            // DynamicLexicalState, or no group carries the key, the language is left unchanged.
            if (language.DefaultLexicalState is DynamicLexicalState dynamicLexicalState)
            {
                var lexicalPatternGroup = dynamicLexicalState.LexicalPatternGroups[textSubPatternKey];
                if (lexicalPatternGroup != null)
                {
                    // Clear the existing lexical pattern
                    lexicalPatternGroup.Clear();

                    // A null list leaves the group empty, so no text is highlighted as a
                    // substitution until the next refresh.
                    if (textSubPatterns is not null)
                    {
                        // Create and add each lexical pattern from the patterns passed into the method
                        foreach (var pattern in textSubPatterns)
                        {
                            lexicalPatternGroup.Add(new LexicalPattern(pattern));
                        }
                    }
                }
            }

            language.IsUpdating = false;
        }

        public static void ModifyLanguage(ref DynamicSyntaxLanguage language, IEnumerable<string> textSubPatterns, IEnumerable<string> paraPatterns, IEnumerable<string> dynDataPatterns)
        {
            language.IsUpdating = true;

            // The three styles differ only in foreground colour. All are bold and italic, and
            // Color.Empty sets no background.
            HighlightingStyle paraStyle = new HighlightingStyle("MyParaStyle", null, Color.DarkBlue, Color.Empty);
            paraStyle.Bold = ActiproSoftware.ComponentModel.DefaultableBoolean.True;
            paraStyle.Italic = ActiproSoftware.ComponentModel.DefaultableBoolean.True;
            HighlightingStyle dynDataStyle = new HighlightingStyle("MyDynDataStyle", null, Color.Orange, Color.Empty);
            dynDataStyle.Bold = ActiproSoftware.ComponentModel.DefaultableBoolean.True;
            dynDataStyle.Italic = ActiproSoftware.ComponentModel.DefaultableBoolean.True;
            HighlightingStyle subTextPatternStyle = new HighlightingStyle("MyTextSubStyle", null, Color.BlueViolet, Color.Empty);
            subTextPatternStyle.Bold = ActiproSoftware.ComponentModel.DefaultableBoolean.True;
            subTextPatternStyle.Italic = ActiproSoftware.ComponentModel.DefaultableBoolean.True;

            language.HighlightingStyles.Add(paraStyle);
            language.HighlightingStyles.Add(dynDataStyle);
            language.HighlightingStyles.Add(subTextPatternStyle);

            // Explicit groups match each pattern as literal text rather than as a regular
            // expression.
            LexicalPatternGroup paraPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, "MyParaTokenKey", paraStyle);
            LexicalPatternGroup dynDataPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, "MyDynDataTokenKey", dynDataStyle);
            LexicalPatternGroup subTextPatternGroup = new LexicalPatternGroup(LexicalPatternType.Explicit, "MyTextSubTokenKey", subTextPatternStyle);
            subTextPatternGroup.Key = textSubPatternKey;

            // Because matching is case-sensitive, a pattern "Name" does not mark "name".
            paraPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
            dynDataPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
            subTextPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;

            // Null pattern lists are skipped, which leaves that group empty.
            if (paraPatterns is not null)
            {
                foreach (var pattern in paraPatterns)
                {
                    paraPatternGroup.Add(new LexicalPattern(pattern));
                }
            }
            if (dynDataPatterns is not null)
            {
                foreach (var pattern in dynDataPatterns)
                {
                    dynDataPatternGroup.Add(new LexicalPattern(pattern));
                }
            }
            if (textSubPatterns is not null)
            {
                foreach (var pattern in textSubPatterns)
                {
                    subTextPatternGroup.Add(new LexicalPattern(pattern));
                }
            }

            (language.DefaultLexicalState as DynamicLexicalState)!.LexicalPatternGroups.Insert(0, paraPatternGroup);
            (language.DefaultLexicalState as DynamicLexicalState)!.LexicalPatternGroups.Insert(0, dynDataPatternGroup);
            (language.DefaultLexicalState as DynamicLexicalState)!.LexicalPatternGroups.Insert(0, subTextPatternGroup);

            // The three inserts above put the new groups at the front in the order substitution,
            // dynamic data, parameter, ahead of the groups the language already had. Each call
            // adds new styles and groups rather than replacing ones added earlier.
            language.IsUpdating = false;
        }
    }
}

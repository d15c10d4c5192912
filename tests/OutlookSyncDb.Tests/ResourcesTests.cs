/*
 * Checks the program's resource classes by reflection and its source text by regular expression.
 * The theory reads every static string property of each named class and reports any that return
 * null. The fact walks all .cs files under the source folder and finds the Format calls whose
 * first argument is a Resources property. It counts the arguments that follow with countArguments
 * and requires placeholders {0} to {n-1} in the resource text, each either plain or with a format
 * after a colon.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace OutlookSyncDb.Tests
{
    /// <summary>
    /// The resource tables that the program reads: every key its strongly typed classes read is there, and every format
    /// string holds the placeholders that its callers fill.
    /// </summary>
    public class ResourcesTests
    {
        /// <summary>
        /// Constants only serves to reach the program assembly that holds the resource classes.
        /// </summary>
        private static readonly Assembly program = typeof(OutlookSyncDb.Common.Constants).Assembly;

        /// <summary>
        /// Climbs from the test's base folder until a folder holds OutlookSyncDb.sln. If none does,
        /// Parent ends as null and the loop throws NullReferenceException.
        /// </summary>
        private static string sourceFolder()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "OutlookSyncDb.sln")))
                folder = folder.Parent;
            return Path.Combine(folder.FullName, "OutlookSyncDb", "src");
        }

        [Theory]
        [InlineData("OutlookSyncDb.Properties.Resources")]
        [InlineData("OutlookSyncDb.HttpResource")]
        [InlineData("OutlookSyncDb.Localization.Resources.EnumsResource")]
        [InlineData("OutlookSyncDb.Localization.Resources.DescriptionResource")]
        [InlineData("OutlookSyncDb.Localization.Resources.DisplayNameResource")]
        [InlineData("OutlookSyncDb.Localization.Resources.OutlookStdFieldName0")]
        [InlineData("OutlookSyncDb.Localization.Resources.OutlookStdFieldDescription0")]
        public void EveryKeyThatTheClassReadsIsThere(string className)
        {
            var type = program.GetType(className, true);
            // Both public and non-public static properties are read. A null value means the key is
            // missing from the resource table for the current culture and its fallbacks.
            var missing = type.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string) && p.GetValue(null) == null)
                .Select(p => p.Name).ToList();
            Assert.Empty(missing);
        }

        [Fact]
        public void FormatStringsHoldThePlaceholdersOfTheirCallers()
        {
            var resources = program.GetType("OutlookSyncDb.Properties.Resources", true);
            // Group 1 is the property name and group 2 the character after it: ")" means no
            // further arguments, "," means some follow. For example,
            // "string.Format(Resources.LicenseNotValid, x)" gives LicenseNotValid and ",".
            var call = new Regex(@"\bFormat\(\s*(?:OutlookSyncDb\.)?(?:Properties\.)?Resources\.(\w+)\s*(,|\))");
            var faults = new System.Collections.Generic.List<string>();
            foreach (var file in Directory.GetFiles(sourceFolder(), "*.cs", SearchOption.AllDirectories))
            {
                var text = File.ReadAllText(file);
                foreach (Match match in call.Matches(text))
                {
                    // An unknown property name leaves value null, so every placeholder of that
                    // call is reported.
                    var value = (string)resources.GetProperty(match.Groups[1].Value, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null);
                    int arguments = match.Groups[2].Value == ")" ? 0 : countArguments(text, match.Index + match.Length);
                    for (int i = 0; i < arguments; i++)
                    {
                        // "{0:" also counts, so "{0:N2}" satisfies argument 0.
                        if (value == null || !value.Contains("{" + i + "}") && !value.Contains("{" + i + ":"))
                            faults.Add($"{match.Groups[1].Value} lacks {{{i}}} ({Path.GetFileName(file)})");
                    }
                }
            }
            // Distinct merges repeated reports of the same resource, index and file name.
            Assert.Empty(faults.Distinct());
        }

        /// <summary>
        /// Counts the arguments after the format string up to the call's closing parenthesis.
        /// </summary>
        private static int countArguments(string text, int position)
        {
            // count starts at 1, since position is just past the comma after the format string, so
            // at least one argument follows.
            int depth = 0, count = 1;
            for (int i = position; i < text.Length; i++)
            {
                char c = text[i];
                // Commas and brackets inside string literals are skipped. In a non-verbatim string
                // a backslash skips the next character, so \" does not end the string.
                if (c == '"')
                {
                    bool verbatim = i > 0 && text[i - 1] == '@';
                    for (i++; i < text.Length && text[i] != '"'; i++)
                    {
                        if (!verbatim && text[i] == '\\')
                            i++;
                    }
                }
                else if (c == '\'')
                    i = text.IndexOf('\'', i + (text[i + 1] == '\\' ? 3 : 2));
                else if (c == '(' || c == '[' || c == '{')
                    depth++;
                else if (c == ')' || c == ']' || c == '}')
                {
                    // Only a closer at depth 0 ends the call. In "a, f(b, c))" the comma inside
                    // f(...) is at depth 1 and is not counted, so the result is 2.
                    if (depth-- == 0)
                        return count;
                }
                else if (c == ',' && depth == 0)
                    count++;
            }
            // Reached only when the text ends before the call's closing parenthesis.
            return count;
        }
    }
}

using System;
using System.Linq;

namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// Joins several Outlook fields into one text ("a; b; c") and splits it again; used by the combined fields
    /// (<see cref="NameCombineConvert"/>, <see cref="EmailCombineConvert"/>, <see cref="TelephoneNumberCombineConvert"/>).
    /// </summary>
    internal static class CombineValueHelper
    {
        public const char Separator = ';';

        public static string Combine(params string[] parts)
        {
            var trimmed = parts.Select(x => (x ?? string.Empty).Trim()).ToList();
            // drop empty parts at the end only, so that the positions of the others stay
            while (trimmed.Count > 0 && trimmed[trimmed.Count - 1].Length == 0)
                trimmed.RemoveAt(trimmed.Count - 1);
            return string.Join(Separator + " ", trimmed);
        }

        public static string GetPart(int index, string combined)
        {
            if (string.IsNullOrEmpty(combined) || index < 0)
                return string.Empty;
            var parts = combined.Split(Separator);
            return index < parts.Length ? parts[index].Trim() : string.Empty;
        }

        /// <summary>
        /// The stored combined text when its parts are still the given ones (it keeps what the database wrote),
        /// else the combination of the given parts.
        /// </summary>
        public static string CombineKeepingStored(string stored, params string[] parts)
        {
            string current = Combine(parts);
            if (!string.IsNullOrEmpty(stored))
            {
                bool same = true;
                for (int i = 0; i < parts.Length && same; i++)
                {
                    same = string.Equals(GetPart(i, stored), (parts[i] ?? string.Empty).Trim(), StringComparison.Ordinal);
                }
                if (same && stored.Split(Separator).Length <= Math.Max(parts.Length, 1))
                    return stored;
            }
            return current;
        }
    }
}

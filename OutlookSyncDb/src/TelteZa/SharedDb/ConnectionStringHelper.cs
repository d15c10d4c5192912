/*
 * Finds the first "password=" key in a connection string, ignoring case, and either masks its
 * value or returns it. The value runs from just after the equals sign up to the next semicolon, or
 * to the end of the string.
 */
using System;
using System.Collections.Generic;

namespace TelteZa.SharedDb
{
    public static class ConnectionStringHelper
    {
        public static string HidePassword(string connectionString)
        {
            if (connectionString == null)
                return null;
            int currentPos = connectionString.IndexOf("password=", 0, StringComparison.InvariantCultureIgnoreCase);
            if (currentPos >= 0)
            {
                int found = connectionString.IndexOf(";", currentPos);
                if (found < 0)
                    found = connectionString.Length;
                // Only a non-empty value is masked, and the whole value becomes one asterisk so
                // its length is hidden too. Example: for "Password=abc;x=1", currentPos is 0 and
                // found is 12; inserting at 9 and removing 3 characters from 10 gives
                // "Password=*;x=1".
                if (found > (currentPos + 9))
                    connectionString = connectionString.Insert(currentPos + 9, "*").Remove(currentPos + 10, found - currentPos - 9);
            }
            return connectionString;
        }

        public static string GetPassword(string connectionString)
        {
            if (connectionString == null)
                return null;
            int currentPos = connectionString.IndexOf("password=", 0, StringComparison.InvariantCultureIgnoreCase);
            if (currentPos >= 0)
            {
                int found = connectionString.IndexOf(";", currentPos);
                if (found < 0)
                    found = connectionString.Length;
                if (found > (currentPos + 9))
                {
                    return connectionString.Substring(currentPos + 9, found - currentPos - 9);
                }
                else
                    return String.Empty;
            }
            // Null means no password key was found, while String.Empty above means the key is
            // present but its value is blank.
            return null;
        }

    }
}

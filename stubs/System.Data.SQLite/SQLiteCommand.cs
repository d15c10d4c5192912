// Stand-in for System.Data.SQLite's SQLiteCommand: a Microsoft.Data.Sqlite command that also binds unnamed "?"
// parameters by position, in the order of its Parameters collection, as System.Data.SQLite does
// (Microsoft.Data.Sqlite binds by name only).
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.SQLite
{
    internal class SQLiteCommand : SqliteCommand
    {
        private string givenText = string.Empty;
        private int positionalCount;

        internal SQLiteCommand()
        {
        }

        /// <summary>The text as given; SQLite runs it with each unnamed "?" numbered ("?1", "?2", ...).</summary>
        public override string CommandText
        {
            get => givenText;
            set
            {
                givenText = value ?? string.Empty;
                base.CommandText = NumberPositionalParameters(givenText, out positionalCount);
            }
        }

        public override int ExecuteNonQuery() => WithPositionalNames(() => base.ExecuteNonQuery());

        public override object ExecuteScalar() => WithPositionalNames(() => base.ExecuteScalar());

        private new SqliteDataReader ExecuteReader(CommandBehavior behavior) => WithPositionalNames(() => base.ExecuteReader(behavior));

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        /// <summary>
        /// Runs the action with the parameters named "?1", "?2", ... in collection order when the text has unnamed
        /// parameters, and gives them their own names back afterwards.
        /// </summary>
        private T WithPositionalNames<T>(Func<T> action)
        {
            if (positionalCount == 0)
            {
                return action();
            }
            var names = new List<string>();
            for (int i = 0; i < Parameters.Count; i++)
            {
                names.Add(Parameters[i].ParameterName);
                Parameters[i].ParameterName = "?" + (i + 1);
            }
            try
            {
                return action();
            }
            finally
            {
                for (int i = 0; i < names.Count; i++)
                {
                    Parameters[i].ParameterName = names[i];
                }
            }
        }

        /// <summary>Numbers each "?" that stands outside quotes, brackets and comments and has no number of its own.</summary>
        private static string NumberPositionalParameters(string text, out int count)
        {
            count = 0;
            var result = new StringBuilder(text.Length + 8);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                char close = c == '\'' ? '\'' : c == '"' ? '"' : c == '`' ? '`' : c == '[' ? ']' : '\0';
                if (close != '\0')
                {
                    int end = text.IndexOf(close, i + 1);
                    end = end < 0 ? text.Length - 1 : end;
                    result.Append(text, i, end - i + 1);
                    i = end;
                }
                else if (c == '-' && i + 1 < text.Length && text[i + 1] == '-')
                {
                    int end = text.IndexOf('\n', i);
                    end = end < 0 ? text.Length - 1 : end;
                    result.Append(text, i, end - i + 1);
                    i = end;
                }
                else if (c == '?' && (i + 1 >= text.Length || !char.IsDigit(text[i + 1])))
                {
                    result.Append('?').Append(++count);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }
    }
}

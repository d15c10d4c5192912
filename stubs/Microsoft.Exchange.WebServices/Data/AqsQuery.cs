// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the small part of AQS (query strings for
// FindItems) that 003 sends: System.Category:"x", plain words, OR, AND, NOT and parentheses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Exchange.WebServices.Data
{
    internal static class AqsQuery
    {
        /// <summary>
        /// The query is parsed and run locally, unlike EWS, which sends the string to the server.
        /// Only category and subject fields are recognized; any other field prefix is dropped and
        /// its value is matched against subject and body.
        /// </summary>
        internal static Func<Item, bool> Parse(string query)
        {
            var tokens = Regex.Matches(query, "\\(|\\)|[A-Za-z.]+:\"[^\"]*\"|[A-Za-z.]+:[^\\s()]+|\"[^\"]*\"|[^\\s()]+")
                .Cast<Match>().Select(x => x.Value).ToList();
            var position = 0;
            var result = ParseOr(tokens, ref position);
            return result;
        }

        private static Func<Item, bool> ParseOr(List<string> tokens, ref int position)
        {
            var left = ParseAnd(tokens, ref position);
            while (position < tokens.Count && tokens[position] == "OR")
            {
                position++;
                var l = left;
                var right = ParseAnd(tokens, ref position);
                left = x => l(x) || right(x);
            }

            return left;
        }

        private static Func<Item, bool> ParseAnd(List<string> tokens, ref int position)
        {
            var left = ParseUnary(tokens, ref position);
            while (position < tokens.Count && tokens[position] != "OR" && tokens[position] != ")")
            {
                if (tokens[position] == "AND")
                    position++;
                var l = left;
                var right = ParseUnary(tokens, ref position);
                left = x => l(x) && right(x);
            }

            return left;
        }

        private static Func<Item, bool> ParseUnary(List<string> tokens, ref int position)
        {
            if (position >= tokens.Count)
                return x => true;
            var token = tokens[position++];
            if (token == "NOT")
            {
                var inner = ParseUnary(tokens, ref position);
                return x => !inner(x);
            }

            if (token == "(")
            {
                var inner = ParseOr(tokens, ref position);
                if (position < tokens.Count && tokens[position] == ")")
                    position++;
                return inner;
            }

            var colon = token.IndexOf(':');
            var field = colon > 0 && !token.StartsWith("\"", StringComparison.Ordinal) ? token.Substring(0, colon) : null;
            var value = (field == null ? token : token.Substring(colon + 1)).Trim('"');
            if (field != null && (field.Equals("System.Category", StringComparison.OrdinalIgnoreCase) || field.Equals("category", StringComparison.OrdinalIgnoreCase)))
                return x => x.Categories.Any(c => string.Equals(c, value, StringComparison.OrdinalIgnoreCase));
            if (field != null && (field.Equals("System.Subject", StringComparison.OrdinalIgnoreCase) || field.Equals("subject", StringComparison.OrdinalIgnoreCase)))
                return x => x.Subject?.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
            return x => x.Subject?.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0
                        || x.Body?.Text?.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}

// Stand-in for the SharePoint client object model (CSOM): the part of CAML that list queries use here:
// <View> with <Query> (<Where> with Eq, Neq, Gt, Geq, Lt, Leq, IsNull, IsNotNull, Contains, BeginsWith, In,
// And, Or; <OrderBy>), <ViewFields> and <RowLimit>, and paging after the last ID of the page before.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Client
{
    internal static class Caml
    {
        public sealed class Order
        {
            public string Field;
            public bool Ascending;
        }

        public sealed class View
        {
            public Func<XElement, Func<XElement, string, object>, bool> Where;
            public List<Order> OrderBy = new List<Order>();
            public List<string> ViewFields = new List<string>();
            public int RowLimit;
        }

        public static readonly IComparer<object> Comparer = Comparer<object>.Create(CompareValues);

        public static View Parse(string viewXml)
        {
            var view = new View();
            if (string.IsNullOrWhiteSpace(viewXml))
            {
                return view;
            }
            var root = XElement.Parse(viewXml);
            if (root.Name.LocalName != "View")
            {
                root = new XElement("View", root);
            }
            var query = Child(root, "Query") ?? root;
            var where = Child(query, "Where");
            if (where != null && where.Elements().Any())
            {
                // Only the first child of <Where> is turned into a condition, so any further
                // children are ignored.
                view.Where = Condition(where.Elements().First());
            }
            var orderBy = Child(query, "OrderBy");
            if (orderBy != null)
            {
                foreach (var fieldRef in orderBy.Elements().Where(e => e.Name.LocalName == "FieldRef"))
                {
                    view.OrderBy.Add(new Order
                    {
                        Field = (string)fieldRef.Attribute("Name"),
                        Ascending = !string.Equals((string)fieldRef.Attribute("Ascending"), "FALSE", StringComparison.OrdinalIgnoreCase),
                    });
                }
            }
            var viewFields = Child(root, "ViewFields");
            if (viewFields != null)
            {
                view.ViewFields.AddRange(viewFields.Elements().Where(e => e.Name.LocalName == "FieldRef").Select(e => (string)e.Attribute("Name")));
            }
            var rowLimit = Child(root, "RowLimit");
            if (rowLimit != null)
            {
                view.RowLimit = int.Parse(rowLimit.Value.Trim(), CultureInfo.InvariantCulture);
            }
            return view;
        }

        private static XElement Child(XElement parent, string name) => parent.Elements().FirstOrDefault(e => e.Name.LocalName == name);

        public static int? PagingLastId(ListItemCollectionPosition position)
        {
            if (position?.PagingInfo == null)
            {
                return null;
            }
            foreach (var part in position.PagingInfo.Split('&'))
            {
                var pair = part.Split(new[] { '=' }, 2);
                // Only p_ID is read to find where the page starts. SharePoint's paging info can
                // also carry the last row's sort-field values as p_<field> pairs, and those are
                // ignored here.
                if (pair.Length == 2 && pair[0].Equals("p_ID", StringComparison.OrdinalIgnoreCase))
                {
                    return int.Parse(pair[1], CultureInfo.InvariantCulture);
                }
            }
            return null;
        }

        public static object SortKey(object value) => value is FieldLookupValue lookup ? lookup.LookupValue : value;

        private static Func<XElement, Func<XElement, string, object>, bool> Condition(XElement element)
        {
            var op = element.Name.LocalName;
            if (op == "And" || op == "Or")
            {
                var parts = element.Elements().Select(Condition).ToList();
                return op == "And"
                    ? (item, valueOf) => parts.All(p => p(item, valueOf))
                    : (item, valueOf) => parts.Any(p => p(item, valueOf));
            }

            var fieldRef = Child(element, "FieldRef") ?? throw new ArgumentException($"CAML <{op}> has no FieldRef.");
            var fieldName = (string)fieldRef.Attribute("Name");
            var byLookupId = string.Equals((string)fieldRef.Attribute("LookupId"), "TRUE", StringComparison.OrdinalIgnoreCase);
            var valueElement = Child(element, "Value");
            var values = Child(element, "Values")?.Elements().Where(e => e.Name.LocalName == "Value").ToList();

            return (item, valueOf) =>
            {
                var fieldValue = valueOf(item, fieldName);
                if (fieldValue is FieldLookupValue lookup)
                {
                    fieldValue = byLookupId ? (object)lookup.LookupId : lookup.LookupValue;
                }
                switch (op)
                {
                    case "IsNull":
                        return fieldValue == null || (fieldValue is string s0 && s0.Length == 0);
                    case "IsNotNull":
                        return !(fieldValue == null || (fieldValue is string s1 && s1.Length == 0));
                    case "In":
                        return fieldValue != null && values != null && values.Any(v => CompareValues(fieldValue, Operand(fieldValue, v)) == 0);
                    case "Contains":
                        return fieldValue != null && Convert.ToString(fieldValue, CultureInfo.InvariantCulture).IndexOf(valueElement?.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0;
                    case "BeginsWith":
                        return fieldValue != null && Convert.ToString(fieldValue, CultureInfo.InvariantCulture).StartsWith(valueElement?.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
                }
                if (fieldValue == null)
                {
                    return op == "Neq";
                }
                var operand = Operand(fieldValue, valueElement);
                if (fieldValue is DateTime fieldDate && operand is DateTime operandDate
                    && !string.Equals((string)valueElement.Attribute("IncludeTimeValue"), "TRUE", StringComparison.OrdinalIgnoreCase))
                {
                    // Without IncludeTimeValue, CAML compares the dates only.
                    fieldValue = fieldDate.Date;
                    operand = operandDate.Date;
                }
                var compared = CompareValues(fieldValue, operand);
                switch (op)
                {
                    case "Eq": return compared == 0;
                    case "Neq": return compared != 0;
                    case "Gt": return compared > 0;
                    case "Geq": return compared >= 0;
                    case "Lt": return compared < 0;
                    case "Leq": return compared <= 0;
                    // Any other operator that has a FieldRef ends here and throws. SharePoint's
                    // CAML also evaluates operators such as Includes, NotIncludes,
                    // DateRangesOverlap and Membership.
                    default: throw new NotSupportedException($"CAML operator <{op}> is not supported.");
                }
            };
        }

        /// <summary>The CAML value converted to the kind of the field's value.</summary>
        private static object Operand(object fieldValue, XElement valueElement)
        {
            if (valueElement == null)
            {
                return null;
            }
            if (valueElement.Elements().Any(e => e.Name.LocalName == "Today"))
            {
                // A Today child gives the local machine's date, and its OffsetDays attribute is
                // never read. SharePoint shifts Today by OffsetDays.
                return DateTime.Today;
            }
            var text = valueElement.Value;
            switch (fieldValue)
            {
                case int _:
                case double _:
                    return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case bool _:
                    return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
                case DateTime _:
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
                case Guid _:
                    return Guid.Parse(text);
                default:
                    return text;
            }
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a is string || b is string)
            {
                return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            }
            if (IsNumber(a) && IsNumber(b))
            {
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            }
            return a is IComparable comparable && a.GetType() == b.GetType() ? comparable.CompareTo(b) : 0;
        }

        private static bool IsNumber(object value) => value is int || value is double || value is long || value is decimal || value is float;
    }
}

/*
 * Extension helpers that turn EWS contact and attendee data into strings: a phone lookup that
 * yields null for a missing key, semicolon-joined lists, and small XML documents built with LINQ
 * to XML. Every joining helper ends in the IList overload with the withSpace flag, so each of them
 * returns null for an empty list.
 */
using Microsoft.Exchange.WebServices.Data;
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.Ews.Extensions
{
	public static class ExchangeEwsClassesExtensions
	{
		public static string GetPhoneNumber(this Contact contactItem, PhoneNumberKey key)
		{
			string value;
			if (contactItem.PhoneNumbers.TryGetValue(key, out value))
				return value;

			return null;
		}

		public static string ToSemicolonSeparatedString(this StringList list)
		{
			return ToSemicolonSeparatedString(list.ToList());
		}

		public static string ToXml(this IEnumerable<string> list, string rootName, string elementName)
		{
			var xmlDoc = new System.Xml.Linq.XDocument();
			xmlDoc.Add(new System.Xml.Linq.XElement(rootName, list.Select(x => new System.Xml.Linq.XElement(elementName, x))));
			return xmlDoc.ToString();
		}

		public static string ToXml(this AttendeeCollection attendees)
		{
			var xmlDoc = new System.Xml.Linq.XDocument();
			// Each attendee becomes an attendee element with email and responsetype children; a
			// missing response type is written as the enum's default value.
			xmlDoc.Add(new System.Xml.Linq.XElement("root", attendees.Select(x => new System.Xml.Linq.XElement("attendee", 
				new System.Xml.Linq.XElement("email", x.Address), new System.Xml.Linq.XElement("responsetype", x.ResponseType.GetValueOrDefault())))));
			return xmlDoc.ToString();
		}

		public static string ToSemicolonSeparatedNames(this AttendeeCollection list)
		{
			return ToSemicolonSeparatedString(list.Select(x => x.Name).ToList());
		}

		public static string ToSemicolonSeparatedEmails(this AttendeeCollection list)
		{
			return ToSemicolonSeparatedString(list.Select(x => x.Address).ToList());
		}

		public static string ToSemicolonSeparatedNamesAndEMailAddresses(this AttendeeCollection list)
		{
			// Items read as "Name (address)" and are joined with a space after each semicolon.
			return ToSemicolonSeparatedString(list.Select(x => $"{x.Name} ({x.Address})").ToList(), true);
		}

		/// <summary>
		/// Joins with ";" or "; ". An empty list gives null rather than an empty string, and a
		/// single item is returned as is. Example: [a, b, c] gives "a;b;c" without space and "a; b;
		/// c" with it.
		/// </summary>
		public static string ToSemicolonSeparatedString(this System.Collections.Generic.IList<string> list, bool withSpace)
		{
			if (list.Count == 0)
			{
				return null;
			}
			if (list.Count == 1)
			{
				return list[0];
			}

			string result = list[0];
			for (int i = 1; i < list.Count; i++)
			{
				if(withSpace)
					result += "; " + list[i];
				else
					result += ";" + list[i];
			}

			return result;
		}

		public static string ToSemicolonSeparatedString(this IList<string> list)
		{
			return ToSemicolonSeparatedString(list, false);
		}
	}
}

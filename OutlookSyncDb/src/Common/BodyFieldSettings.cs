using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Common
{
  /// <summary>
  /// The numbered body fields BodyField01..BodyField20: values kept in the body of an Outlook item between a start
  /// and an end tag per field. <see cref="TemplateText"/> lays the body out; its placeholders {1}..{20} stand for
  /// the tagged values (without a template each field goes on a line of its own).
  /// </summary>
  public class BodyFieldSettings
  {
    public const int FieldCount = 20;

    /// <summary> The body fields are only written to Outlook, never read back. </summary>
    public bool WriteOnly { get; set; }

    /// <summary> The fields live in the HTML body instead of the plain-text body. </summary>
    public bool UseHtmlBody { get; set; }

    public string TemplateText { get; set; }

    /// <summary> The tags of each field (by position); a field without an entry uses [BodyFieldNN] ... [/BodyFieldNN]. </summary>
    public List<UserDefinedBodyField> Tags { get; set; } = new List<UserDefinedBodyField>();

    /// <summary> The tag format of profiles before version 94 (one character pair for all fields). </summary>
    public BodyFieldTagFormat TagFormatOld { get; set; }

    /// <summary> Gives every field the tags start + name + end and start + "/" + name + end (old profiles). </summary>
    public void SetTags(string start, string end)
    {
      for (int i = 0; i < FieldCount; i++)
      {
        UserDefinedBodyField tag = getOrAddTag(i);
        tag.StartTag = start + tag.Name + end;
        tag.EndTag = start + "/" + tag.Name + end;
      }
    }

    public string GetStartTag(int index)
    {
      var tag = index < Tags.Count ? Tags[index] : null;
      return string.IsNullOrEmpty(tag?.StartTag) ? "[" + getFieldName(index) + "]" : tag.StartTag;
    }

    public string GetEndTag(int index)
    {
      var tag = index < Tags.Count ? Tags[index] : null;
      return string.IsNullOrEmpty(tag?.EndTag) ? "[/" + getFieldName(index) + "]" : tag.EndTag;
    }

    /// <summary> A tag as a regular-expression pattern, HTML-encoded first when the fields are in the HTML body. </summary>
    public string EscapeTagText(string tagText, bool useHtmlBody)
    {
      return Regex.Escape(useHtmlBody ? WebUtility.HtmlEncode(tagText) : tagText);
    }

    /// <summary> The body that holds the given values (index 0 = BodyField01); null values leave their field empty. </summary>
    public string GetBodyText(string[] values)
    {
      var tagged = new string[FieldCount];
      for (int i = 0; i < FieldCount; i++)
      {
        string value = values != null && i < values.Length ? values[i] ?? string.Empty : string.Empty;
        string start = GetStartTag(i), end = GetEndTag(i);
        tagged[i] = UseHtmlBody
          ? WebUtility.HtmlEncode(start) + WebUtility.HtmlEncode(value) + WebUtility.HtmlEncode(end)
          : start + value + end;
      }

      if (string.IsNullOrEmpty(TemplateText))
      {
        return string.Join(UseHtmlBody ? "<br>" + System.Environment.NewLine : System.Environment.NewLine, tagged);
      }

      return Regex.Replace(TemplateText, @"\{(\d+)\}", m =>
      {
        int number = int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture);
        return number >= 1 && number <= FieldCount ? tagged[number - 1] : m.Value;
      });
    }

    /// <summary> The values of the fields found in a body (index 0 = BodyField01; null where a field is missing). </summary>
    public string[] GetBodyValues(string body)
    {
      var values = new string[FieldCount];
      if (body == null)
        return values;
      for (int i = 0; i < FieldCount; i++)
      {
        Match match = Regex.Match(body, "(?<=" + EscapeTagText(GetStartTag(i), UseHtmlBody) + ").*?(?=" + EscapeTagText(GetEndTag(i), UseHtmlBody) + ")",
          RegexOptions.Singleline);
        if (match.Success)
        {
          string value = match.Value.Trim();
          values[i] = UseHtmlBody ? WebUtility.HtmlDecode(value) : value;
        }
      }
      return values;
    }

    private UserDefinedBodyField getOrAddTag(int index)
    {
      while (Tags.Count <= index)
      {
        Tags.Add(new UserDefinedBodyField { Name = getFieldName(Tags.Count) });
      }
      if (string.IsNullOrEmpty(Tags[index].Name))
        Tags[index].Name = getFieldName(index);
      return Tags[index];
    }

    private static string getFieldName(int index)
    {
      return "BodyField" + (index + 1).ToString("00", CultureInfo.InvariantCulture);
    }
  }
}

using System.IO;
using System.Text;

namespace OutlookSyncDb.Common
{
  /// <summary> Keeps a layout stream (grid and tree layouts) as text in the settings and back. </summary>
  public static class StreamHelpers
  {
    public static string GetTextFromStream(Stream stream)
    {
      stream.Position = 0;
      using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
      {
        return reader.ReadToEnd();
      }
    }

    /// <summary> A stream (positioned at its start) that holds the text; an empty stream for null. </summary>
    public static Stream GetStreamFromText(string text)
    {
      return new MemoryStream(Encoding.UTF8.GetBytes(text ?? string.Empty));
    }
  }
}

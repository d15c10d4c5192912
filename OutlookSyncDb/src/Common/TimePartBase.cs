using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Common
{
  /// <summary> The date a database stores a time of day on (a time-only value is that date plus the time). </summary>
  [TypeConverter(typeof(LocalizedEnumConverter))]
  public enum TimePartBase
  {
    /// <summary> 01.01.0001 </summary>
    D01010001,
    /// <summary> 01.01.1753 (SQL Server datetime) </summary>
    D01011753,
    /// <summary> 01.01.1754 </summary>
    D01011754,
    /// <summary> 01.01.1900 </summary>
    D01011900,
    /// <summary> 01.01.1904 </summary>
    D01011904,
    /// <summary> 01.01.1970 </summary>
    D01011970,
    /// <summary> 30.12.1899 (OLE automation, Access) </summary>
    D30121899
  }
}

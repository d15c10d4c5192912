/*
 * Named list of MultiDataSourceItem entries that AppSettings creates empty when missing.
 */
using System.Collections.Generic;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.Common
{
  public class DynDataSources : List<MultiDataSourceItem>
  {
  }
}

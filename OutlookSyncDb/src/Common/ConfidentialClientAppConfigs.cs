/*
 * List of client app configurations; GetConfig returns the first entry whose Id equals id exactly,
 * or null when none does.
 */
using System.Collections.Generic;
using System.Linq;

namespace OutlookSyncDb.Common
{
  public class ConfidentialClientAppConfigs : List<ConfidentialClientAppConfig>
  {
    public ConfidentialClientAppConfig GetConfig(string id)
    {
      return this.FirstOrDefault(x => x.Id == id);
    }
  }
}

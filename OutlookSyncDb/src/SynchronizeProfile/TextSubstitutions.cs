using System.Collections.Generic;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// The named text placeholders (%Name%) of a profile or of the application settings.
    /// </summary>
    public class TextSubstitutions : List<TextSubstitution>
    {
    }
}

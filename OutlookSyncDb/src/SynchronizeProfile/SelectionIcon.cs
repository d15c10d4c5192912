using System;

namespace OutlookSyncDb.SynchronizeProfile
{
    [Flags]
    public enum SelectionIcon
    {
        Profile = 0,
        Group = 1,
        Parent = 2,

        /// <summary>
        /// Abgeleitete synchronisierte Ordner verlinkt, die sich direkt unterhalb eines Master-Profils befinden
        /// </summary>
        Child = 4,

        /// <summary>
        /// Abgeleitete synchronisierte Ordner, die NICHT hervorgehoben bzw. deaktiviert werden sollen, wenn die Basis synchronisiert wird
        /// </summary>
        Deactivated = 8,

        /// <summary>
        /// Synchronisierte und abgeleitete synchronisierte Ordner verlinkt, die sich direkt unterhalb eines Master-Profils befinden
        /// </summary>
        All = 16,

        /// <summary>
        /// Einzelordner, die sich in einem nicht directen Unterordner eines Master-Profils befinden
        /// </summary>
        SubFolder = 32,
    }
}

/*
 * Options for handling recurring EWS appointments; LocalizedEnumConverter converts them to and
 * from text.
 */
using OutlookSyncDb.Localization;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum EwsRecurrencesMethod
    {
        None,
        AsOneTimeAppointment,
        ResolveRecurrencesPattern,
    }
}

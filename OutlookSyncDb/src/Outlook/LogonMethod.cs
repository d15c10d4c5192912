using System.ComponentModel;
using OutlookSyncDb.Localization;

namespace OutlookSyncDb.Outlook
{
    /// <summary> How a profile connects to Outlook/Exchange. </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum LogonMethod
    {
        /// <summary> MAPI (RDO) with the default Outlook profile. </summary>
        OutlookDefaultLogon,
        /// <summary> MAPI (RDO) with a named Outlook profile. </summary>
        OutlookProfileLogon,
        /// <summary> MAPI (RDO) straight to an Exchange mailbox. </summary>
        ExchangeMailboxLogon,
        /// <summary> Exchange Web Services. </summary>
        ExchangeWebServiceLogon
    }
}

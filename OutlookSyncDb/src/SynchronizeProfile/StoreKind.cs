namespace OutlookSyncDb.SynchronizeProfile
{
    public enum StoreKind
    {
        skUnknown = 0, //not certain at init
        skPstAnsi, //pattern of name
        skPstUnicode, //this is always used by 64-bit Outlook but the name may not be set...
        skPrimaryExchangeMailbox,
        skDelegateExchangeMailbox,
        skPublicFolders,
        skBCM,
        skIMAP4,
        skHotmail,
        skEAS
    }
}

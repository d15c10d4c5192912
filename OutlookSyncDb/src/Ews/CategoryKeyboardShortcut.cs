namespace OutlookSyncDb.Ews
{
    /// <summary> The keyboard shortcut of a category (the numbers Outlook stores). </summary>
    public enum CategoryKeyboardShortcut
    {
        None = 0,
        CtrlF2 = 1,
        CtrlF3 = 2,
        CtrlF4 = 3,
        CtrlF5 = 4,
        CtrlF6 = 5,
        CtrlF7 = 6,
        CtrlF8 = 7,
        CtrlF9 = 8,
        CtrlF10 = 9,
        CtrlF11 = 10,
        CtrlF12 = 11
    }
}

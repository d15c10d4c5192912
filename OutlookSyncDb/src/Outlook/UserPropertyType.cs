namespace OutlookSyncDb.Outlook
{
    /// <summary> The types of Outlook user properties, with the numbers Outlook gives them (OlUserPropertyType). </summary>
    public enum UserPropertyType
    {
        olOutlookInternal = 0,
        olText = 1,
        olNumber = 3,
        olDateTime = 5,
        olYesNo = 6,
        olDuration = 7,
        olKeywords = 11,
        olPercent = 12,
        olCurrency = 14,
        olFormula = 18,
        olCombination = 19,
        olInteger = 20
    }
}

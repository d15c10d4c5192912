namespace OutlookSyncDb.Outlook
{
    /// <summary>
    /// The virtual contact field TelephoneNumberCombine:
    /// "BusinessTelephoneNumber; AssistantTelephoneNumber; MobileTelephoneNumber; HomeTelephoneNumber".
    /// </summary>
    public static class TelephoneNumberCombineConvert
    {
        /// <param name="storedCombineValue">The combined text last written to the item (a user property), kept when it still matches.</param>
        public static string GetCombineValue(string businessNumber, string assistantNumber, string mobileNumber, string homeNumber, string storedCombineValue)
        {
            return CombineValueHelper.CombineKeepingStored(storedCombineValue, businessNumber, assistantNumber, mobileNumber, homeNumber);
        }

        /// <summary> Number <paramref name="index"/> of a combined text: 0 business, 1 assistant, 2 mobile, 3 home. </summary>
        public static string GetNrFromCombine(int index, string combined)
        {
            return CombineValueHelper.GetPart(index, combined);
        }
    }
}

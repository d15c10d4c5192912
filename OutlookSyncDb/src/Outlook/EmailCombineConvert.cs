namespace OutlookSyncDb.Outlook
{
    /// <summary> The virtual contact field EmailCombine: "Email2Address; Email3Address". </summary>
    public static class EmailCombineConvert
    {
        /// <param name="storedCombineValue">The combined text last written to the item (a user property), kept when it still matches.</param>
        public static string GetCombineValue(string email2Address, string email3Address, string storedCombineValue)
        {
            return CombineValueHelper.CombineKeepingStored(storedCombineValue, email2Address, email3Address);
        }

        /// <summary> Address <paramref name="index"/> of a combined text: 0 = Email2Address, 1 = Email3Address. </summary>
        public static string GetEmailAddress(int index, string combined)
        {
            return CombineValueHelper.GetPart(index, combined);
        }
    }
}

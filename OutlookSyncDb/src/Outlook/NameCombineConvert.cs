namespace OutlookSyncDb.Outlook
{
    /// <summary> The virtual contact field NameCombine: "FirstName; LastName". </summary>
    public static class NameCombineConvert
    {
        public static string GetCombineValue(string firstName, string lastName)
        {
            return CombineValueHelper.Combine(firstName, lastName);
        }

        /// <summary> Part <paramref name="index"/> of a combined name: 0 = first name, 1 = last name. </summary>
        public static string GetName(int index, string combined)
        {
            return CombineValueHelper.GetPart(index, combined);
        }
    }
}

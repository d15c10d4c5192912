namespace OutlookSyncDb.Rdo
{
    /// <summary> MAPI property tags (id and type) that the RDO code reads through the item and folder indexers. </summary>
    public static class MAPITags
    {
        /// <summary> PR_SOURCE_KEY (0x65E0, binary): the ICS key of an item or folder. </summary>
        public const int PR_SOURCE_KEY = 0x65E00102;

        /// <summary> PR_CHANGE_KEY (0x65E2, binary): changes with every change of an item. </summary>
        public const int PR_CHANGE_KEY = 0x65E20102;
    }
}

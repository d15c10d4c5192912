namespace OutlookSyncDb.Data
{
    /// <summary> The kind of value <see cref="RandomValueTransformer"/> makes. </summary>
    public enum RandomValueType
    {
        Int16,
        Int32,
        UInt16,
        UInt32,
        GUID
    }
}

namespace OutlookSyncDb.Ews
{
    /// <summary> A part of a contact's postal address. </summary>
    public enum AddressFragment
    {
        Street,
        City,
        State,
        PostalCode,
        CountryOrRegion
    }
}

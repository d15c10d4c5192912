namespace OutlookSyncDb.Ews
{
    /// <summary> A part of a contact's e-mail address entry. </summary>
    public enum EmailAddressFragment
    {
        Address,
        Name,
        RoutingType
    }
}

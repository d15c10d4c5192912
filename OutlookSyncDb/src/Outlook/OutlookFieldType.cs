namespace OutlookSyncDb.Outlook
{
    /// <summary> The data type of an Outlook standard field (<see cref="OutlookFieldProperties.DataType"/>). </summary>
    public enum OutlookFieldType
    {
        String,
        Integer,
        Long,
        Decimal,
        Double,
        Boolean,
        Date,
        DateOnly,
        Time,
        Binary,
        /// <summary> Any value (arrays, objects), passed on unconverted. </summary>
        Var,
        /// <summary> Recurrence of an appointment as DevExpress scheduler XML. </summary>
        DevExpressXML,
        /// <summary> Recurrence of an appointment as the binary DevExpress pattern. </summary>
        DevExpressBlob,
        /// <summary> The attendees of an appointment as XML. </summary>
        AttendeesXML,
        /// <summary> The categories of an item as XML. </summary>
        CategoriesXML
    }
}

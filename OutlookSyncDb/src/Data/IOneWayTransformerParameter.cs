namespace OutlookSyncDb.Data
{
    /// <summary> A transformer (parameter) that converts in one direction only. </summary>
    public interface IOneWayTransformerParameter
    {
        /// <summary> The direction in which the transformer converts. </summary>
        TransformUniDirection OneWayDirection { get; }

        /// <summary> In the other direction, pass the raw value on (instead of leaving the field alone). </summary>
        bool ReturnRawInReverse { get; }
    }
}

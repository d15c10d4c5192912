namespace OutlookSyncDb.Data
{
    /// <summary> How <see cref="DateToNumberTransformer"/> writes a date as a number (the name shows the pattern). </summary>
    public enum DateToNumberMethod
    {
        h_mm,
        hmm,
        hmmss,
        yyyMMdd,
        yyyyMMdd,
        unix_timestamp_local,
        unix_timestamp_utc,
        day_count_01_01_0001,
        day_count_01_01_0001_Base1,
        h_dec,
        ticks
    }
}

namespace OutlookSyncDb.Data
{
    /// <summary>
    /// Country code with its German and English country name
    /// </summary>
    public class CountryCodeItem
    {
        public CountryCodeItem(string countryCode, string countryDe, string counryEn)
        {
            CountryCode = countryCode;
            CountryDe = countryDe;
            CounryEn = counryEn;
        }

        public string CountryCode { get; set; }
        public string CountryDe { get; set; }
        public string CounryEn { get; set; }
    }
}

/*
 * Holds the per-side counts of one analysis run and turns them into text. Analyzer.Analyse sets
 * every property after it has built its work lists, so the values are the list sizes at the end of
 * that run. Profilename reads through to the analyser's profile. ToString prints the direction,
 * the item totals and the add, change and delete counts for each side, and adds occurrence lines
 * only when their counts are non-zero.
 */
using System.Text;
using OutlookSyncDb.SynchronizeProfile;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    /// <summary>
    /// The counts of one analysis (what would be added, changed and deleted on each side), shown in the result grid
    /// and written to the log.
    /// </summary>
    public class AnalyseDisplayResult
    {
        /// <summary>
        /// The analyser may be null; Profilename then yields null instead of throwing, because of
        /// the null-conditional reads.
        /// </summary>
        public AnalyseDisplayResult(Analyzer analyzer)
        {
            Analyzer = analyzer;
        }

        /// <summary> The analyser that produced these counts. </summary>
        public Analyzer Analyzer { get; }

        public string Profilename
        {
            get { return Analyzer?.AnalyseProfile?.ProfileName; }
        }

        public SyncDirection Direction { get; set; }

        /// <summary> Number of Outlook items read, with a hint when recurrences count extra. </summary>
        public string OutlookItemsCount { get; set; }

        public int DbItemsCount { get; set; }

        public int AddOutlook { get; set; }

        public int ChangeOutlook { get; set; }

        public int DeleteOutlook { get; set; }

        public int AddDb { get; set; }

        public int ChangeDb { get; set; }

        public int DeleteDb { get; set; }

        /// <summary>
        /// The occurrence counts are the sizes of the analyser's occurrence work lists. ToString
        /// sums each side's group to decide whether to print that side's line.
        /// </summary>
        public int DbAddModifiedOccurrencesCount { get; set; }

        public int DbChangedModifiedOccurrencesCount { get; set; }

        public int DbDeletedOccurrencesCount { get; set; }

        public int DbResetedOccurrencesCount { get; set; }

        public int OutlookModifiedOccurrencesCount { get; set; }

        public int OutlookDeletedOccurrencesCount { get; set; }

        public int OutlookResetRecurrenceCount { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine(string.Format("Direction: {0}", Direction));
            sb.AppendLine(string.Format("Outlook items: {0}, database items: {1}", OutlookItemsCount, DbItemsCount));
            sb.AppendLine(string.Format("To Outlook: {0} new, {1} changed, {2} deleted", AddOutlook, ChangeOutlook, DeleteOutlook));
            // Append, not AppendLine, so the text has no trailing newline and each optional block
            // below opens with its own AppendLine. Example: with every occurrence count at 0 the
            // output is four lines; with DbDeletedOccurrencesCount 2 a fifth line reads "... 0 new
            // modified, 0 changed modified, 2 deleted, 0 reset".
            sb.Append(string.Format("To database: {0} new, {1} changed, {2} deleted", AddDb, ChangeDb, DeleteDb));
            if (DbAddModifiedOccurrencesCount + DbChangedModifiedOccurrencesCount + DbDeletedOccurrencesCount + DbResetedOccurrencesCount > 0)
            {
                sb.AppendLine();
                sb.Append(string.Format("Occurrences to database: {0} new modified, {1} changed modified, {2} deleted, {3} reset",
                    DbAddModifiedOccurrencesCount, DbChangedModifiedOccurrencesCount, DbDeletedOccurrencesCount, DbResetedOccurrencesCount));
            }
            // Checked independently of the database block, so either occurrence line, both or
            // neither may appear.
            if (OutlookModifiedOccurrencesCount + OutlookDeletedOccurrencesCount + OutlookResetRecurrenceCount > 0)
            {
                sb.AppendLine();
                sb.Append(string.Format("Occurrences to Outlook: {0} modified, {1} deleted, {2} recurrences reset",
                    OutlookModifiedOccurrencesCount, OutlookDeletedOccurrencesCount, OutlookResetRecurrenceCount));
            }
            return sb.ToString();
        }
    }
}

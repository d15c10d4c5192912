/*
 * Selects analyzers for a profile selection, runs them one after another on the calling thread or
 * on a background thread, and reports progress and a collected batch result through events.
 * GetSelectedAnalyzers builds the list. Run or RunAsBackgroundThread stores that list in
 * analyserList, and doAnalyseBatch then walks it. Each analyzer runs under a per-profile named
 * lock, its progress is re-raised as ProcessChanged, and its outcome becomes one WorkResult.
 * AnalyseComplete fires once per batch from a finally block, even after cancellation, while
 * CancelAllAnalyzer sets a flag that ends the batch after the current analyzer.
 */
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OutlookSyncDb.Log;

namespace OutlookSyncDb.SynchronizeAnalysis
{
    public class AnalyseBatchWorker
    {
        /// <summary>
        /// Set by Run or RunAsBackgroundThread and read by doAnalyseBatch and by the instance
        /// CancelAllAnalyzer. It stays null until a run is called with a non-null list.
        /// </summary>
        private List<Analyzer> analyserList;
        private Thread analyserThread;
        /// <summary>
        /// Checked after each analyzer finishes; once true the loop returns and later analyzers are
        /// not run. Each run resets it to false.
        /// </summary>
        private bool isCanceled;

        public event System.EventHandler<StateChangedEventArgs> ProcessChanged;
        public event System.EventHandler<BatchWorkResultEventArgs> AnalyseComplete;

        /// <summary>
        /// The flag is set before cancelling so that the batch loop does not start another analyzer
        /// when the current one returns.
        /// </summary>
        public void CancelAllAnalyzer(bool waitWhileIsDone)
        {
            isCanceled = true;
            CancelAllAnalyzer(analyserList, waitWhileIsDone);
        }

        public static List<Analyzer> GetSelectedAnalyzers(IProfileSelection selection, IEnumerable<Analyzer> allAnalysers,
                                                          bool includeDisabled)
        {
            // A null selection gives null rather than an empty list.
            if (selection != null)
            {
                List<Analyzer> resultAnalysers = null;

                switch (selection.Kind)
                {
                    // Profile and group names match case-insensitively, while Uid must match
                    // exactly.
                    case SelectionKind.Profile:
                        resultAnalysers =
                            allAnalysers.Where(x => string.Compare(x.AnalyseProfile.ProfileName, selection.ProfileName, true) == 0).ToList();
                        break;
                    case SelectionKind.Uid:
                        resultAnalysers = allAnalysers.Where(x => x.AnalyseProfile.Uid == selection.Uid).ToList();
                        break;
                    case SelectionKind.Group:
                        resultAnalysers = allAnalysers.Where(x => string.Compare(x.AnalyseProfile.ProfileGroup, selection.GroupName, true) == 0).ToList();
                        break;
                    case SelectionKind.All:
                        resultAnalysers = allAnalysers.ToList();
                        break;
                }

                if (!includeDisabled)
                    resultAnalysers.RemoveAll(x => x.AnalyseProfile.IsDisabled);

                var parentProfileAnalysers = resultAnalysers.Where(x => x.AnalyseProfile.DynamicProfileSettings.Type == DynamicProfileType.Parent).ToArray();

                // Children come from allAnalysers after the disabled filter, so their IsDisabled
                // flag is not checked here. The Contains test keeps an already selected child from
                // being added twice.
                foreach (var parent in parentProfileAnalysers)
                {
                    // the child profiles will be resolved by the parent dynamic profile and will be ignored at this point
                    var childProfileAnalysers = allAnalysers.Where(x => !resultAnalysers.Contains(x) &&
                        x.AnalyseProfile.DynamicProfileSettings.Type == DynamicProfileType.Child &&
                        x.AnalyseProfile.DynamicProfileSettings.ParentUid == parent.AnalyseProfile.Uid);
                    resultAnalysers.AddRange(childProfileAnalysers);

                }

                // Parents are dropped in favour of their children, and deactivated children are
                // dropped as well. Example: a group selection yields parent P with children C1 and
                // C2, where C2 is deactivated; the list goes from [P] to [P, C1, C2] and ends as
                // [C1].
                resultAnalysers.RemoveAll(x => parentProfileAnalysers.Contains(x));
                resultAnalysers.RemoveAll(x => x.AnalyseProfile.DynamicProfileSettings.Type == DynamicProfileType.Child && x.AnalyseProfile.DynamicProfileSettings.IsDeactivated);

                // The dynamic-data filters and the folder filter compare case-sensitively.
                if (!string.IsNullOrEmpty(selection.DynDataSourceKey))
                    resultAnalysers.RemoveAll(x => string.Compare(x.AnalyseProfile.DynamicProfileSettings.MultiDataSourceItemKey, selection.DynDataSourceKey) != 0);

                if (!string.IsNullOrEmpty(selection.DynDataKey))
                    resultAnalysers.RemoveAll(x => string.Compare(x.AnalyseProfile.DynamicProfileSettings.KeyValue, selection.DynDataKey) != 0);

                // When a folder name is given, only subfolder or public-subfolder profiles can
                // stay, and only if their resolved name matches.
                if (!string.IsNullOrEmpty(selection.FolderName))
                    resultAnalysers.RemoveAll(x =>
                        (x.AnalyseProfile.EwsFolder.FolderMethod != FolderResolveMethodEws.SubFolder && x.AnalyseProfile.EwsFolder.FolderMethod != FolderResolveMethodEws.PublicSubFolder) ||
                           string.Compare(x.AnalyseProfile.EwsFolder.SubFolderNameResolved, selection.FolderName) != 0);

                // NotNew keeps profiles that were already synchronized, and OnlyNew keeps only
                // those that were not.
                if (selection.Option == SyncOption.NotNew)
                    resultAnalysers.RemoveAll(x => !x.AnalyseProfile.GetIsAlreadySynchronized());
                if (selection.Option == SyncOption.OnlyNew)
                    resultAnalysers.RemoveAll(x => x.AnalyseProfile.GetIsAlreadySynchronized());


                // remove all profiles because a single item should be analysed
                if (string.IsNullOrEmpty(selection.DynDataKey) && !string.IsNullOrEmpty(selection.DbItemKey))
                    resultAnalysers = new List<Analyzer>();

                // The flag is set on the analyzer objects themselves, so it remains set wherever
                // the same instances are used later.
                if (selection.Option == SyncOption.IgnoreIcs)
                    foreach (var r in resultAnalysers)
                    {
                        r.IgnoreIcs = true;
                    }

                return resultAnalysers;
            }

            return null;
        }

        /// <summary>
        /// Cancels all analysers
        /// </summary>
        public static void CancelAllAnalyzer(List<Analyzer> analyserList, bool waitWhileIsDone)
        {
            // A null list does nothing, and analyzers already done are skipped.
            if (analyserList != null)
                foreach (var r in analyserList)
                {
                    if (!r.IsDone)
                    {
                        r.CancelAnalyse();

                        // Waiting pumps the Windows Forms message queue in a busy loop until
                        // IsDone turns true, so the call does not return while an analyzer never
                        // finishes.
                        if (waitWhileIsDone)
                            do
                                Application.DoEvents();
                            while (!r.IsDone);
                    }

                }
        }

        /// <summary>
        /// Runs the analyse in a separate thread and returns immediately
        /// </summary>
        public void RunAsBackgroundThread(List<Analyzer> analyserList)
        {
            if (analyserList == null)
                return;

            this.analyserList = analyserList;
            this.isCanceled = false;

            // A background thread does not keep the process alive. It takes the caller's UI
            // culture so Resources strings load in the same language, and it runs in a
            // single-threaded apartment. Events are raised on this new thread, not on the
            // caller's.
            var start = new ThreadStart(doAnalyseBatch);
            this.analyserThread = new Thread(start);
            
            this.analyserThread.IsBackground = true;
            this.analyserThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            this.analyserThread.SetApartmentState(ApartmentState.STA);
            this.analyserThread.Start();
        }


        /// <summary>
        /// Runs the analyse and returns when done
        /// </summary>
        public void Run(List<Analyzer> analyserList)
        {
            if (analyserList == null)
                return;

            this.analyserList = analyserList;
            this.isCanceled = false;

            // Runs synchronously, so both events fire on the calling thread before this returns.
            doAnalyseBatch();
        }

        /// <summary>
        /// Produces one WorkResult per analyzer that was started, in list order.
        /// </summary>
        private void doAnalyseBatch()
        {
            var e = new BatchWorkResultEventArgs();
            e.WorkResultList = new List<WorkResult>();

            try
            {
                foreach (var r in analyserList)
                {
                    r.AnalyseProfile.LogWriter.WriteWithRef(Resources.AnalyseStartLog, EventIdType.AnalyseStart, null);
                    r.ProgressChanged += analyser_ProgressChanged;

                    WorkResult result = null;

                    try
                    {
                        bool isSingleRun;
                        // The profile's named mutex keeps two users of the same profile from
                        // running at once. If it is held elsewhere, the ProfileIsUsedException is
                        // caught below and stored as the result's Error.
                        using (var app = new SingleRunInstance(false, r.AnalyseProfile.GetSyncLockMutexName(), out isSingleRun))
                        {
                            if (!isSingleRun)
                                throw new ProfileIsUsedException(Resources.ProfileIsInUseError);

                            r.Analyse();

                        }

                        result = new WorkResult
                            {
                                Error = null,
                                Result = r.Result,
                                Cancelled = r.Cancelled,
                                ResultType = WorkResultType.OnlyAnalysed
                            };

                        // One cancelled analyzer marks the whole batch cancelled, but the loop
                        // goes on unless isCanceled is set.
                        if (r.Cancelled)
                        {
                            e.Cancelled = true;
                        }
                    }
                    catch (ThreadAbortException ex)
                    {
                        result = new WorkResult
                        {
                            Error = ex,
                            Cancelled = r.Cancelled,
                            Result = r.Result,
                            ResultType = WorkResultType.OnlyAnalysed
                        };
                        // ResetAbort lets the thread keep running, so the finally block records
                        // this result and the loop continues.
                        Thread.ResetAbort();
                    }
                    catch (System.Exception ex)
                    {
                        result = new WorkResult
                        {
                            Error = ex,
                            Cancelled = r.Cancelled,
                            Result = r.Result,
                            ResultType = WorkResultType.OnlyAnalysed
                        };
                    }
                    finally
                    {
                        // Unsubscribing here keeps a reused analyzer from forwarding its progress
                        // twice on a later run.
                        r.ProgressChanged -= analyser_ProgressChanged;
                        r.AnalyseProfile.LogWriter.WriteAnalyseComplete(result);
                        e.WorkResultList.Add(result);
                    }

                    if (isCanceled)
                        return;
                }
            }
            finally
            {
                // Raised even when an exception escapes the loop or the batch is cancelled,
                // carrying whatever results were gathered.
                OnAnalyseComplete(e);
            }
        }

        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if (ProcessChanged != null)
                ProcessChanged(this, e);
        }


        protected void OnAnalyseComplete(BatchWorkResultEventArgs e)
        {
            if (AnalyseComplete != null)
                AnalyseComplete(this, e);
        }


        /// <summary>
        /// Re-raises each analyzer's progress with the worker, not the analyzer, as sender.
        /// </summary>
        private void analyser_ProgressChanged(object sender, StateChangedEventArgs e)
        {
            OnProgressChanged(e);
        }
    }
}

/*
 * Runs a batch of profile analysers one after another and synchronizes each profile whose analysis
 * completed. For each analyser, a per-profile mutex is taken first. A recent analysis is reused,
 * or a new one is run. Only then does a SyncWorker apply the result. Every outcome is logged,
 * written to the profile's last result, and collected into one BatchWorkResultEventArgs that
 * SyncComplete delivers at the end. analyserList, syncWorkerList and isCanceled are shared with
 * CancelAllSyncWorker, which may be called from another thread while a batch runs.
 */
using TelteZa;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeWorker
{
    /// <summary>
    /// Works on several analysed profiles (Analyers).
    /// Sync the Analysed profiles
    /// </summary>
    public class SynchronizeBatchWorker
    {
        List<Analyzer> analyserList;
        List<SyncWorker> syncWorkerList;

        bool isCanceled = false;

        public event EventHandler<StateChangedEventArgs> ProcessChanged;

        public event EventHandler<BatchWorkResultEventArgs> SyncComplete;

        /// <summary>
        /// Abbruch
        /// </summary>
        /// <param name="waitWhileIsDone">ein Thread wartet chon bis die Arbeit beendet wurde</param>
        public void CancelAllSyncWorker(bool waitWhileIsDone)
        {
            // Setting the flag makes doSyncBatch stop after the current analysis and skip the sync
            // step.
            isCanceled = true;
            AnalyseBatchWorker.CancelAllAnalyzer(analyserList, waitWhileIsDone);

            if (syncWorkerList != null)
            {
                foreach (SyncWorker syncWorker in syncWorkerList)
                {
                    if (!syncWorker.IsDone)
                    {
                        syncWorker.CancelSync();

                        if (waitWhileIsDone)
                        {
                            // Pumps Windows messages while waiting so a UI thread calling this
                            // stays responsive. Workers are awaited one at a time, in list order.
                            do
                            {
                                Application.DoEvents();
                            } while (!syncWorker.IsDone);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bereinigung aufrufen
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="errorMessage"></param>
        private void executeErrorSkript(Profile profile, string errorMessage)
        {
            // Runs only when the profile defines an error script. Any failure while running it is
            // logged and never rethrown.
            if (!string.IsNullOrWhiteSpace(profile.DbConnection.ErrorSqlScriptResolved))
            {
                try
                {
                    var factory = DbProviderFactories.GetFactory(profile.DbConnection.DbProviderResolved);
                    using var conn = factory.CreateConnection();
                    conn.ConnectionString = profile.DbConnection.ConnectionStringDecryptedResolved;
                    using var cmd = conn.CreateCommand();
                    if (TelteZa.SharedDb.Provider.SupportsCommandTimeout(profile.DbConnection.DbProviderResolved))
                        cmd.CommandTimeout = AppSettings.Default.DbCommandTimeout;

                    // Single quotes are doubled so the values can sit inside SQL string literals
                    // in the script. Each placeholder is accepted in both the *Name* and @Name@
                    // spellings.
                    var messageSaftyForSql = errorMessage.Replace("'", "''");
                    var profileNameSaftyForSql = (profile.ProfileName ?? string.Empty).Replace("'", "''");
                    cmd.CommandText = profile.DbConnection.ErrorSqlScriptResolved
                            .Replace("*ProfileName*", profileNameSaftyForSql)
                            .Replace("@ProfileName@", profileNameSaftyForSql)
                            .Replace("*ErrorMessage*", messageSaftyForSql)
                            .Replace("@ErrorMessage@", messageSaftyForSql
                            );
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                catch (Exception ex)
                {
                    profile.LogWriter.WriteWithRef(ex.Message, EventIdType.ErrorScriptRaisedAnError);
                }
            }
        }

        /// <summary>
        /// Starts a background working thread, see @property Run()
        /// </summary>
        /// <param name="analyserList"></param>
        public void RunAsBackgroundThread(List<Analyzer> analyserList)
        {
            // A null list returns at once, and no SyncComplete event is raised.
            if (analyserList == null) return;

            this.analyserList = analyserList;

            // A background thread does not keep the process alive. Copying the UI culture keeps
            // resource strings in the caller's language, and the thread is STA for the COM objects
            // used during the run.
            var thr = new Thread(doSyncBatch)
            {
                IsBackground = true,
                CurrentUICulture = Thread.CurrentThread.CurrentUICulture
            };
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
        }

        /// <summary>
        /// Starts the process
        /// </summary>
        /// <param name="analyserList"></param>
        public void Run(List<Analyzer> analyserList)
        {
            if (analyserList == null) return;

            this.analyserList = analyserList;

            doSyncBatch();
        }

        /// <summary>
        /// Program thread, runs the whole synchronize stack
        /// </summary>
        private void doSyncBatch()
        {
            // Clears any earlier cancellation so a new batch can start.
            isCanceled = false;
            var workInfo = new BatchWorkResultEventArgs();
            workInfo.WorkResultList = new List<WorkResult>();
            syncWorkerList = new List<SyncWorker>();

            foreach (Analyzer analyser in analyserList)
            {
                // IgnoreIcs is passed as waitForSignal: when true, the loop waits indefinitely for
                // the profile's mutex; otherwise it gives up after one second. The using block
                // frees the mutex once this analyser is finished.
                using (new SingleRunInstance(analyser.IgnoreIcs, analyser.AnalyseProfile.GetSyncLockMutexName(), out bool hasHandle))
                {
                    WorkResult analyseResult = null;

                    // Another run holds this profile. The result is marked invalid and logged, and
                    // both analysis and sync are skipped for this analyser.
                    if (!hasHandle)
                    {
                        analyseResult = new WorkResult()
                        {
                            Error = new ProfileIsUsedException(Properties.Resources.ProfileIsInUseError),
                            AnalyseResultInvalid = true,
                            Result = analyser.Result,
                        };
                        analyser.AnalyseProfile.LogWriter.WriteAnalyseComplete(analyseResult);
                    }

                    #region Analyse process
                    var elapsedAnalyse = new Stopwatch();
                    elapsedAnalyse.Start();
                    // The stopwatch and start time cover analysis and sync together, so the
                    // recorded duration spans both.
                    var started = DateTime.Now;

                    if (hasHandle)
                    {
                        bool analyseIsStillValid = false;
                        if (analyser.IsDone)
                        {
                            var analyseTime = analyser.AnalyseTime;
                            // An earlier analysis is reused only if it is newer than now minus the
                            // threshold in minutes. For example, with a threshold of 10, an
                            // analysis made 5 minutes ago is reused, and one made 15 minutes ago
                            // is redone.
                            analyseIsStillValid = analyseTime.CompareTo(DateTime.Now.AddMinutes(-AppSettings.Default.AnalyseValidPastTimeThreshold)) >= 1;
                        }

                        if (!analyseIsStillValid)
                        {
                            analyser.AnalyseProfile.LogWriter.WriteWithRef(Properties.Resources.AnalyseStartLog, EventIdType.AnalyseStart);
                            analyser.ProgressChanged += sync_ProcessChanged;
                            try
                            {
                                analyser.Analyse();
                                analyseResult = new WorkResult()
                                {
                                    Result = analyser.Result,
                                    Cancelled = analyser.Cancelled,
                                    Error = null,
                                    AnalyseResultInvalid = !analyser.IsDone
                                };
                                if (analyser.Cancelled)
                                {
                                    workInfo.Cancelled = true;
                                }
                            }
                            catch (ThreadAbortException ex) //when the user kills the process
                            {
                                analyseResult = new WorkResult()
                                {
                                    Error = ex,
                                    Cancelled = analyser.Cancelled,
                                    Result = analyser.Result,
                                    AnalyseResultInvalid = true
                                };
                                // ResetAbort cancels the pending abort so the loop can go on to
                                // the next analyser.
                                Thread.ResetAbort();
                            }
                            catch (Exception ex)
                            {
                                analyseResult = new WorkResult()
                                {
                                    Error = ex,
                                    Cancelled = analyser.Cancelled,
                                    Result = analyser.Result,
                                    AnalyseResultInvalid = true
                                };

                                executeErrorSkript(analyser.AnalyseProfile, LogWriter.GetErrorDescription(ex));
                            }
                            finally
                            {
                                analyser.ProgressChanged -= sync_ProcessChanged;
                                // Only real failures are stored as an Error last result. A
                                // profile-in-use error is not stored this way.
                                if (analyseResult.Error != null
                                    && !(analyseResult.Error is ProfileIsUsedException))
                                {
                                    elapsedAnalyse.Stop();
                                    analyser.AnalyseProfile.SetLastResult(started, elapsedAnalyse.Elapsed, SyncResult.Error);
                                }
                                analyser.AnalyseProfile.LogWriter.WriteAnalyseComplete(analyseResult);
                            }

                            // A batch cancelled during analysis records Aborted for this profile
                            // and leaves the loop. SyncComplete is still raised, though this
                            // analyser's result is not added to the list.
                            if (isCanceled)
                            {
                                elapsedAnalyse.Stop();//stop
                                analyser.AnalyseProfile.SetLastResult(started, elapsedAnalyse.Elapsed, SyncResult.Aborted);
                                break;
                            }
                        }
                    }
                    #endregion

                    #region Sync process
                    WorkResult syncResult = null;

                    // A sync also runs on a reused analysis. It requires the mutex, a finished and
                    // uncancelled analysis, and no batch cancellation.
                    if (hasHandle && !analyser.Cancelled && analyser.IsDone && !isCanceled)
                    {
                        var syncWorker = new SyncWorker(analyser);
                        // Registered before starting so CancelAllSyncWorker can reach the worker
                        // while it runs.
                        syncWorkerList.Add(syncWorker);
                        syncWorker.ProgressChanged += sync_ProcessChanged;
                        try
                        {
                            analyser.AnalyseProfile.LogWriter.WriteWithRef(string.Format(Properties.Resources.SyncStartLog, analyser.AnalyseProfile.ProfileName), EventIdType.SyncStart);
                            syncWorker.Synchronize();
                            syncResult = new WorkResult()
                            {
                                Result = analyser.Result,
                                Cancelled = syncWorker.Cancelled,
                                Error = null,
                                WarningType = syncWorker.Warning,
                            };
                            if (syncWorker.Cancelled)
                            {
                                workInfo.Cancelled = true;
                            }
                        }
                        catch (ThreadAbortException ex) //when the user kills the process
                        {
                            syncResult = new WorkResult()
                            {
                                Error = ex,
                                Cancelled = analyser.Cancelled,
                                Result = analyser.Result,
                            };
                            Thread.ResetAbort();
                        }
                        catch (Exception ex)
                        {
                            syncResult = new WorkResult()
                            {
                                Error = ex,
                                Cancelled = syncWorker.Cancelled,
                                Result = analyser.Result,
                            };

                            executeErrorSkript(analyser.AnalyseProfile, LogWriter.GetErrorDescription(ex));
                        }
                        finally
                        {
                            elapsedAnalyse.Stop();
                            // Precedence is Error, then Warnings, then WarningSavedIcs, then
                            // Aborted, then Success. For example, a cancelled sync that produced
                            // warnings is recorded as Warnings.
                            SyncResult state = SyncResult.Success;

                            if (syncResult.Error != null)
                            {
                                state = SyncResult.Error;
                            }
                            else if (syncResult.WarningType == SyncWarningType.Warnings)
                            {
                                state = SyncResult.Warnings;
                            }
                            else if (syncResult.WarningType == SyncWarningType.WarningSavedIcs)
                            {
                                state = SyncResult.WarningSavedIcs;
                            }
                            else if (syncResult.Cancelled)
                            {
                                state = SyncResult.Aborted;
                            }
                            analyser.AnalyseProfile.SetLastResult(started, elapsedAnalyse.Elapsed, state);
                            analyser.AnalyseProfile.LogWriter.WriteSyncComplete(syncResult, elapsedAnalyse.Elapsed);
                            workInfo.WorkResultList.Add(syncResult);
                        }
                    }
                    else
                    {
                        // Without a sync, the analysis outcome is reported instead. It is null
                        // when a still-valid analysis was reused but no sync ran.
                        workInfo.WorkResultList.Add(analyseResult);
                    }
                    #endregion
                    // Clearing the done state forces the next batch to re-check the analysis
                    // rather than reuse it blindly.
                    analyser.ClearIsDone();//remove the analyse results of an finished sync process
                }
            }
            OnSyncComplete(workInfo);
        }

        protected void OnProgressChanged(StateChangedEventArgs e)
        {
            if (ProcessChanged != null) ProcessChanged(this, e);
        }

        protected void OnSyncComplete(BatchWorkResultEventArgs e)
        {
            if (SyncComplete != null) SyncComplete(this, e);
        }

        private void sync_ProcessChanged(object sender, StateChangedEventArgs e)
        {
            // Only warnings and errors are written to the log of the profile that raised them.
            // Every message, normal ones included, is still forwarded to ProcessChanged.
            if (e.Type != MessageType.Normal)
            {
                Profile profile = new Profile();

                if (sender is Analyzer)
                {
                    profile = ((Analyzer)sender).AnalyseProfile;
                }
                else if (sender is SyncWorker)
                {
                    profile = ((SyncWorker)sender).Profile;
                }

                // Warning messages are logged as SyncWarning; every other non-normal type is
                // logged as ErrorRaisedByProfile.
                profile.LogWriter.WriteWithRef(e.Description, (e.Type == MessageType.Warning ? EventIdType.SyncWarning : EventIdType.ErrorRaisedByProfile), e.ItemInfo);
            }
            this.OnProgressChanged(e);
        }
    }
}

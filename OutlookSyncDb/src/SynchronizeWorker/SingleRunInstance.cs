/*
 * Holds a named system mutex so that only one run per mutex name proceeds at a time. The
 * constructor opens the mutex and waits for it, either indefinitely or for a timeout, and reports
 * through hasGetHandle whether ownership was obtained. Dispose releases the mutex only if it is
 * owned, so callers wrap the instance in a using block.
 */
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using System;
using System.Data.Common;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeWorker
{
    public sealed class SingleRunInstance : IDisposable
    {
        public bool hasHandle = false;
        Mutex mutex;

        private void InitMutex(string mutexId)
        {
            mutex = new Mutex(false, mutexId);
            // Grants full control to the world SID so that processes under other user accounts can
            // open and wait on the same named mutex.
            var allowEveryoneRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                MutexRights.FullControl, AccessControlType.Allow);
            var securitySettings = new MutexSecurity();
            securitySettings.AddAccessRule(allowEveryoneRule);
            try
            {
                mutex.SetAccessControl(securitySettings);
            }
            catch (PlatformNotSupportedException)
            {
                // Mono can't set a mutex's access-control list; the named mutex works without it.
            }
        }

        const int millisecondsDefaultTimeOut = 1000;

        /// <summary>
        /// When waitForSignal is true, the wait is infinite. Otherwise it lasts 1000 ms.
        /// </summary>
        public SingleRunInstance(bool waitForSignal, string mutexId, out bool hasGetHandle)
            : this(waitForSignal ? Timeout.Infinite : millisecondsDefaultTimeOut, mutexId, out hasGetHandle)
        {
        }

        public SingleRunInstance(int millisecondsTimeOut, string mutexId, out bool hasGetHandle)
        {
            InitMutex(mutexId);

            try
            {
                // Any negative timeout, including Timeout.Infinite, waits without a limit.
                if (millisecondsTimeOut < 0)
                {
                    hasHandle = mutex.WaitOne();
                }
                else
                {
                    hasHandle = mutex.WaitOne(millisecondsTimeOut);
                }
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex means the previous owner ended without releasing it. The wait
                // still grants ownership, so the run continues as the owner.
                hasHandle = true;
            }
            hasGetHandle = hasHandle;
        }

        public void Dispose()
        {
            if (mutex != null)
            {
                // ReleaseMutex is called only by the owner, and it must run on the thread that
                // acquired the mutex.
                if (hasHandle)
                    mutex.ReleaseMutex();

                mutex.Dispose();
            }
        }
    }

}

/*
 * Installer class marked with RunInstaller so install tooling runs it. Install registers the event
 * source under its own log, then caps the log size and makes it overwrite old entries. Uninstall
 * first offers to deactivate and remove the licence, then deletes the event source and the log.
 * Both look up the setup window through a PID passed in the install context so dialogs have an
 * owner. Without that window, licence removal is skipped and errors are dropped silently.
 * Exceptions from either step never propagate.
 */
using OutlookSyncDb.Shared;
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Windows.Forms;

namespace InstallerHelpers
{
  [RunInstaller(true)]
  public class OutlookSyncDbInstaller : Installer
  {
    private IContainer components;

    public OutlookSyncDbInstaller()
    {
      InitializeComponent();
    }

    private OutlookSyncDbInstaller.WindowWrapper getWindowWrapper()
    {
      try
      {
        // Any failure here, such as a missing or non-numeric PID or no such process, lands in the
        // catch and yields null. A process without a main window still yields a wrapper, with a
        // zero handle.
        Process currentProcess = Process.GetProcessById(Convert.ToInt32(this.Context.Parameters["PID"]));
        return new OutlookSyncDbInstaller.WindowWrapper(currentProcess.MainWindowHandle);
      }
      catch (Exception)
      {
        return null;
      }
    }

    private void removeLicense(OutlookSyncDbInstaller.WindowWrapper windowWrapper)
    {
      try
      {
        Infralution.Licensing.Forms.AuthenticatedLicenseProvider licenseProvider = new Infralution.Licensing.Forms.AuthenticatedLicenseProvider(SharedConstants.LicenseParameters, SharedConstants.LicensePath);
        Infralution.Licensing.Forms.AuthenticatedLicense license = licenseProvider.GetLicense();
        // A null licence means none is installed, so the user is not asked.
        if (license != null && MessageBox.Show((IWin32Window) windowWrapper, Properties.Resource.RemoveLicenseQuestion, Properties.Resource.MsgCaptionQuestion, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          bool flag = false;
          // The loop ends on success, when the deactivation limit is exceeded, or when the user
          // answers No to a retry prompt; each Yes tries the server again.
          while (!flag)
          {
            try
            {
              licenseProvider.DeauthenticateLicense(license);
              flag = true;
            }
            catch (Infralution.Licensing.Forms.DeauthenticationsExceededException )
            {
              MessageBox.Show((IWin32Window) windowWrapper, Properties.Resource.ErrorDeactivateLicenseMaxCount, Properties.Resource.MsgCapitionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
              flag = true;
            }
            catch (System.Net.WebException )
            {
              flag = MessageBox.Show((IWin32Window) windowWrapper, Properties.Resource.ErrorDeactivateLicenseNoConnection, Properties.Resource.MsgCapitionError, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No;
            }
            catch (Exception  ex)
            {
              flag = MessageBox.Show((IWin32Window) windowWrapper, string.Format(Properties.Resource.ErrorDeactivateLicenseRetryQuestion, (object) ex.Message), Properties.Resource.MsgCapitionError, MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.No;
            }
          }
          // Runs whenever the user agreed to removal, even if deactivation failed or was
          // abandoned, so the local licence is removed in every such case.
          licenseProvider.UninstallLicense();
        }
      }
      catch (Exception  ex)
      {
        MessageBox.Show((IWin32Window) windowWrapper, string.Format(Properties.Resource.ErrorRemovingLicense, (object) ex.Message), Properties.Resource.MsgCapitionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    public override void Uninstall(IDictionary savedState)
    {
      // The base uninstall runs first, so the licence prompt and log cleanup follow it.
      base.Uninstall(savedState);
      OutlookSyncDbInstaller.WindowWrapper windowWrapper = this.getWindowWrapper();
      try
      {
        if (windowWrapper != null)
          removeLicense(windowWrapper);
        // Source and log are checked separately, so a log left without its source is still
        // removed.
        if (EventLog.SourceExists(SharedConstants.EventLogSource))
          EventLog.DeleteEventSource(SharedConstants.EventLogSource);
        if (EventLog.Exists(SharedConstants.EventLogName))
          EventLog.Delete(SharedConstants.EventLogName);
      }
      catch (Exception ex)
      {
        if (windowWrapper != null)
          MessageBox.Show(windowWrapper, ex.Message, Properties.Resource.MsgCapitionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    public override void Install(IDictionary stateSaver)
    {
      base.Install(stateSaver);
      OutlookSyncDbInstaller.WindowWrapper windowWrapper = this.getWindowWrapper();
      try
      {
        // An already registered source is left as is; the log is then opened by name to set its
        // limits.
        if (!EventLog.SourceExists(SharedConstants.EventLogSource))
          EventLog.CreateEventSource(SharedConstants.EventLogSource, SharedConstants.EventLogName);
        using (EventLog eventLog = new EventLog(SharedConstants.EventLogName))
        {
          // The size must be a multiple of 64 KB: 20032 is 313 × 64.
          eventLog.MaximumKilobytes = 20032L;
          // When the log reaches its cap, the oldest entries are overwritten.
          eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 7);
        }
      }
      catch (Exception ex)
      {
        if (windowWrapper != null)
          MessageBox.Show(windowWrapper, ex.Message, Properties.Resource.MsgCapitionError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Releases the component container created in InitializeComponent before the base installer is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
    }

    /// <summary>
    /// Lets a raw window handle serve as the owner for MessageBox.Show; it only stores the handle
    /// and never releases it.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
      private IntPtr _hwnd;

      public WindowWrapper(IntPtr handle)
      {
        this._hwnd = handle;
      }

      public IntPtr Handle => this._hwnd;
    }
  }
}

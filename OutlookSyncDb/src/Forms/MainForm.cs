/*
 * Main ribbon window of the application. The constructor loads every profile together with one
 * Analyzer per profile, turns them into DisplayProfileSelection entries in
 * profileSelectionBindingSource, and then sets button states and the title from the current entry.
 * The currentSelection property drives the window title, the button enabling and the
 * selected-profile lookup. The exclusive-mode lock is checked when the form is shown and on
 * demand, and it may be released on close. Layouts and window geometry are saved to
 * VisibilitySettings on close and restored from there, with a default snapshot kept for reset.
 * While a batch runs, setWorkDependentButtonsState locks the UI and afterwards hands control back
 * to the selection-based rules.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using OutlookSyncDb.Common;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile;
using OutlookSyncDb.SynchronizeWorker;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.XPath;

namespace OutlookSyncDb.Forms
{
  public partial class MainForm : RibbonForm
  {
    #region Variables 

    private string lastPassword = string.Empty;

    private InWork inWork;
    /// <summary>
    /// Profiles from the last successful load; the selection list is built from it, and
    /// getSelectedProfile searches it by name.
    /// </summary>
    private List<Profile> allProfileList;
    /// <summary>
    /// Holds one Analyzer per entry of allProfileList, rebuilt in the same pass whenever the
    /// profile list is reloaded.
    /// </summary>
    private List<Analyzer> allAnalyserList;
    private AnalyseBatchWorker analyserBatchWorker;
    private SynchronizeBatchWorker syncBatchWorker;
    /// <summary>
    /// Distinct non-blank ProfileGroup names from the last fillSelectionList run, with the All
    /// entry filtered out.
    /// </summary>
    private string[] groupNames;
    /// <summary>
    /// Default grid layout, captured by setVisibilityFromSettings before the saved layout is
    /// applied; resetVisibility restores it.
    /// </summary>
    private string resultGridDefaultLayout;
    /// <summary>
    /// Default tree layout, captured the same way and at the same point as resultGridDefaultLayout.
    /// </summary>
    private string selectionTreeLayout;
    #endregion

    #region Controls

    private System.ComponentModel.IContainer components;
    private RibbonControl ribbonControl1;
    private RibbonPage homeRibbonPage;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox profileComboBox;
    private BarButtonItem modifyProfileBarButtonItem;
    private BarButtonItem createProfilBarButtonItem;
    private BarEditItem syncProgressBar;
    private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar statusBarProgressBar;
    private RibbonStatusBar ribbonStatusBar1;
    private BarButtonItem deleteProfileBarButtonItem;
    private BarButtonItem syncBarButtonItem;
    private RibbonPageGroup actionRibbonPageGroup;
    private BarButtonItem cancelSyncBarButtonItem;
    private BarStaticItem statusTextBarStaticItem;
    private BarButtonItem analyseBarButtonItem;
    private RibbonPage toolsRibbonPage;
    private RibbonPageGroup ribbonPageGroup10;
    private RibbonPageGroup ribbonPageGroup1;
    private RibbonGalleryBarItem rgbiSkins;
    private BarButtonItem getLicenseFileBarButtonItem;
    private BarButtonItem showLicInfoBarButtonItem;
    private BarButtonItem deleteLicBarButtonItem;
    private BarButtonItem viewLogBarButtonItem;
    private BarButtonItem renameProfileBarButtonItem;
    private BarButtonItem helpBarButtonItem;
    private BarButtonItem buyBarButtonItem;
    private RibbonPageGroup internetRibbonPageGroup;
    private BarButtonItem updatebarButtonItem;
    private BarButtonItem websiteBarButtonItem;
    private RibbonPageGroup toolsRibbonPageGroup;
    private BarButtonItem openSqlMgnBarButtonItem;
    private BarButtonItem optionsBarButtonItem;
    private BarButtonItem schedulerBarButtonItem;
    private BarButtonItem duplicateProfileBarButtonItem;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox languageItemComboBox;
    private System.Windows.Forms.HelpProvider helpProvider1;
    private RibbonPageGroup logRibbonPageGroup;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
    private BarStaticItem updateBarStaticItem;
    private RibbonPageGroup ribbonPageGroup2;
    private RibbonPageGroup ribbonPageGroup3;
    private BarButtonItem importProfileBarButtonItem;
    private BarButtonItem exportProfileBarButtonItem;
    private BarButtonItem openWindowsSchedTaskBarButtonItem;
    private BarButtonItem openCategoriesManagerBarButtonItem1;
    private ApplicationMenu applicationMenu1;
    private BarButtonItem closeBarButtonItem;
    private System.Windows.Forms.BindingSource profileSelectionBindingSource;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox profileTypeComboBox;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox lastSyncResultComboBox;
    private BarButtonItem migrateStateDbBarButtonItem;
    private System.ComponentModel.BackgroundWorker moveSyncStateBackgroundWorker;
    private BarSubItem licenseBarSubItem;
    private SplashScreenManager splashScreenManager1;
    private TreeList selectionTreeList;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colDisplayName1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colLastSyncDate1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colLastSyncResult1;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colLastSyncDuration1;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox resultImageComboBox;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.SplitterItem splitterItem2;
    private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit durationTimeEdit1;
    private BarSubItem profileEditMoreSubItem;
    private BarButtonItem resetIcsStateButton;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch repositoryItemToggleSwitch1;
    private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
    private BarButtonItem refreshProfileListButton;
    private RibbonPageGroup ribbonPageGroup5;
    private BarCheckItem showDynamicProfileCheckItem;
    private BarButtonItem showNewLicenseDialogBarButtonItem;
    private BarButtonItem barButtonItem1;
    private BarButtonItem reauthenticateLicenseBarButtonItem;
    private BarButtonItem showMasterConfigFormBarButtonItem;
    private BarSubItem profileUpdateBarSubItem;
    private BarButtonItem applyProfilUpdateBarButtonItem;
    private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;
    private DevExpress.Utils.SvgImageCollection svgImageCollectionLarge;
    private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall2;
    private RibbonPageGroup ribbonPageGroup6;
    private BarToggleSwitchItem singleModeToggleSwitch;
    private RibbonPageGroup ribbonPageGroup8;
    private BarStaticItem singleModeStatusStaticItem;
    private RibbonPage helpRibbonPage;
    private RibbonPageGroup ribbonPageGroup9;
    private BarButtonItem helpWebPortalBarButtonItem;
    private RibbonPage viewRibbonPage;
    private RibbonPageGroup licenseRibbonPageGroup;
    private RibbonPageGroup ribbonPageGroup4;
    private BarStaticItem versionInfoBarStaticItem;
    private RibbonPage extrasRibbonPage;
    private BarButtonItem checkExclusiveModeBarButtonItem;
    private BarButtonItem barButtonItem2;
    private DevExpress.XtraGrid.GridControl resultGridControl;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
    private GridView resultGridView;
    private DevExpress.XtraGrid.Columns.GridColumn colProfilename;
    private DevExpress.XtraGrid.Columns.GridColumn colAnalyseResultDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colWorkResultDescription;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit showDetailsButtonEdit;
    private DevExpress.XtraGrid.Columns.GridColumn showDetailsButtonGridColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox workResultImageComboBox;
    private BarButtonItem resetLayoutBarButtonItem;
    private RibbonPageGroup ribbonPageGroup7;
    private RibbonPageGroup profileUpdateRibbonPageGroup;
    private BarButtonItem showFilteredLogButton;
    private BarButtonItem deleteOrphanProfilesButton;
    private BarButtonItem showControlDataButton;
    private BarButtonItem copyStatusFromOtherProfileButton;

    #endregion

    #region ctor

    /// <summary>
    /// Order matters: the profile list must be loaded before the button state and the title are
    /// set, because both read currentSelection from the binding source that fillSelectionList
    /// fills.
    /// </summary>
    public MainForm()
    {

      SyntaxEditorLocalizedManager.Init();

      InitializeComponent();

      // The copy-settings command has its handler but no button in the designer code: it goes under "More".
      var copySettingsToBarButtonItem = new BarButtonItem { Caption = Properties.Resources.CopySettingsToCommand };
      copySettingsToBarButtonItem.ItemClick += copySettingsToBarButtonItem_ItemClick;
      // The true argument starts a new group, so the entry appears after a separator in the More
      // submenu.
      profileEditMoreSubItem.ItemLinks.Add(copySettingsToBarButtonItem, true);

      // Fill status bar version info
      //
      Version asmVersion = Assembly.GetExecutingAssembly().GetName().Version;
      versionInfoBarStaticItem.Caption = $"Version: {asmVersion.Major}.{asmVersion.Minor}.{asmVersion.Build}.{asmVersion.Revision}";

      svgImageCollectionSmall.ImageSize = new System.Drawing.Size(16, 16);
      svgImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
      svgImageCollectionSmall2.ImageSize = new System.Drawing.Size(16, 16);

      this.internetRibbonPageGroup.Visible = false;

      SplashScreenManager splashScr = new SplashScreenManager(this, typeof(MainSplashScreen), true, false);

      this.internetRibbonPageGroup.Visible = true;

      // The profile update group is shown only when the license carries the matching additional
      // feature flag.
      this.profileUpdateRibbonPageGroup.Visible = LicenseInfo.UniqueInstance.HasAdditionalFeature(Shared.AdditionalFeatureFlag.ProfileUpdateFunction);

      // Dynamic profiles are expanded into their child profiles only when the show-dynamic check
      // item is already checked at construction.
      initProfileAndAnalyserList(showDynamicProfileCheckItem.Checked);

      helpProvider1.HelpNamespace = Common.Constants.HelpFilePath;

      setDefaultStatusText();
      setProfileSelectedDependentButtonsState();

      setFormDescription();
    }

    #endregion

    #region Properties

    /// <summary>
    /// This is null when the binding source is empty or its current item is not a
    /// DisplayProfileSelection.
    /// </summary>
    private DisplayProfileSelection currentSelection
    {
      get
      {
        return profileSelectionBindingSource.Current as DisplayProfileSelection;
      }
    }

    #endregion

    #region private Methods

    private void checkExclusiveModeBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      checkExclusiveMode();
    }
    /// <summary>
    /// The lock is checked before the base handler runs, so the status bar already reflects another
    /// process's exclusive mode once the form is shown.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
      checkExclusiveMode();

      base.OnShown(e);
    }

    /// <summary>
    /// A new lock object is created on each call. If another process holds the lock, the caption
    /// and hint are shown and the re-check button becomes visible; otherwise all three are cleared
    /// or hidden again.
    /// </summary>
    private void checkExclusiveMode()
    {
      if (SingleModeFileLock.Create().OtherProcessOwnsLock())
      {
        singleModeStatusStaticItem.Caption = Properties.Resources.ExclusiveModeOtherActive;
        singleModeStatusStaticItem.Hint = Properties.Resources.ExclusiveModeOtherHint;
        checkExclusiveModeBarButtonItem.Visibility = BarItemVisibility.Always;
      }
      else
      {
        singleModeStatusStaticItem.Caption = string.Empty;
        singleModeStatusStaticItem.Hint = null;
        checkExclusiveModeBarButtonItem.Visibility = BarItemVisibility.Never;
      }
    }

    /// <summary>
    /// The user is asked about the lock only if this process owns it; answering No keeps the lock.
    /// Both steps share one try, so an exception while checking the lock also skips saving the
    /// layout. base.OnClosed runs in every case.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {
      try
      {
        SingleModeFileLock exclusiveSyncLock = SingleModeFileLock.Create();

        if (exclusiveSyncLock.ThisProcessOwnsLock())
        {
          if (XtraMessageBox.Show(Properties.Resources.CloseExclusiveModeQuestion, Properties.Resources.MsgBoxQuestion,
            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            exclusiveSyncLock.ReleaseLock();
          }
        }
        saveVisibiltiy();

      }
      catch (Exception error)
      {
        XtraMessageBox.Show(error.Message, Properties.Resources.MsgBoxError,
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      base.OnClosed(e);
    }

    /// <summary>
    /// Serializes the ribbon toolbar, the tree (including its columns) and the grid columns to
    /// text, stores them in VisibilitySettings with the window state, and persists everything with
    /// a single Save.
    /// </summary>
    private void saveVisibiltiy()
    {
      using (MemoryStream ms = new MemoryStream())
      {
        Ribbon.Toolbar.SaveLayoutToStream(ms);
        VisibilitySettings.Default.RibbonToolBarLayoutA = StreamHelpers.GetTextFromStream(ms);
      }

      using (MemoryStream ms = new MemoryStream())
      {
        selectionTreeList.SaveLayoutToStream(ms, new OptionsLayoutTreeList() { StoreColumnsLayout = DefaultBoolean.True });
        VisibilitySettings.Default.SelectionTreeLayout = StreamHelpers.GetTextFromStream(ms);
      }

      using (MemoryStream ms = new MemoryStream())
      {
        DevExpress.Utils.OptionsLayoutGrid optionsLayout = new DevExpress.Utils.OptionsLayoutGrid();
        optionsLayout.Columns.StoreLayout = true;
        resultGridView.SaveLayoutToStream(ms, optionsLayout);
        VisibilitySettings.Default.ResultGridLayout = StreamHelpers.GetTextFromStream(ms);
      }
      
      // A minimized state is never stored, so the saved value keeps the last normal or maximized
      // state.
      if (WindowState != FormWindowState.Minimized)
      {
        VisibilitySettings.Default.MainFormWindowState = WindowState;
      }
      // Size and location are stored only in the Normal state, so maximized bounds never overwrite
      // the restored-window bounds.
      if (WindowState == FormWindowState.Normal)
      {
        // Save current left upper corner and size to settings
        VisibilitySettings.Default.MainFormSizeA = Size;
        VisibilitySettings.Default.MainFormLocation = Location;
      }

      VisibilitySettings.Default.Save();
    }

    /// <summary>
    /// Only the grid and tree layouts are reset; the ribbon toolbar and the window geometry stay as
    /// they are. If no snapshot was taken (empty strings), nothing changes.
    /// </summary>
    private void resetVisibility()
    {
      if (!string.IsNullOrWhiteSpace(resultGridDefaultLayout))
      {
        resultGridView.RestoreLayoutFromStream(StreamHelpers.GetStreamFromText(resultGridDefaultLayout));
      }
      if (!string.IsNullOrWhiteSpace(selectionTreeLayout))
      {
        selectionTreeList.RestoreLayoutFromStream(StreamHelpers.GetStreamFromText(selectionTreeLayout));
      }
    }

    /// <summary>
    /// The current designer layouts must be snapshotted before the saved ones are restored;
    /// otherwise resetVisibility would have no defaults to go back to.
    /// </summary>
    private void setVisibilityFromSettings()
    {

      using (MemoryStream ms = new MemoryStream())
      {
        selectionTreeList.SaveLayoutToStream(ms, new OptionsLayoutTreeList() { StoreColumnsLayout = DefaultBoolean.True });
        selectionTreeLayout = StreamHelpers.GetTextFromStream(ms);
      }

      using (MemoryStream ms = new MemoryStream())
      {
        DevExpress.Utils.OptionsLayoutGrid optionsLayout = new DevExpress.Utils.OptionsLayoutGrid();
        optionsLayout.Columns.StoreLayout = true;
        resultGridView.SaveLayoutToStream(ms, optionsLayout);
        resultGridDefaultLayout = StreamHelpers.GetTextFromStream(ms);
      }

      // Location is applied without any check, while Size is skipped when the stored value is
      // empty (0×0), as it is before any save.
      this.Location = VisibilitySettings.Default.MainFormLocation;

      if (!VisibilitySettings.Default.MainFormSizeA.IsEmpty)
      {
        this.Size = VisibilitySettings.Default.MainFormSizeA;
      }

      this.WindowState = VisibilitySettings.Default.MainFormWindowState;

      // Each saved layout is applied only when its text is non-blank, so a missing setting leaves
      // the designer layout in place.
      if (!string.IsNullOrWhiteSpace(VisibilitySettings.Default.RibbonToolBarLayoutA))
      {
        Ribbon.Toolbar.RestoreLayoutFromStream(StreamHelpers.GetStreamFromText(VisibilitySettings.Default.RibbonToolBarLayoutA));
      }

      if (!string.IsNullOrWhiteSpace(VisibilitySettings.Default.ResultGridLayout))
      {
        resultGridView.RestoreLayoutFromStream(StreamHelpers.GetStreamFromText(VisibilitySettings.Default.ResultGridLayout));
      }
      if (!string.IsNullOrWhiteSpace(VisibilitySettings.Default.SelectionTreeLayout))
      {
        selectionTreeList.RestoreLayoutFromStream(StreamHelpers.GetStreamFromText(VisibilitySettings.Default.SelectionTreeLayout));
      }
    }

    /// <summary>
    /// The current selection is rendered through its string conversion, for example "AppName
    /// Edition - [MyProfile]"; with no selection, only the name and the edition are shown.
    /// </summary>
    private void setFormDescription()
    {
      if (currentSelection == null)
      {
        this.Text = $"{Constants.AppName} {LicenseInfo.UniqueInstance.Edition}";
      }
      else
      {
        this.Text = $"{Constants.AppName} {LicenseInfo.UniqueInstance.Edition} - [{currentSelection}]";
      }
    }

    /// <summary>
    /// Builds one entry per visible profile, one per distinct group and one parameterless entry
    /// (the All kind), then binds the sorted result. Rebinding resets the current item, and
    /// currentSelection follows it.
    /// </summary>
    private void fillSelectionList()
    {
      Cursor currentCursor = Cursor.Current;
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        // Dynamic child profiles are left out unless the show-dynamic item is checked; every entry
        // receives the full list.
        DisplayProfileSelection[] profileSelections = allProfileList.Where(x => x.DynamicProfileSettings.Type != DynamicProfileType.Child || showDynamicProfileCheckItem.Checked)
                                                                    .Select(x => new DisplayProfileSelection(x, allProfileList)).ToArray();

        // Blank group names are skipped, and Distinct yields a single entry per group name before
        // the extra All entry is appended.
        DisplayProfileSelection[] groupSelections = allProfileList.Where(x => !string.IsNullOrWhiteSpace(x.ProfileGroup))
                                                                  .Select(x => x.ProfileGroup).Distinct()
                                                                  .Select(x => new DisplayProfileSelection(x))
                                                                  .Union(new DisplayProfileSelection[] { new DisplayProfileSelection() }).ToArray();

        groupNames = groupSelections.Where(x => x.Kind != SelectionKind.All).Select(x => x.GroupName).ToArray();

        IEnumerable<DisplayProfileSelection> profileSelectionSortedList;
        // With no profiles at all, the list is left completely empty, so not even the All entry
        // appears.
        if (allProfileList.Count > 0)
        {
          // The second sort replaces the first as the primary key, but LINQ sorting is stable:
          // entries are ordered by Kind descending, and ties keep their DisplayName order.
          profileSelectionSortedList = profileSelections.Union(groupSelections).OrderBy(x => x.DisplayName)
                                                        .OrderByDescending(x => x.Kind).ToList();
        }
        else
        {
          profileSelectionSortedList = new DisplayProfileSelection[0];
        }

        profileSelectionBindingSource.DataSource = profileSelectionSortedList;

      }
      finally
      {
        // The cursor is restored even when building the list throws.
        Cursor.Current = currentCursor;
      }

    }

    /// <summary>
    /// On any exception the error text is shown and fillSelectionList is not reached, so the bound
    /// selection list keeps its previous content.
    /// </summary>
    private void initProfileAndAnalyserList(bool expandDynamicProfiles = false)
    {
      Cursor currentCursor = Cursor.Current;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        allProfileList = Profile.GetProfileList(expandDynamicProfiles, checkLicense: true, throwDynGenErrors: false);

        allAnalyserList = new List<Analyzer>();
        foreach (Profile profile in allProfileList)
        {
          // Analyzers are created in profile order, one per profile, with no filtering.
          allAnalyserList.Add(new Analyzer(profile));
        }

        fillSelectionList();
      }
      catch (Exception error)
      {
        string message = LogWriter.GetErrorDescription(error);

        int textLength = 5000;

        // Messages up to 5030 characters are shown whole. A 6000-character message, for example,
        // is cut to its first 2500 and last 2500 characters, which are inserted into the
        // TextShortened format.
        if (message.Length > textLength + 30)
        {
          message = string.Format(Properties.Resources.TextShortened, message.Substring(0, textLength / 2),
                                                                            message.Substring(message.Length - (textLength / 2), (textLength / 2)));
        }
        XtraMessageBox.Show(message, Properties.Resources.MsgBoxError,
                             MessageBoxButtons.OK, MessageBoxIcon.Error);


      }
      finally
      {
        Cursor.Current = currentCursor;
      }
    }


    /// <summary>
    /// Looks up the selection's ProfileName in allProfileList and returns the first match, or null
    /// if there is no selection or no match.
    /// </summary>
    private Profile getSelectedProfile()
    {
      if (currentSelection != null)
      {
        return allProfileList.Find(x => x.ProfileName == currentSelection.ProfileName);
      }
      return null;
    }

    private List<Analyzer> getSelectedAnalysers(bool includeDisabled)
    {
      return AnalyseBatchWorker.GetSelectedAnalyzers(currentSelection, allAnalyserList, includeDisabled);
    }

    /// <summary>
    /// Any non-profile selection, including All, counts as a group selection. Only a profile
    /// selection can be deactivated, which disables sync but not analyse.
    /// </summary>
    private void setProfileSelectedDependentButtonsState()
    {
      bool profileIsSelected = false;
      bool groupIsSelected = false;
      bool isDeactivated = false;

      if (currentSelection != null)
      {
        if (currentSelection.Kind == SelectionKind.Profile)
        {
          profileIsSelected = true;
          isDeactivated = currentSelection.IsDeactivated;
        }
        else
        {
          groupIsSelected = true;
        }
      }
      modifyProfileBarButtonItem.Enabled = profileIsSelected;
      deleteProfileBarButtonItem.Enabled = profileIsSelected;
      syncBarButtonItem.Enabled = (profileIsSelected || groupIsSelected) && !isDeactivated;
      analyseBarButtonItem.Enabled = profileIsSelected || groupIsSelected;
      renameProfileBarButtonItem.Enabled = profileIsSelected;
      schedulerBarButtonItem.Enabled = profileIsSelected || groupIsSelected;
      duplicateProfileBarButtonItem.Enabled = profileIsSelected;
      exportProfileBarButtonItem.Enabled = profileIsSelected;
      resetIcsStateButton.Enabled = profileIsSelected;
      // currentSelection is non-null whenever profileIsSelected is true, and the && short-circuit
      // protects the ProfileType reads that follow.
      showFilteredLogButton.Enabled = profileIsSelected && (currentSelection.ProfileType == DynamicProfileType.Child || currentSelection.ProfileType == DynamicProfileType.Single);
      migrateStateDbBarButtonItem.Enabled = profileIsSelected;
      copyStatusFromOtherProfileButton.Enabled = profileIsSelected;
      // Showing control data and deleting orphans apply only to dynamic Parent profiles, while the
      // filtered log is for Child or Single profiles.
      showControlDataButton.Enabled = profileIsSelected && currentSelection.ProfileType == DynamicProfileType.Parent;
      deleteOrphanProfilesButton.Enabled = profileIsSelected && currentSelection.ProfileType == DynamicProfileType.Parent;

    }

    /// <summary>
    /// While work runs, every listed control except cancel is disabled. When it ends, the selection
    /// rules are applied again on top; for example, sync stays disabled for a deactivated profile.
    /// Controls those rules do not touch, such as the tree, create and import, keep the !inWork
    /// value.
    /// </summary>
    private void setWorkDependentButtonsState(bool inWork)
    {

      syncBarButtonItem.Enabled = !inWork;
      cancelSyncBarButtonItem.Enabled = inWork;
      analyseBarButtonItem.Enabled = !inWork;
      selectionTreeList.Enabled = !inWork;
      modifyProfileBarButtonItem.Enabled = !inWork;
      deleteProfileBarButtonItem.Enabled = !inWork;
      renameProfileBarButtonItem.Enabled = !inWork;
      createProfilBarButtonItem.Enabled = !inWork;
      duplicateProfileBarButtonItem.Enabled = !inWork;
      exportProfileBarButtonItem.Enabled = !inWork;
      importProfileBarButtonItem.Enabled = !inWork;
      profileEditMoreSubItem.Enabled = !inWork;
      profileUpdateBarSubItem.Enabled = !inWork;
      resetIcsStateButton.Enabled = !inWork;

      if (!inWork)
      {
        setProfileSelectedDependentButtonsState();
      }
    }

    #endregion
  }
}

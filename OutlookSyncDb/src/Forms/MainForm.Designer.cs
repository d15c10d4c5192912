using DevExpress.XtraBars.Ribbon;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
namespace OutlookSyncDb.Forms {
    partial class MainForm {
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            profileTypeComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            lastSyncResultComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(components);
            optionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            updatebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            licenseBarSubItem = new DevExpress.XtraBars.BarSubItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            reauthenticateLicenseBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            deleteLicBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            showLicInfoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            closeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            svgImageCollectionSmall = new DevExpress.Utils.SvgImageCollection(components);
            modifyProfileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            createProfilBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            deleteProfileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            syncProgressBar = new DevExpress.XtraBars.BarEditItem();
            statusBarProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            syncBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            cancelSyncBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            statusTextBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            analyseBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            rgbiSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            getLicenseFileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            viewLogBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            renameProfileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            helpBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            buyBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            websiteBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            openSqlMgnBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            schedulerBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            duplicateProfileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            updateBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            importProfileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            exportProfileBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            openWindowsSchedTaskBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            openCategoriesManagerBarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            migrateStateDbBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            profileEditMoreSubItem = new DevExpress.XtraBars.BarSubItem();
            copyStatusFromOtherProfileButton = new DevExpress.XtraBars.BarButtonItem();
            showControlDataButton = new DevExpress.XtraBars.BarButtonItem();
            deleteOrphanProfilesButton = new DevExpress.XtraBars.BarButtonItem();
            resetIcsStateButton = new DevExpress.XtraBars.BarButtonItem();
            refreshProfileListButton = new DevExpress.XtraBars.BarButtonItem();
            showDynamicProfileCheckItem = new DevExpress.XtraBars.BarCheckItem();
            showNewLicenseDialogBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            showMasterConfigFormBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            profileUpdateBarSubItem = new DevExpress.XtraBars.BarSubItem();
            applyProfilUpdateBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            singleModeToggleSwitch = new DevExpress.XtraBars.BarToggleSwitchItem();
            singleModeStatusStaticItem = new DevExpress.XtraBars.BarStaticItem();
            helpWebPortalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            versionInfoBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            checkExclusiveModeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            resetLayoutBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            showFilteredLogButton = new DevExpress.XtraBars.BarButtonItem();
            svgImageCollectionLarge = new DevExpress.Utils.SvgImageCollection(components);
            homeRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            logRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            actionRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            toolsRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            toolsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            profileUpdateRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            extrasRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            viewRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            helpRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            licenseRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            internetRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            profileComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            languageItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repositoryItemHyperLinkEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            repositoryItemToggleSwitch1 = new DevExpress.XtraEditors.Repository.RepositoryItemToggleSwitch();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            selectionTreeList = new DevExpress.XtraTreeList.TreeList();
            colDisplayName1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colLastSyncDate1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            colLastSyncDuration1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            durationTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            colLastSyncResult1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            resultImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            svgImageCollectionSmall2 = new DevExpress.Utils.SvgImageCollection(components);
            profileSelectionBindingSource = new System.Windows.Forms.BindingSource(components);
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            resultGridControl = new DevExpress.XtraGrid.GridControl();
            resultGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            colProfilename = new DevExpress.XtraGrid.Columns.GridColumn();
            colAnalyseResultDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            colWorkResultDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            workResultImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            showDetailsButtonGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            showDetailsButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            helpProvider1 = new System.Windows.Forms.HelpProvider();
            moveSyncStateBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(MigrationWaitForm), true, true);
            ((System.ComponentModel.ISupportInitialize)(profileTypeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lastSyncResultComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(applicationMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollectionSmall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollectionLarge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(profileComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(languageItemComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemHyperLinkEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemToggleSwitch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selectionTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(durationTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(resultImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollectionSmall2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(profileSelectionBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(resultGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(resultGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(workResultImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(showDetailsButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            SuspendLayout();
            // 
            // profileTypeComboBox
            // 
            profileTypeComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items"), resources.GetObject("profileTypeComboBox.Items1"), (int)resources.GetObject("profileTypeComboBox.Items2")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items3"), resources.GetObject("profileTypeComboBox.Items4"), (int)resources.GetObject("profileTypeComboBox.Items5")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items6"), resources.GetObject("profileTypeComboBox.Items7"), (int)resources.GetObject("profileTypeComboBox.Items8")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items9"), resources.GetObject("profileTypeComboBox.Items10"), (int)resources.GetObject("profileTypeComboBox.Items11")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items12"), resources.GetObject("profileTypeComboBox.Items13"), (int)resources.GetObject("profileTypeComboBox.Items14")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items15"), resources.GetObject("profileTypeComboBox.Items16"), (int)resources.GetObject("profileTypeComboBox.Items17")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items18"), resources.GetObject("profileTypeComboBox.Items19"), (int)resources.GetObject("profileTypeComboBox.Items20")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("profileTypeComboBox.Items21"), resources.GetObject("profileTypeComboBox.Items22"), (int)resources.GetObject("profileTypeComboBox.Items23")) });
            profileTypeComboBox.Name = "profileTypeComboBox";
            // 
            // lastSyncResultComboBox
            // 
            resources.ApplyResources(lastSyncResultComboBox, "lastSyncResultComboBox");
            lastSyncResultComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("lastSyncResultComboBox.Buttons")) });
            lastSyncResultComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("lastSyncResultComboBox.Items"), resources.GetObject("lastSyncResultComboBox.Items1"), (int)resources.GetObject("lastSyncResultComboBox.Items2")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("lastSyncResultComboBox.Items3"), resources.GetObject("lastSyncResultComboBox.Items4"), (int)resources.GetObject("lastSyncResultComboBox.Items5")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("lastSyncResultComboBox.Items6"), resources.GetObject("lastSyncResultComboBox.Items7"), (int)resources.GetObject("lastSyncResultComboBox.Items8")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("lastSyncResultComboBox.Items9"), resources.GetObject("lastSyncResultComboBox.Items10"), (int)resources.GetObject("lastSyncResultComboBox.Items11")) });
            lastSyncResultComboBox.Name = "lastSyncResultComboBox";
            // 
            // ribbonControl1
            // 
            ribbonControl1.ApplicationButtonDropDownControl = applicationMenu1;
            resources.ApplyResources(ribbonControl1, "ribbonControl1");
            ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(20, 21, 20, 21);
            ribbonControl1.ExpandCollapseItem.Id = 0;
            ribbonControl1.Images = svgImageCollectionSmall;
            ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl1.ExpandCollapseItem, modifyProfileBarButtonItem, createProfilBarButtonItem, deleteProfileBarButtonItem, syncProgressBar, syncBarButtonItem, cancelSyncBarButtonItem, statusTextBarStaticItem, analyseBarButtonItem, rgbiSkins, getLicenseFileBarButtonItem, showLicInfoBarButtonItem, deleteLicBarButtonItem, viewLogBarButtonItem, renameProfileBarButtonItem, helpBarButtonItem, buyBarButtonItem, updatebarButtonItem, websiteBarButtonItem, openSqlMgnBarButtonItem, optionsBarButtonItem, schedulerBarButtonItem, duplicateProfileBarButtonItem, updateBarStaticItem, importProfileBarButtonItem, exportProfileBarButtonItem, openWindowsSchedTaskBarButtonItem, openCategoriesManagerBarButtonItem1, closeBarButtonItem, migrateStateDbBarButtonItem, licenseBarSubItem, profileEditMoreSubItem, resetIcsStateButton, refreshProfileListButton, showDynamicProfileCheckItem, showNewLicenseDialogBarButtonItem, barButtonItem1, reauthenticateLicenseBarButtonItem, showMasterConfigFormBarButtonItem, profileUpdateBarSubItem, applyProfilUpdateBarButtonItem, singleModeToggleSwitch, singleModeStatusStaticItem, helpWebPortalBarButtonItem, versionInfoBarStaticItem, checkExclusiveModeBarButtonItem, barButtonItem2, resetLayoutBarButtonItem, showFilteredLogButton, deleteOrphanProfilesButton, showControlDataButton, copyStatusFromOtherProfileButton });
            ribbonControl1.LargeImages = svgImageCollectionLarge;
            ribbonControl1.MaxItemId = 34;
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.OptionsMenuMinWidth = 220;
            ribbonControl1.PageHeaderItemLinks.Add(viewLogBarButtonItem);
            ribbonControl1.PageHeaderItemLinks.Add(helpBarButtonItem);
            ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { homeRibbonPage, toolsRibbonPage, extrasRibbonPage, viewRibbonPage, helpRibbonPage });
            ribbonControl1.QuickToolbarItemLinks.Add(analyseBarButtonItem);
            ribbonControl1.QuickToolbarItemLinks.Add(syncBarButtonItem);
            ribbonControl1.QuickToolbarItemLinks.Add(cancelSyncBarButtonItem);
            ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { profileComboBox, statusBarProgressBar, languageItemComboBox, repositoryItemHyperLinkEdit1, repositoryItemToggleSwitch1, repositoryItemCheckEdit1 });
            ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2019;
            helpProvider1.SetShowHelp(ribbonControl1, (bool)resources.GetObject("ribbonControl1.ShowHelp"));
            ribbonControl1.StatusBar = ribbonStatusBar1;
            // 
            // applicationMenu1
            // 
            applicationMenu1.ItemLinks.Add(optionsBarButtonItem);
            applicationMenu1.ItemLinks.Add(updatebarButtonItem, true);
            applicationMenu1.ItemLinks.Add(licenseBarSubItem, true);
            applicationMenu1.ItemLinks.Add(showLicInfoBarButtonItem, true);
            applicationMenu1.ItemLinks.Add(closeBarButtonItem, true);
            applicationMenu1.Name = "applicationMenu1";
            applicationMenu1.Ribbon = ribbonControl1;
            applicationMenu1.ShowNavigationHeader = DevExpress.Utils.DefaultBoolean.False;
            // 
            // optionsBarButtonItem
            // 
            resources.ApplyResources(optionsBarButtonItem, "optionsBarButtonItem");
            optionsBarButtonItem.Id = 28;
            optionsBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("optionsBarButtonItem.ImageOptions.ImageIndex");
            optionsBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("optionsBarButtonItem.ImageOptions.LargeImageIndex");
            optionsBarButtonItem.Name = "optionsBarButtonItem";
            optionsBarButtonItem.ItemClick += optionsButtonItem_ItemClick;
            // 
            // updatebarButtonItem
            // 
            resources.ApplyResources(updatebarButtonItem, "updatebarButtonItem");
            updatebarButtonItem.Id = 25;
            updatebarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("updatebarButtonItem.ImageOptions.ImageIndex");
            updatebarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("updatebarButtonItem.ImageOptions.LargeImageIndex");
            updatebarButtonItem.Name = "updatebarButtonItem";
            updatebarButtonItem.ItemClick += updatebarButtonItem_ItemClick;
            // 
            // licenseBarSubItem
            // 
            resources.ApplyResources(licenseBarSubItem, "licenseBarSubItem");
            licenseBarSubItem.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            licenseBarSubItem.Id = 79;
            licenseBarSubItem.ImageOptions.ImageIndex = (int)resources.GetObject("licenseBarSubItem.ImageOptions.ImageIndex");
            licenseBarSubItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("licenseBarSubItem.ImageOptions.LargeImageIndex");
            licenseBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1), new DevExpress.XtraBars.LinkPersistInfo(reauthenticateLicenseBarButtonItem, true), new DevExpress.XtraBars.LinkPersistInfo(deleteLicBarButtonItem, true) });
            licenseBarSubItem.Name = "licenseBarSubItem";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(barButtonItem1, "barButtonItem1");
            barButtonItem1.Id = 16;
            barButtonItem1.ImageOptions.ImageIndex = (int)resources.GetObject("barButtonItem1.ImageOptions.ImageIndex");
            barButtonItem1.ImageOptions.LargeImageIndex = (int)resources.GetObject("barButtonItem1.ImageOptions.LargeImageIndex");
            barButtonItem1.Name = "barButtonItem1";
            barButtonItem1.ItemClick += barButtonItem1_ItemClick;
            // 
            // reauthenticateLicenseBarButtonItem
            // 
            resources.ApplyResources(reauthenticateLicenseBarButtonItem, "reauthenticateLicenseBarButtonItem");
            reauthenticateLicenseBarButtonItem.Id = 17;
            reauthenticateLicenseBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("reauthenticateLicenseBarButtonItem.ImageOptions.ImageIndex");
            reauthenticateLicenseBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("reauthenticateLicenseBarButtonItem.ImageOptions.LargeImageIndex");
            reauthenticateLicenseBarButtonItem.Name = "reauthenticateLicenseBarButtonItem";
            reauthenticateLicenseBarButtonItem.ItemClick += reauthenticateLicenseBarButtonItem_ItemClick;
            // 
            // deleteLicBarButtonItem
            // 
            resources.ApplyResources(deleteLicBarButtonItem, "deleteLicBarButtonItem");
            deleteLicBarButtonItem.Id = 18;
            deleteLicBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("deleteLicBarButtonItem.ImageOptions.ImageIndex");
            deleteLicBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("deleteLicBarButtonItem.ImageOptions.LargeImageIndex");
            deleteLicBarButtonItem.Name = "deleteLicBarButtonItem";
            deleteLicBarButtonItem.ItemClick += deleteLicBarButtonItem_ItemClick;
            // 
            // showLicInfoBarButtonItem
            // 
            resources.ApplyResources(showLicInfoBarButtonItem, "showLicInfoBarButtonItem");
            showLicInfoBarButtonItem.Id = 17;
            showLicInfoBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("showLicInfoBarButtonItem.ImageOptions.ImageIndex");
            showLicInfoBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("showLicInfoBarButtonItem.ImageOptions.LargeImageIndex");
            showLicInfoBarButtonItem.Name = "showLicInfoBarButtonItem";
            showLicInfoBarButtonItem.ItemClick += showLicInfoBarButtonItem_ItemClick;
            // 
            // closeBarButtonItem
            // 
            resources.ApplyResources(closeBarButtonItem, "closeBarButtonItem");
            closeBarButtonItem.Id = 72;
            closeBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("closeBarButtonItem.ImageOptions.ImageIndex");
            closeBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("closeBarButtonItem.ImageOptions.LargeImageIndex");
            closeBarButtonItem.Name = "closeBarButtonItem";
            closeBarButtonItem.ItemClick += closeBarButtonItem_ItemClick;
            // 
            // svgImageCollectionSmall
            // 
            svgImageCollectionSmall.Add("bookmark-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.bookmark-remove"));
            svgImageCollectionSmall.Add("button-help", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.button-help"));
            svgImageCollectionSmall.Add("button-info", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.button-info"));
            svgImageCollectionSmall.Add("calendar-gear", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.calendar-gear"));
            svgImageCollectionSmall.Add("close-window", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.close-window"));
            svgImageCollectionSmall.Add("categories", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.categories"));
            svgImageCollectionSmall.Add("database-button-arrow-right", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.database-button-arrow-right"));
            svgImageCollectionSmall.Add("database-sql", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.database-sql"));
            svgImageCollectionSmall.Add("document-add", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-add"));
            svgImageCollectionSmall.Add("document-arrow-right", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-arrow-right"));
            svgImageCollectionSmall.Add("document-arrow-right_2", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-arrow-right_2"));
            svgImageCollectionSmall.Add("document-gear", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-gear"));
            svgImageCollectionSmall.Add("document-link", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-link"));
            svgImageCollectionSmall.Add("document-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-remove"));
            svgImageCollectionSmall.Add("find-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.find-update"));
            svgImageCollectionSmall.Add("form-dialog-edit", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.form-dialog-edit"));
            svgImageCollectionSmall.Add("form-dialog-new", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.form-dialog-new"));
            svgImageCollectionSmall.Add("internet-browse", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.internet-browse"));
            svgImageCollectionSmall.Add("people-vendor-internet", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.people-vendor-internet"));
            svgImageCollectionSmall.Add("key", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.key"));
            svgImageCollectionSmall.Add("key-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.key-remove"));
            svgImageCollectionSmall.Add("key-select", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.key-select"));
            svgImageCollectionSmall.Add("key-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.key-update"));
            svgImageCollectionSmall.Add("list-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.list-remove"));
            svgImageCollectionSmall.Add("logs-info", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.logs-info"));
            svgImageCollectionSmall.Add("gear", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.gear"));
            svgImageCollectionSmall.Add("shopping-basket-grey-internet", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.shopping-basket-grey-internet"));
            svgImageCollectionSmall.Add("symbol-cancel", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.symbol-cancel"));
            svgImageCollectionSmall.Add("symbol-refresh", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.symbol-refresh"));
            svgImageCollectionSmall.Add("symbol-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.symbol-update"));
            svgImageCollectionSmall.Add("time-edit", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.time-edit"));
            svgImageCollectionSmall.Add("rename", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.rename"));
            svgImageCollectionSmall.Add("internet-gray-button-arrow-down", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.internet-gray-button-arrow-down"));
            svgImageCollectionSmall.Add("document-script", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.document-script"));
            svgImageCollectionSmall.Add("book-open-internet", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.book-open-internet"));
            svgImageCollectionSmall.Add("table-row-delete-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.table-row-delete-remove"));
            svgImageCollectionSmall.Add("database-import", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.database-import"));
            svgImageCollectionSmall.Add("table", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.table"));
            svgImageCollectionSmall.Add("command-undo-green-window", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.command-undo-green-window"));
            svgImageCollectionSmall.Add("logs-filter", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall.logs-filter"));
            // 
            // modifyProfileBarButtonItem
            // 
            resources.ApplyResources(modifyProfileBarButtonItem, "modifyProfileBarButtonItem");
            modifyProfileBarButtonItem.Id = 1;
            modifyProfileBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("modifyProfileBarButtonItem.ImageOptions.ImageIndex");
            modifyProfileBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("modifyProfileBarButtonItem.ImageOptions.LargeImageIndex");
            modifyProfileBarButtonItem.Name = "modifyProfileBarButtonItem";
            modifyProfileBarButtonItem.ItemClick += modifyProfileBarButtonItem_ItemClick;
            // 
            // createProfilBarButtonItem
            // 
            resources.ApplyResources(createProfilBarButtonItem, "createProfilBarButtonItem");
            createProfilBarButtonItem.Id = 2;
            createProfilBarButtonItem.ImageOptions.DisabledImageIndex = 4;
            createProfilBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("createProfilBarButtonItem.ImageOptions.ImageIndex");
            createProfilBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("createProfilBarButtonItem.ImageOptions.LargeImageIndex");
            createProfilBarButtonItem.Name = "createProfilBarButtonItem";
            createProfilBarButtonItem.ItemClick += createProfilBarButtonItem_ItemClick;
            // 
            // deleteProfileBarButtonItem
            // 
            resources.ApplyResources(deleteProfileBarButtonItem, "deleteProfileBarButtonItem");
            deleteProfileBarButtonItem.Id = 3;
            deleteProfileBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("deleteProfileBarButtonItem.ImageOptions.ImageIndex");
            deleteProfileBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("deleteProfileBarButtonItem.ImageOptions.LargeImageIndex");
            deleteProfileBarButtonItem.Name = "deleteProfileBarButtonItem";
            deleteProfileBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            deleteProfileBarButtonItem.ItemClick += deleteProfileBarButtonItem_ItemClick;
            // 
            // syncProgressBar
            // 
            syncProgressBar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            syncProgressBar.Edit = statusBarProgressBar;
            resources.ApplyResources(syncProgressBar, "syncProgressBar");
            syncProgressBar.Id = 4;
            syncProgressBar.Name = "syncProgressBar";
            // 
            // statusBarProgressBar
            // 
            statusBarProgressBar.Name = "statusBarProgressBar";
            // 
            // syncBarButtonItem
            // 
            resources.ApplyResources(syncBarButtonItem, "syncBarButtonItem");
            syncBarButtonItem.Id = 7;
            syncBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("syncBarButtonItem.ImageOptions.ImageIndex");
            syncBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("syncBarButtonItem.ImageOptions.LargeImageIndex");
            syncBarButtonItem.Name = "syncBarButtonItem";
            syncBarButtonItem.ItemClick += syncBarButtonItem_ItemClick;
            // 
            // cancelSyncBarButtonItem
            // 
            resources.ApplyResources(cancelSyncBarButtonItem, "cancelSyncBarButtonItem");
            cancelSyncBarButtonItem.Enabled = false;
            cancelSyncBarButtonItem.Id = 8;
            cancelSyncBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("cancelSyncBarButtonItem.ImageOptions.ImageIndex");
            cancelSyncBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("cancelSyncBarButtonItem.ImageOptions.LargeImageIndex");
            cancelSyncBarButtonItem.Name = "cancelSyncBarButtonItem";
            cancelSyncBarButtonItem.ItemClick += cancelSyncBarButtonItem_ItemClick;
            // 
            // statusTextBarStaticItem
            // 
            statusTextBarStaticItem.Id = 9;
            statusTextBarStaticItem.Name = "statusTextBarStaticItem";
            // 
            // analyseBarButtonItem
            // 
            resources.ApplyResources(analyseBarButtonItem, "analyseBarButtonItem");
            analyseBarButtonItem.Id = 10;
            analyseBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("analyseBarButtonItem.ImageOptions.ImageIndex");
            analyseBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("analyseBarButtonItem.ImageOptions.LargeImageIndex");
            analyseBarButtonItem.Name = "analyseBarButtonItem";
            analyseBarButtonItem.ItemClick += analyseBarButtonItem_ItemClick;
            // 
            // rgbiSkins
            // 
            rgbiSkins.Id = 41;
            rgbiSkins.Name = "rgbiSkins";
            // 
            // getLicenseFileBarButtonItem
            // 
            resources.ApplyResources(getLicenseFileBarButtonItem, "getLicenseFileBarButtonItem");
            getLicenseFileBarButtonItem.Id = 15;
            getLicenseFileBarButtonItem.ImageOptions.Image =  (System.Drawing.Image) resources.GetObject("getLicenseFileBarButtonItem.ImageOptions.Image");
            getLicenseFileBarButtonItem.ImageOptions.LargeImage = (System.Drawing.Image) resources.GetObject("getLicenseFileBarButtonItem.ImageOptions.LargeImage");
            getLicenseFileBarButtonItem.Name = "getLicenseFileBarButtonItem";
            getLicenseFileBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            getLicenseFileBarButtonItem.ItemClick += getLicenseFileBarButtonItem_ItemClick;
            // 
            // viewLogBarButtonItem
            // 
            resources.ApplyResources(viewLogBarButtonItem, "viewLogBarButtonItem");
            viewLogBarButtonItem.Id = 19;
            viewLogBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("viewLogBarButtonItem.ImageOptions.ImageIndex");
            viewLogBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("viewLogBarButtonItem.ImageOptions.LargeImageIndex");
            viewLogBarButtonItem.Name = "viewLogBarButtonItem";
            viewLogBarButtonItem.ItemClick += viewLogBarButtonItem_ItemClick;
            // 
            // renameProfileBarButtonItem
            // 
            resources.ApplyResources(renameProfileBarButtonItem, "renameProfileBarButtonItem");
            renameProfileBarButtonItem.Id = 20;
            renameProfileBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("renameProfileBarButtonItem.ImageOptions.ImageIndex");
            renameProfileBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("renameProfileBarButtonItem.ImageOptions.LargeImageIndex");
            renameProfileBarButtonItem.Name = "renameProfileBarButtonItem";
            renameProfileBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            renameProfileBarButtonItem.ItemClick += renameProfileBarButtonItem_ItemClick;
            // 
            // helpBarButtonItem
            // 
            resources.ApplyResources(helpBarButtonItem, "helpBarButtonItem");
            helpBarButtonItem.Id = 21;
            helpBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("helpBarButtonItem.ImageOptions.ImageIndex");
            helpBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("helpBarButtonItem.ImageOptions.LargeImageIndex");
            helpBarButtonItem.Name = "helpBarButtonItem";
            helpBarButtonItem.ItemClick += helpBarButtonItem_ItemClick;
            // 
            // buyBarButtonItem
            // 
            resources.ApplyResources(buyBarButtonItem, "buyBarButtonItem");
            buyBarButtonItem.Id = 24;
            buyBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("buyBarButtonItem.ImageOptions.ImageIndex");
            buyBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("buyBarButtonItem.ImageOptions.LargeImageIndex");
            buyBarButtonItem.Name = "buyBarButtonItem";
            buyBarButtonItem.ItemClick += buyBarButtonItem_ItemClick;
            // 
            // websiteBarButtonItem
            // 
            resources.ApplyResources(websiteBarButtonItem, "websiteBarButtonItem");
            websiteBarButtonItem.Id = 26;
            websiteBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("websiteBarButtonItem.ImageOptions.ImageIndex");
            websiteBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("websiteBarButtonItem.ImageOptions.LargeImageIndex");
            websiteBarButtonItem.Name = "websiteBarButtonItem";
            websiteBarButtonItem.ItemClick += websiteBarButtonItem_ItemClick;
            // 
            // openSqlMgnBarButtonItem
            // 
            resources.ApplyResources(openSqlMgnBarButtonItem, "openSqlMgnBarButtonItem");
            openSqlMgnBarButtonItem.Id = 27;
            openSqlMgnBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("openSqlMgnBarButtonItem.ImageOptions.ImageIndex");
            openSqlMgnBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("openSqlMgnBarButtonItem.ImageOptions.LargeImageIndex");
            openSqlMgnBarButtonItem.Name = "openSqlMgnBarButtonItem";
            openSqlMgnBarButtonItem.ItemClick += openSqlMgnBarButtonItem_ItemClick;
            // 
            // schedulerBarButtonItem
            // 
            resources.ApplyResources(schedulerBarButtonItem, "schedulerBarButtonItem");
            schedulerBarButtonItem.Id = 29;
            schedulerBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("schedulerBarButtonItem.ImageOptions.ImageIndex");
            schedulerBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("schedulerBarButtonItem.ImageOptions.LargeImageIndex");
            schedulerBarButtonItem.Name = "schedulerBarButtonItem";
            schedulerBarButtonItem.ItemClick += schedulerBarButtonItem_ItemClick;
            // 
            // duplicateProfileBarButtonItem
            // 
            resources.ApplyResources(duplicateProfileBarButtonItem, "duplicateProfileBarButtonItem");
            duplicateProfileBarButtonItem.Id = 39;
            duplicateProfileBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("duplicateProfileBarButtonItem.ImageOptions.ImageIndex");
            duplicateProfileBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("duplicateProfileBarButtonItem.ImageOptions.LargeImageIndex");
            duplicateProfileBarButtonItem.Name = "duplicateProfileBarButtonItem";
            duplicateProfileBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            duplicateProfileBarButtonItem.ItemClick += duplicateProfileBarButtonItem_ItemClick;
            // 
            // updateBarStaticItem
            // 
            updateBarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            updateBarStaticItem.Id = 56;
            updateBarStaticItem.Name = "updateBarStaticItem";
            // 
            // importProfileBarButtonItem
            // 
            resources.ApplyResources(importProfileBarButtonItem, "importProfileBarButtonItem");
            importProfileBarButtonItem.Id = 62;
            importProfileBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("importProfileBarButtonItem.ImageOptions.ImageIndex");
            importProfileBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("importProfileBarButtonItem.ImageOptions.LargeImageIndex");
            importProfileBarButtonItem.Name = "importProfileBarButtonItem";
            importProfileBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            importProfileBarButtonItem.ItemClick += importProfileBarButtonItem_ItemClick;
            // 
            // exportProfileBarButtonItem
            // 
            resources.ApplyResources(exportProfileBarButtonItem, "exportProfileBarButtonItem");
            exportProfileBarButtonItem.Id = 63;
            exportProfileBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("exportProfileBarButtonItem.ImageOptions.ImageIndex");
            exportProfileBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("exportProfileBarButtonItem.ImageOptions.LargeImageIndex");
            exportProfileBarButtonItem.Name = "exportProfileBarButtonItem";
            exportProfileBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            exportProfileBarButtonItem.ItemClick += exportProfileBarButtonItem_ItemClick;
            // 
            // openWindowsSchedTaskBarButtonItem
            // 
            resources.ApplyResources(openWindowsSchedTaskBarButtonItem, "openWindowsSchedTaskBarButtonItem");
            openWindowsSchedTaskBarButtonItem.Id = 64;
            openWindowsSchedTaskBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("openWindowsSchedTaskBarButtonItem.ImageOptions.ImageIndex");
            openWindowsSchedTaskBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("openWindowsSchedTaskBarButtonItem.ImageOptions.LargeImageIndex");
            openWindowsSchedTaskBarButtonItem.Name = "openWindowsSchedTaskBarButtonItem";
            openWindowsSchedTaskBarButtonItem.ItemClick += openWindowsSchedTaskBarButtonItem_ItemClick;
            // 
            // openCategoriesManagerBarButtonItem1
            // 
            resources.ApplyResources(openCategoriesManagerBarButtonItem1, "openCategoriesManagerBarButtonItem1");
            openCategoriesManagerBarButtonItem1.Id = 69;
            openCategoriesManagerBarButtonItem1.ImageOptions.ImageIndex = (int)resources.GetObject("openCategoriesManagerBarButtonItem1.ImageOptions.ImageIndex");
            openCategoriesManagerBarButtonItem1.ImageOptions.LargeImageIndex = (int)resources.GetObject("openCategoriesManagerBarButtonItem1.ImageOptions.LargeImageIndex");
            openCategoriesManagerBarButtonItem1.Name = "openCategoriesManagerBarButtonItem1";
            openCategoriesManagerBarButtonItem1.ItemClick += openCategoriesManagerBarButtonItem1_ItemClick;
            // 
            // migrateStateDbBarButtonItem
            // 
            resources.ApplyResources(migrateStateDbBarButtonItem, "migrateStateDbBarButtonItem");
            migrateStateDbBarButtonItem.Id = 78;
            migrateStateDbBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("migrateStateDbBarButtonItem.ImageOptions.ImageIndex");
            migrateStateDbBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("migrateStateDbBarButtonItem.ImageOptions.LargeImageIndex");
            migrateStateDbBarButtonItem.Name = "migrateStateDbBarButtonItem";
            migrateStateDbBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            migrateStateDbBarButtonItem.ItemClick += migrateStateDbBarButtonItem_ItemClick;
            // 
            // profileEditMoreSubItem
            // 
            resources.ApplyResources(profileEditMoreSubItem, "profileEditMoreSubItem");
            profileEditMoreSubItem.Id = 2;
            profileEditMoreSubItem.ImageOptions.ImageIndex = (int)resources.GetObject("profileEditMoreSubItem.ImageOptions.ImageIndex");
            profileEditMoreSubItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("profileEditMoreSubItem.ImageOptions.LargeImageIndex");
            profileEditMoreSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(migrateStateDbBarButtonItem, true), new DevExpress.XtraBars.LinkPersistInfo(copyStatusFromOtherProfileButton, true), new DevExpress.XtraBars.LinkPersistInfo(showControlDataButton, true), new DevExpress.XtraBars.LinkPersistInfo(deleteOrphanProfilesButton) });
            profileEditMoreSubItem.Name = "profileEditMoreSubItem";
            profileEditMoreSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            // 
            // copyStatusFromOtherProfileButton
            // 
            resources.ApplyResources(copyStatusFromOtherProfileButton, "copyStatusFromOtherProfileButton");
            copyStatusFromOtherProfileButton.Id = 33;
            copyStatusFromOtherProfileButton.ImageOptions.ImageIndex = (int)resources.GetObject("copyStatusFromOtherProfileButton.ImageOptions.ImageIndex");
            copyStatusFromOtherProfileButton.Name = "copyStatusFromOtherProfileButton";
            copyStatusFromOtherProfileButton.ItemClick += copyStatusFromOtherProfileButton_ItemClick;
            // 
            // showControlDataButton
            // 
            resources.ApplyResources(showControlDataButton, "showControlDataButton");
            showControlDataButton.Id = 32;
            showControlDataButton.ImageOptions.ImageIndex = (int)resources.GetObject("showControlDataButton.ImageOptions.ImageIndex");
            showControlDataButton.Name = "showControlDataButton";
            showControlDataButton.ItemClick += showControlDataButton_ItemClick;
            // 
            // deleteOrphanProfilesButton
            // 
            resources.ApplyResources(deleteOrphanProfilesButton, "deleteOrphanProfilesButton");
            deleteOrphanProfilesButton.Id = 31;
            deleteOrphanProfilesButton.ImageOptions.ImageIndex = (int)resources.GetObject("deleteOrphanProfilesButton.ImageOptions.ImageIndex");
            deleteOrphanProfilesButton.Name = "deleteOrphanProfilesButton";
            deleteOrphanProfilesButton.ItemClick += deleteOrphanProfilesButton_ItemClick;
            // 
            // resetIcsStateButton
            // 
            resources.ApplyResources(resetIcsStateButton, "resetIcsStateButton");
            resetIcsStateButton.Id = 6;
            resetIcsStateButton.ImageOptions.ImageIndex = (int)resources.GetObject("resetIcsStateButton.ImageOptions.ImageIndex");
            resetIcsStateButton.ImageOptions.LargeImageIndex = (int)resources.GetObject("resetIcsStateButton.ImageOptions.LargeImageIndex");
            resetIcsStateButton.Name = "resetIcsStateButton";
            resetIcsStateButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText;
            resetIcsStateButton.ItemClick += resetIcsStateButton_ItemClick;
            // 
            // refreshProfileListButton
            // 
            resources.ApplyResources(refreshProfileListButton, "refreshProfileListButton");
            refreshProfileListButton.Id = 12;
            refreshProfileListButton.ImageOptions.ImageIndex = (int)resources.GetObject("refreshProfileListButton.ImageOptions.ImageIndex");
            refreshProfileListButton.ImageOptions.LargeImageIndex = (int)resources.GetObject("refreshProfileListButton.ImageOptions.LargeImageIndex");
            refreshProfileListButton.Name = "refreshProfileListButton";
            refreshProfileListButton.ItemClick += refreshProfileListButton_ItemClick;
            // 
            // showDynamicProfileCheckItem
            // 
            showDynamicProfileCheckItem.BindableChecked = VisibilitySettings.Default.ShowChildProfiles;
            resources.ApplyResources(showDynamicProfileCheckItem, "showDynamicProfileCheckItem");
            showDynamicProfileCheckItem.Checked = true;
            showDynamicProfileCheckItem.DataBindings.Add(new System.Windows.Forms.Binding("BindableChecked", VisibilitySettings.Default, "ShowChildProfiles", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            showDynamicProfileCheckItem.Id = 14;
            showDynamicProfileCheckItem.ImageOptions.ImageIndex = (int)resources.GetObject("showDynamicProfileCheckItem.ImageOptions.ImageIndex");
            showDynamicProfileCheckItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("showDynamicProfileCheckItem.ImageOptions.LargeImageIndex");
            showDynamicProfileCheckItem.Name = "showDynamicProfileCheckItem";
            showDynamicProfileCheckItem.CheckedChanged += showDynamicProfileCheckItem_CheckedChanged;
            // 
            // showNewLicenseDialogBarButtonItem
            // 
            resources.ApplyResources(showNewLicenseDialogBarButtonItem, "showNewLicenseDialogBarButtonItem");
            showNewLicenseDialogBarButtonItem.Id = 15;
            showNewLicenseDialogBarButtonItem.ImageOptions.Image =  (System.Drawing.Image) resources.GetObject("showNewLicenseDialogBarButtonItem.ImageOptions.Image");
            showNewLicenseDialogBarButtonItem.ImageOptions.LargeImage = (System.Drawing.Image) resources.GetObject("showNewLicenseDialogBarButtonItem.ImageOptions.LargeImage");
            showNewLicenseDialogBarButtonItem.Name = "showNewLicenseDialogBarButtonItem";
            showNewLicenseDialogBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            showNewLicenseDialogBarButtonItem.ItemClick += showNewLicenseDialogBarButtonItem_ItemClick;
            // 
            // showMasterConfigFormBarButtonItem
            // 
            resources.ApplyResources(showMasterConfigFormBarButtonItem, "showMasterConfigFormBarButtonItem");
            showMasterConfigFormBarButtonItem.Id = 18;
            showMasterConfigFormBarButtonItem.Name = "showMasterConfigFormBarButtonItem";
            showMasterConfigFormBarButtonItem.ItemClick += showMasterConfigFormBarButtonItem_ItemClick;
            // 
            // profileUpdateBarSubItem
            // 
            resources.ApplyResources(profileUpdateBarSubItem, "profileUpdateBarSubItem");
            profileUpdateBarSubItem.Id = 19;
            profileUpdateBarSubItem.ImageOptions.ImageIndex = (int)resources.GetObject("profileUpdateBarSubItem.ImageOptions.ImageIndex");
            profileUpdateBarSubItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("profileUpdateBarSubItem.ImageOptions.LargeImageIndex");
            profileUpdateBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(showMasterConfigFormBarButtonItem), new DevExpress.XtraBars.LinkPersistInfo(applyProfilUpdateBarButtonItem) });
            profileUpdateBarSubItem.Name = "profileUpdateBarSubItem";
            // 
            // applyProfilUpdateBarButtonItem
            // 
            resources.ApplyResources(applyProfilUpdateBarButtonItem, "applyProfilUpdateBarButtonItem");
            applyProfilUpdateBarButtonItem.Id = 20;
            applyProfilUpdateBarButtonItem.Name = "applyProfilUpdateBarButtonItem";
            applyProfilUpdateBarButtonItem.ItemClick += applyProfilUpdateBarButtonItem_ItemClick;
            // 
            // singleModeToggleSwitch
            // 
            resources.ApplyResources(singleModeToggleSwitch, "singleModeToggleSwitch");
            singleModeToggleSwitch.Id = 22;
            singleModeToggleSwitch.Name = "singleModeToggleSwitch";
            singleModeToggleSwitch.CheckedChanged += SingleModeToggleSwitch_CheckedChanged;
            // 
            // singleModeStatusStaticItem
            // 
            singleModeStatusStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            singleModeStatusStaticItem.Id = 23;
            singleModeStatusStaticItem.ItemAppearance.Normal.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("singleModeStatusStaticItem.ItemAppearance.Normal.FontStyleDelta");
            singleModeStatusStaticItem.ItemAppearance.Normal.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.Critical;
            singleModeStatusStaticItem.ItemAppearance.Normal.Options.UseFont = true;
            singleModeStatusStaticItem.ItemAppearance.Normal.Options.UseForeColor = true;
            singleModeStatusStaticItem.Name = "singleModeStatusStaticItem";
            // 
            // helpWebPortalBarButtonItem
            // 
            resources.ApplyResources(helpWebPortalBarButtonItem, "helpWebPortalBarButtonItem");
            helpWebPortalBarButtonItem.Id = 24;
            helpWebPortalBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("helpWebPortalBarButtonItem.ImageOptions.ImageIndex");
            helpWebPortalBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("helpWebPortalBarButtonItem.ImageOptions.LargeImageIndex");
            helpWebPortalBarButtonItem.Name = "helpWebPortalBarButtonItem";
            helpWebPortalBarButtonItem.ItemClick += HelpWebPortalBarButtonItem_ItemClick;
            // 
            // versionInfoBarStaticItem
            // 
            versionInfoBarStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(versionInfoBarStaticItem, "versionInfoBarStaticItem");
            versionInfoBarStaticItem.Id = 25;
            versionInfoBarStaticItem.Name = "versionInfoBarStaticItem";
            // 
            // checkExclusiveModeBarButtonItem
            // 
            checkExclusiveModeBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(checkExclusiveModeBarButtonItem, "checkExclusiveModeBarButtonItem");
            checkExclusiveModeBarButtonItem.Id = 26;
            checkExclusiveModeBarButtonItem.Name = "checkExclusiveModeBarButtonItem";
            checkExclusiveModeBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            checkExclusiveModeBarButtonItem.ItemClick += checkExclusiveModeBarButtonItem_ItemClick;
            // 
            // barButtonItem2
            // 
            barButtonItem2.Id = 28;
            barButtonItem2.Name = "barButtonItem2";
            // 
            // resetLayoutBarButtonItem
            // 
            resources.ApplyResources(resetLayoutBarButtonItem, "resetLayoutBarButtonItem");
            resetLayoutBarButtonItem.Id = 29;
            resetLayoutBarButtonItem.ImageOptions.ImageIndex = (int)resources.GetObject("resetLayoutBarButtonItem.ImageOptions.ImageIndex");
            resetLayoutBarButtonItem.ImageOptions.LargeImageIndex = (int)resources.GetObject("resetLayoutBarButtonItem.ImageOptions.LargeImageIndex");
            resetLayoutBarButtonItem.Name = "resetLayoutBarButtonItem";
            resetLayoutBarButtonItem.ItemClick += resetLayoutBarButtonItem_ItemClick;
            // 
            // showFilteredLogButton
            // 
            resources.ApplyResources(showFilteredLogButton, "showFilteredLogButton");
            showFilteredLogButton.Id = 30;
            showFilteredLogButton.ImageOptions.ImageIndex = (int)resources.GetObject("showFilteredLogButton.ImageOptions.ImageIndex");
            showFilteredLogButton.Name = "showFilteredLogButton";
            showFilteredLogButton.ItemClick += showFilteredLogButton_ItemClick;
            // 
            // svgImageCollectionLarge
            // 
            svgImageCollectionLarge.Add("bookmark-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.bookmark-remove"));
            svgImageCollectionLarge.Add("button-help", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.button-help"));
            svgImageCollectionLarge.Add("button-info", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.button-info"));
            svgImageCollectionLarge.Add("calendar-gear", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.calendar-gear"));
            svgImageCollectionLarge.Add("close-window", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.close-window"));
            svgImageCollectionLarge.Add("categories", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.categories"));
            svgImageCollectionLarge.Add("database-button-arrow-right", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.database-button-arrow-right"));
            svgImageCollectionLarge.Add("database-sql", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.database-sql"));
            svgImageCollectionLarge.Add("document-add", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-add"));
            svgImageCollectionLarge.Add("document-arrow-right", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-arrow-right"));
            svgImageCollectionLarge.Add("document-arrow-right_2", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-arrow-right_2"));
            svgImageCollectionLarge.Add("document-gear", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-gear"));
            svgImageCollectionLarge.Add("document-link", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-link"));
            svgImageCollectionLarge.Add("document-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-remove"));
            svgImageCollectionLarge.Add("find-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.find-update"));
            svgImageCollectionLarge.Add("form-dialog-edit", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.form-dialog-edit"));
            svgImageCollectionLarge.Add("form-dialog-new", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.form-dialog-new"));
            svgImageCollectionLarge.Add("internet-browse", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.internet-browse"));
            svgImageCollectionLarge.Add("people-vendor-internet", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.people-vendor-internet"));
            svgImageCollectionLarge.Add("key", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.key"));
            svgImageCollectionLarge.Add("key-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.key-remove"));
            svgImageCollectionLarge.Add("key-select", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.key-select"));
            svgImageCollectionLarge.Add("key-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.key-update"));
            svgImageCollectionLarge.Add("list-remove", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.list-remove"));
            svgImageCollectionLarge.Add("logs-info", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.logs-info"));
            svgImageCollectionLarge.Add("gear", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.gear"));
            svgImageCollectionLarge.Add("shopping-basket-grey-internet", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.shopping-basket-grey-internet"));
            svgImageCollectionLarge.Add("symbol-cancel", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.symbol-cancel"));
            svgImageCollectionLarge.Add("symbol-refresh", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.symbol-refresh"));
            svgImageCollectionLarge.Add("symbol-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.symbol-update"));
            svgImageCollectionLarge.Add("time-edit", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.time-edit"));
            svgImageCollectionLarge.Add("rename", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.rename"));
            svgImageCollectionLarge.Add("internet-gray-button-arrow-down", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.internet-gray-button-arrow-down"));
            svgImageCollectionLarge.Add("document-script", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.document-script"));
            svgImageCollectionLarge.Add("book-open-internet", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.book-open-internet"));
            svgImageCollectionLarge.Add("command-undo-green-window", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionLarge.command-undo-green-window"));
            // 
            // homeRibbonPage
            // 
            homeRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup2, ribbonPageGroup3, logRibbonPageGroup, actionRibbonPageGroup });
            homeRibbonPage.Name = "homeRibbonPage";
            resources.ApplyResources(homeRibbonPage, "homeRibbonPage");
            // 
            // ribbonPageGroup2
            // 
            ribbonPageGroup2.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup2.ItemLinks.Add(createProfilBarButtonItem);
            ribbonPageGroup2.ItemLinks.Add(duplicateProfileBarButtonItem, true);
            ribbonPageGroup2.ItemLinks.Add(importProfileBarButtonItem);
            ribbonPageGroup2.ItemLinks.Add(exportProfileBarButtonItem);
            ribbonPageGroup2.Name = "ribbonPageGroup2";
            resources.ApplyResources(ribbonPageGroup2, "ribbonPageGroup2");
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup3.ItemLinks.Add(modifyProfileBarButtonItem);
            ribbonPageGroup3.ItemLinks.Add(renameProfileBarButtonItem);
            ribbonPageGroup3.ItemLinks.Add(resetIcsStateButton);
            ribbonPageGroup3.ItemLinks.Add(deleteProfileBarButtonItem);
            ribbonPageGroup3.ItemLinks.Add(showFilteredLogButton);
            ribbonPageGroup3.ItemLinks.Add(profileEditMoreSubItem);
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            resources.ApplyResources(ribbonPageGroup3, "ribbonPageGroup3");
            // 
            // logRibbonPageGroup
            // 
            logRibbonPageGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            logRibbonPageGroup.ItemLinks.Add(schedulerBarButtonItem);
            logRibbonPageGroup.Name = "logRibbonPageGroup";
            resources.ApplyResources(logRibbonPageGroup, "logRibbonPageGroup");
            // 
            // actionRibbonPageGroup
            // 
            actionRibbonPageGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            actionRibbonPageGroup.ItemLinks.Add(analyseBarButtonItem);
            actionRibbonPageGroup.ItemLinks.Add(syncBarButtonItem);
            actionRibbonPageGroup.ItemLinks.Add(cancelSyncBarButtonItem, true);
            actionRibbonPageGroup.Name = "actionRibbonPageGroup";
            resources.ApplyResources(actionRibbonPageGroup, "actionRibbonPageGroup");
            // 
            // toolsRibbonPage
            // 
            toolsRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { toolsRibbonPageGroup, profileUpdateRibbonPageGroup });
            toolsRibbonPage.Name = "toolsRibbonPage";
            resources.ApplyResources(toolsRibbonPage, "toolsRibbonPage");
            // 
            // toolsRibbonPageGroup
            // 
            toolsRibbonPageGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            toolsRibbonPageGroup.ItemLinks.Add(openCategoriesManagerBarButtonItem1);
            toolsRibbonPageGroup.ItemLinks.Add(openSqlMgnBarButtonItem, true);
            toolsRibbonPageGroup.Name = "toolsRibbonPageGroup";
            resources.ApplyResources(toolsRibbonPageGroup, "toolsRibbonPageGroup");
            // 
            // profileUpdateRibbonPageGroup
            // 
            profileUpdateRibbonPageGroup.ItemLinks.Add(profileUpdateBarSubItem);
            profileUpdateRibbonPageGroup.Name = "profileUpdateRibbonPageGroup";
            resources.ApplyResources(profileUpdateRibbonPageGroup, "profileUpdateRibbonPageGroup");
            // 
            // extrasRibbonPage
            // 
            extrasRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup8, ribbonPageGroup4 });
            extrasRibbonPage.Name = "extrasRibbonPage";
            resources.ApplyResources(extrasRibbonPage, "extrasRibbonPage");
            // 
            // ribbonPageGroup8
            // 
            ribbonPageGroup8.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup8.ItemLinks.Add(singleModeToggleSwitch);
            ribbonPageGroup8.Name = "ribbonPageGroup8";
            resources.ApplyResources(ribbonPageGroup8, "ribbonPageGroup8");
            // 
            // ribbonPageGroup4
            // 
            ribbonPageGroup4.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup4.ItemLinks.Add(optionsBarButtonItem);
            ribbonPageGroup4.Name = "ribbonPageGroup4";
            resources.ApplyResources(ribbonPageGroup4, "ribbonPageGroup4");
            // 
            // viewRibbonPage
            // 
            viewRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup5, ribbonPageGroup6, ribbonPageGroup7 });
            viewRibbonPage.Name = "viewRibbonPage";
            resources.ApplyResources(viewRibbonPage, "viewRibbonPage");
            // 
            // ribbonPageGroup5
            // 
            ribbonPageGroup5.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup5.ItemLinks.Add(showDynamicProfileCheckItem);
            ribbonPageGroup5.ItemLinks.Add(refreshProfileListButton);
            ribbonPageGroup5.Name = "ribbonPageGroup5";
            resources.ApplyResources(ribbonPageGroup5, "ribbonPageGroup5");
            // 
            // ribbonPageGroup6
            // 
            ribbonPageGroup6.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup6.ItemLinks.Add(viewLogBarButtonItem);
            ribbonPageGroup6.ItemLinks.Add(openWindowsSchedTaskBarButtonItem, true);
            ribbonPageGroup6.Name = "ribbonPageGroup6";
            resources.ApplyResources(ribbonPageGroup6, "ribbonPageGroup6");
            // 
            // ribbonPageGroup7
            // 
            ribbonPageGroup7.ItemLinks.Add(resetLayoutBarButtonItem);
            ribbonPageGroup7.Name = "ribbonPageGroup7";
            resources.ApplyResources(ribbonPageGroup7, "ribbonPageGroup7");
            // 
            // helpRibbonPage
            // 
            helpRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup9, licenseRibbonPageGroup, internetRibbonPageGroup });
            helpRibbonPage.Name = "helpRibbonPage";
            resources.ApplyResources(helpRibbonPage, "helpRibbonPage");
            // 
            // ribbonPageGroup9
            // 
            ribbonPageGroup9.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup9.ItemLinks.Add(helpBarButtonItem);
            ribbonPageGroup9.ItemLinks.Add(showLicInfoBarButtonItem);
            ribbonPageGroup9.Name = "ribbonPageGroup9";
            resources.ApplyResources(ribbonPageGroup9, "ribbonPageGroup9");
            // 
            // licenseRibbonPageGroup
            // 
            licenseRibbonPageGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            licenseRibbonPageGroup.ItemLinks.Add(licenseBarSubItem);
            licenseRibbonPageGroup.Name = "licenseRibbonPageGroup";
            resources.ApplyResources(licenseRibbonPageGroup, "licenseRibbonPageGroup");
            // 
            // internetRibbonPageGroup
            // 
            internetRibbonPageGroup.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            internetRibbonPageGroup.ItemLinks.Add(websiteBarButtonItem);
            internetRibbonPageGroup.ItemLinks.Add(helpWebPortalBarButtonItem);
            internetRibbonPageGroup.ItemLinks.Add(buyBarButtonItem);
            internetRibbonPageGroup.ItemLinks.Add(updatebarButtonItem, true);
            internetRibbonPageGroup.Name = "internetRibbonPageGroup";
            resources.ApplyResources(internetRibbonPageGroup, "internetRibbonPageGroup");
            // 
            // profileComboBox
            // 
            resources.ApplyResources(profileComboBox, "profileComboBox");
            profileComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("profileComboBox.Buttons")) });
            profileComboBox.Name = "profileComboBox";
            profileComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // languageItemComboBox
            // 
            resources.ApplyResources(languageItemComboBox, "languageItemComboBox");
            languageItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("languageItemComboBox.Buttons")) });
            languageItemComboBox.Items.AddRange(new object[] { resources.GetString("languageItemComboBox.Items"), resources.GetString("languageItemComboBox.Items1") });
            languageItemComboBox.Name = "languageItemComboBox";
            // 
            // repositoryItemHyperLinkEdit1
            // 
            resources.ApplyResources(repositoryItemHyperLinkEdit1, "repositoryItemHyperLinkEdit1");
            repositoryItemHyperLinkEdit1.Name = "repositoryItemHyperLinkEdit1";
            // 
            // repositoryItemToggleSwitch1
            // 
            resources.ApplyResources(repositoryItemToggleSwitch1, "repositoryItemToggleSwitch1");
            repositoryItemToggleSwitch1.Name = "repositoryItemToggleSwitch1";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // ribbonStatusBar1
            // 
            ribbonStatusBar1.ItemLinks.Add(statusTextBarStaticItem);
            ribbonStatusBar1.ItemLinks.Add(updateBarStaticItem);
            ribbonStatusBar1.ItemLinks.Add(singleModeStatusStaticItem);
            ribbonStatusBar1.ItemLinks.Add(checkExclusiveModeBarButtonItem);
            ribbonStatusBar1.ItemLinks.Add(versionInfoBarStaticItem, true);
            ribbonStatusBar1.ItemLinks.Add(syncProgressBar, true);
            resources.ApplyResources(ribbonStatusBar1, "ribbonStatusBar1");
            ribbonStatusBar1.Name = "ribbonStatusBar1";
            ribbonStatusBar1.Ribbon = ribbonControl1;
            helpProvider1.SetShowHelp(ribbonStatusBar1, (bool)resources.GetObject("ribbonStatusBar1.ShowHelp"));
            // 
            // ribbonPageGroup10
            // 
            ribbonPageGroup10.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup10.Name = "ribbonPageGroup10";
            resources.ApplyResources(ribbonPageGroup10, "ribbonPageGroup10");
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            resources.ApplyResources(ribbonPageGroup1, "ribbonPageGroup1");
            // 
            // selectionTreeList
            // 
            selectionTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colDisplayName1, colLastSyncDate1, colLastSyncDuration1, colLastSyncResult1 });
            this.selectionTreeList.Cursor = System.Windows.Forms.Cursors.Default;
            selectionTreeList.DataSource = profileSelectionBindingSource;
            selectionTreeList.FixedLineWidth = 1;
            selectionTreeList.HorzScrollStep = 2;
            selectionTreeList.ImageIndexFieldName = "";
            resources.ApplyResources(selectionTreeList, "selectionTreeList");
            selectionTreeList.MinWidth = 16;
            selectionTreeList.Name = "selectionTreeList";
            selectionTreeList.OptionsBehavior.Editable = false;
            selectionTreeList.OptionsCustomization.AllowBandMoving = false;
            selectionTreeList.OptionsCustomization.AllowBandResizing = false;
            selectionTreeList.OptionsCustomization.AllowColumnMoving = false;
            selectionTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            selectionTreeList.OptionsFilter.ExpandNodesOnFiltering = true;
            selectionTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            selectionTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            selectionTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            selectionTreeList.ParentFieldName = "Parent";
            selectionTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { resultImageComboBox, durationTimeEdit1 });
            selectionTreeList.StateImageList = svgImageCollectionSmall2;
            selectionTreeList.TreeLevelWidth = 12;
            selectionTreeList.GetStateImage += treeList1_GetStateImage;
            selectionTreeList.PopupMenuShowing += selectionTreeList_PopupMenuShowing;
            selectionTreeList.Load += selectionTreeList_Load;
            selectionTreeList.DoubleClick += selectionTreeList_DoubleClick;
            // 
            // colDisplayName1
            // 
            resources.ApplyResources(colDisplayName1, "colDisplayName1");
            colDisplayName1.FieldName = "DisplayName";
            colDisplayName1.Name = "colDisplayName1";
            // 
            // colLastSyncDate1
            // 
            resources.ApplyResources(colLastSyncDate1, "colLastSyncDate1");
            colLastSyncDate1.FieldName = "LastSyncDate";
            colLastSyncDate1.Format.FormatString = "g";
            colLastSyncDate1.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            colLastSyncDate1.Name = "colLastSyncDate1";
            // 
            // colLastSyncDuration1
            // 
            resources.ApplyResources(colLastSyncDuration1, "colLastSyncDuration1");
            colLastSyncDuration1.ColumnEdit = durationTimeEdit1;
            colLastSyncDuration1.FieldName = "LastSyncDuration";
            colLastSyncDuration1.Name = "colLastSyncDuration1";
            colLastSyncDuration1.OptionsFilter.FilterPopupMode = DevExpress.XtraTreeList.FilterPopupMode.List;
            // 
            // durationTimeEdit1
            // 
            resources.ApplyResources(durationTimeEdit1, "durationTimeEdit1");
            durationTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("durationTimeEdit1.Buttons")) });
            durationTimeEdit1.Name = "durationTimeEdit1";
            // 
            // colLastSyncResult1
            // 
            resources.ApplyResources(colLastSyncResult1, "colLastSyncResult1");
            colLastSyncResult1.ColumnEdit = resultImageComboBox;
            colLastSyncResult1.FieldName = "LastSyncResult";
            colLastSyncResult1.Name = "colLastSyncResult1";
            // 
            // resultImageComboBox
            // 
            resultImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resultImageComboBox.Buttons")) });
            resultImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("resultImageComboBox.Items"), resources.GetObject("resultImageComboBox.Items1"), (int)resources.GetObject("resultImageComboBox.Items2")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("resultImageComboBox.Items3"), resources.GetObject("resultImageComboBox.Items4"), (int)resources.GetObject("resultImageComboBox.Items5")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("resultImageComboBox.Items6"), resources.GetObject("resultImageComboBox.Items7"), (int)resources.GetObject("resultImageComboBox.Items8")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("resultImageComboBox.Items9"), resources.GetObject("resultImageComboBox.Items10"), (int)resources.GetObject("resultImageComboBox.Items11")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("resultImageComboBox.Items12"), resources.GetObject("resultImageComboBox.Items13"), (int)resources.GetObject("resultImageComboBox.Items14")) });
            resultImageComboBox.Name = "resultImageComboBox";
            resultImageComboBox.SmallImages = svgImageCollectionSmall2;
            // 
            // svgImageCollectionSmall2
            // 
            svgImageCollectionSmall2.Add("document-color-blue-table", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-blue-table"));
            svgImageCollectionSmall2.Add("document-color-blue-link", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-blue-link"));
            svgImageCollectionSmall2.Add("folder-tag", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.folder-tag"));
            svgImageCollectionSmall2.Add("document-color-red", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-red"));
            svgImageCollectionSmall2.Add("document-color-blue", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-blue"));
            svgImageCollectionSmall2.Add("document-color-red-table", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-red-table"));
            svgImageCollectionSmall2.Add("document-color-red-link", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-red-link"));
            svgImageCollectionSmall2.Add("folder", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.folder"));
            svgImageCollectionSmall2.Add("button-ok", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-ok"));
            svgImageCollectionSmall2.Add("warning", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.warning"));
            svgImageCollectionSmall2.Add("symbol-cancel", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.symbol-cancel"));
            svgImageCollectionSmall2.Add("button-cancel", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-cancel"));
            svgImageCollectionSmall2.Add("button-ok-warning", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-ok-warning"));
            svgImageCollectionSmall2.Add("document-color-green-folder", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-green-folder"));
            svgImageCollectionSmall2.Add("document-color-red-folder", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.document-color-red-folder"));
            svgImageCollectionSmall2.Add("button-cancel-find", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-cancel-find"));
            svgImageCollectionSmall2.Add("button-error-find", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-error-find"));
            svgImageCollectionSmall2.Add("button-ok-find", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-ok-find"));
            svgImageCollectionSmall2.Add("button-cancel-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-cancel-update"));
            svgImageCollectionSmall2.Add("button-error-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-error-update"));
            svgImageCollectionSmall2.Add("button-ok-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.button-ok-update"));
            svgImageCollectionSmall2.Add("warning-update", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.warning-update"));
            svgImageCollectionSmall2.Add("logs-filter", (DevExpress.Utils.Svg.SvgImage)resources.GetObject("svgImageCollectionSmall2.logs-filter"));
            // 
            // profileSelectionBindingSource
            // 
            profileSelectionBindingSource.DataSource = typeof(OutlookSyncDb.SynchronizeProfile.DisplayProfileSelection);
            profileSelectionBindingSource.CurrentChanged += profileSelectionBindingSource_CurrentChanged;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(resultGridControl);
            layoutControl1.Controls.Add(selectionTreeList);
            resources.ApplyResources(layoutControl1, "layoutControl1");
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(423, 328, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            // 
            // resultGridControl
            // 
            resultGridControl.DataSource = typeof(DisplayWorkResultProperties);
            resources.ApplyResources(resultGridControl, "resultGridControl");
            resultGridControl.MainView = resultGridView;
            resultGridControl.MenuManager = ribbonControl1;
            resultGridControl.Name = "resultGridControl";
            resultGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemMemoEdit1, showDetailsButtonEdit, workResultImageComboBox });
            resultGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { resultGridView });
            // 
            // resultGridView
            // 
            resultGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colProfilename, colAnalyseResultDescription, colWorkResultDescription, showDetailsButtonGridColumn });
            resultGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            resultGridView.GridControl = resultGridControl;
            resultGridView.LevelIndent = 0;
            resultGridView.Name = "resultGridView";
            resultGridView.OptionsCustomization.AllowQuickHideColumns = false;
            resultGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            resultGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            resultGridView.OptionsView.EnableAppearanceEvenRow = true;
            resultGridView.OptionsView.RowAutoHeight = true;
            resultGridView.OptionsView.ShowGroupPanel = false;
            resultGridView.OptionsView.ShowIndicator = false;
            resultGridView.PreviewIndent = 0;
            // 
            // colProfilename
            // 
            resources.ApplyResources(colProfilename, "colProfilename");
            colProfilename.FieldName = "Profilename";
            colProfilename.Name = "colProfilename";
            // 
            // colAnalyseResultDescription
            // 
            resources.ApplyResources(colAnalyseResultDescription, "colAnalyseResultDescription");
            colAnalyseResultDescription.ColumnEdit = repositoryItemMemoEdit1;
            colAnalyseResultDescription.FieldName = "AnalyseResultDescription";
            colAnalyseResultDescription.Name = "colAnalyseResultDescription";
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colWorkResultDescription
            // 
            resources.ApplyResources(colWorkResultDescription, "colWorkResultDescription");
            colWorkResultDescription.ColumnEdit = workResultImageComboBox;
            colWorkResultDescription.FieldName = "WorkResultDescription";
            colWorkResultDescription.Name = "colWorkResultDescription";
            // 
            // workResultImageComboBox
            // 
            resources.ApplyResources(workResultImageComboBox, "workResultImageComboBox");
            workResultImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("workResultImageComboBox.Buttons")) });
            workResultImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items"), resources.GetObject("workResultImageComboBox.Items1"), (int)resources.GetObject("workResultImageComboBox.Items2")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items3"), resources.GetObject("workResultImageComboBox.Items4"), (int)resources.GetObject("workResultImageComboBox.Items5")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items6"), resources.GetObject("workResultImageComboBox.Items7"), (int)resources.GetObject("workResultImageComboBox.Items8")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items9"), resources.GetObject("workResultImageComboBox.Items10"), (int)resources.GetObject("workResultImageComboBox.Items11")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items12"), resources.GetObject("workResultImageComboBox.Items13"), (int)resources.GetObject("workResultImageComboBox.Items14")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items15"), resources.GetObject("workResultImageComboBox.Items16"), (int)resources.GetObject("workResultImageComboBox.Items17")), new DevExpress.XtraEditors.Controls.ImageComboBoxItem(resources.GetString("workResultImageComboBox.Items18"), resources.GetObject("workResultImageComboBox.Items19"), (int)resources.GetObject("workResultImageComboBox.Items20")) });
            workResultImageComboBox.Name = "workResultImageComboBox";
            workResultImageComboBox.SmallImages = svgImageCollectionSmall2;
            // 
            // showDetailsButtonGridColumn
            // 
            resources.ApplyResources(showDetailsButtonGridColumn, "showDetailsButtonGridColumn");
            showDetailsButtonGridColumn.ColumnEdit = showDetailsButtonEdit;
            showDetailsButtonGridColumn.Name = "showDetailsButtonGridColumn";
            showDetailsButtonGridColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            showDetailsButtonGridColumn.OptionsColumn.AllowIncrementalSearch = false;
            showDetailsButtonGridColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            showDetailsButtonGridColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            showDetailsButtonGridColumn.OptionsColumn.ShowCaption = false;
            showDetailsButtonGridColumn.OptionsFilter.AllowAutoFilter = false;
            showDetailsButtonGridColumn.OptionsFilter.AllowFilter = false;
            showDetailsButtonGridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            // 
            // editorButtonImageOptions1
            // 
            resources.ApplyResources(editorButtonImageOptions1, "editorButtonImageOptions1");
            // 
            // editorButtonImageOptions2
            // 
            resources.ApplyResources(editorButtonImageOptions2, "editorButtonImageOptions2");
            // 
            // showDetailsButtonEdit
            // 
            showDetailsButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("showDetailsButtonEdit.Buttons"), resources.GetString("showDetailsButtonEdit.Buttons1"), (int)resources.GetObject("showDetailsButtonEdit.Buttons2"), (bool)resources.GetObject("showDetailsButtonEdit.Buttons3"), (bool)resources.GetObject("showDetailsButtonEdit.Buttons4"), (bool)resources.GetObject("showDetailsButtonEdit.Buttons5"), editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, resources.GetString("showDetailsButtonEdit.Buttons6"), resources.GetObject("showDetailsButtonEdit.Buttons7"), (DevExpress.Utils.SuperToolTip)resources.GetObject("showDetailsButtonEdit.Buttons8"), (DevExpress.Utils.ToolTipAnchor)resources.GetObject("showDetailsButtonEdit.Buttons9")), new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("showDetailsButtonEdit.Buttons10"), resources.GetString("showDetailsButtonEdit.Buttons11"), (int)resources.GetObject("showDetailsButtonEdit.Buttons12"), (bool)resources.GetObject("showDetailsButtonEdit.Buttons13"), (bool)resources.GetObject("showDetailsButtonEdit.Buttons14"), (bool)resources.GetObject("showDetailsButtonEdit.Buttons15"), editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, resources.GetString("showDetailsButtonEdit.Buttons16"), resources.GetObject("showDetailsButtonEdit.Buttons17"), (DevExpress.Utils.SuperToolTip)resources.GetObject("showDetailsButtonEdit.Buttons18"), (DevExpress.Utils.ToolTipAnchor)resources.GetObject("showDetailsButtonEdit.Buttons19")) });
            showDetailsButtonEdit.Name = "showDetailsButtonEdit";
            showDetailsButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            showDetailsButtonEdit.ButtonClick += showDetailsButtonEdit_ButtonClick;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { splitterItem2, layoutControlItem1, layoutControlItem2 });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(1065, 414);
            layoutControlGroup1.TextVisible = false;
            // 
            // splitterItem2
            // 
            splitterItem2.AllowHotTrack = true;
            splitterItem2.Location = new System.Drawing.Point(420, 0);
            splitterItem2.Name = "splitterItem2";
            splitterItem2.Size = new System.Drawing.Size(12, 394);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = selectionTreeList;
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(420, 394);
            resources.ApplyResources(layoutControlItem1, "layoutControlItem1");
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Right;
            layoutControlItem1.TextSize = new System.Drawing.Size(41, 13);
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = resultGridControl;
            layoutControlItem2.Location = new System.Drawing.Point(432, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(613, 394);
            resources.ApplyResources(layoutControlItem2, "layoutControlItem2");
            layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Right;
            layoutControlItem2.TextSize = new System.Drawing.Size(41, 13);
            // 
            // moveSyncStateBackgroundWorker
            // 
            moveSyncStateBackgroundWorker.DoWork += moveSyncStateBackgroundWorker_DoWork;
            moveSyncStateBackgroundWorker.RunWorkerCompleted += moveSyncStateBackgroundWorker_RunWorkerCompleted;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Controls.Add(ribbonStatusBar1);
            Controls.Add(ribbonControl1);
            helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            helpProvider1.SetHelpNavigator(this, (System.Windows.Forms.HelpNavigator)resources.GetObject("$this.HelpNavigator"));
            IconOptions.Icon =  (System.Drawing.Icon) resources.GetObject("MainForm.IconOptions.Icon");
            Name = "MainForm";
            Ribbon = ribbonControl1;
            helpProvider1.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            StatusBar = ribbonStatusBar1;
            FormClosing += MainForm_FormClosing;
            Load += MainForm_Load;
            ((System.ComponentModel.ISupportInitialize)(profileTypeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lastSyncResultComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(applicationMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollectionSmall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(statusBarProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollectionLarge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(profileComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(languageItemComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemHyperLinkEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemToggleSwitch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(selectionTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(durationTimeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(resultImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(svgImageCollectionSmall2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(profileSelectionBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(resultGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(resultGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(workResultImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(showDetailsButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

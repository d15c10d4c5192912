/*
 * Holds the private state of a wizard form derived from DevExpress XtraForm: seven bool flags, a
 * DynDataDbContext reference, and hundreds of references to wizard pages, property-grid rows,
 * grids, layout items, bar items and editor repository items. No constructor or method appears in
 * this class body, so nothing here assigns these references. Each reference field therefore starts
 * as null, and each bool except the two explicitly initialized ones starts at its default of
 * false. Any code that reads them depends on something having assigned them first.
 */
using DevExpress.XtraEditors;

namespace OutlookSyncDb.SynchronizeProfile.Forms
{
    public partial class ProfileWizard : XtraForm
    {
        /// <summary>
        /// The five flags share one declaration and have no access modifier, so they are private.
        /// Bool instance fields with no initializer start as false on every new form, so a read
        /// before any assignment sees the cleared state.
        /// </summary>
        bool isNewProfile, profileHasWarnings, lockControls, outlookProfileListIsFilled, initInProgress;
        /// <summary>
        /// Private and uninitialized, so this reference is null when the form is created; any
        /// member that dereferences it has to run after something assigns a context to it.
        /// </summary>
        DynDataDbContext dynamicProfileDataContext;
        /// <summary>
        /// The explicit false is the same value a bool field gets by default, so this flag starts
        /// cleared just like the five flags above. Field initializers such as this one run before
        /// the constructor body.
        /// </summary>
        bool skipDynamicProfileWizardPage = false;
        /// <summary>
        /// Separate from the flag above. Setting one of the two skip flags leaves the other
        /// unchanged, because each is its own field with its own false start value.
        /// </summary>
        bool skipDetailWizardPages = false;

        /// <summary>
        /// Typed as the System.ComponentModel IContainer interface rather than a concrete class, so
        /// any container implementation can be stored here; until one is assigned the field is
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A DevExpress WizardControl shows its pages one at a time in collection order and raises
        /// navigation events on Next and Back, so page order comes from that collection, not from
        /// the order of these field declarations.
        /// </summary>
        private DevExpress.XtraWizard.WizardControl syncProfileWizardControl;

        /// <summary>
        /// WelcomeWizardPage is the library's opening-page type and draws its own intro layout,
        /// unlike the plain interior WizardPage fields declared further down.
        /// </summary>
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;

        /// <summary>
        /// CompletionWizardPage is the library's closing-page type. The trailing 1 is part of the
        /// name; no other completion-page field is declared in this class.
        /// </summary>
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;

        /// <summary>
        /// A plain WizardPage is an interior step with header text and a client area that hosts
        /// child controls, and it sits between the welcome and completion pages within a
        /// WizardControl.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage outlookConnectionWizardPage;

        /// <summary>
        /// Another interior WizardPage. Like every page field here, it starts as null, so touching
        /// its properties before it is assigned throws a NullReferenceException.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage dbConnectionWizardPage;

        private DevExpress.XtraWizard.WizardPage stdFieldRelWizardPage;

        private DevExpress.XtraWizard.WizardPage userFieldsRelationWizardPage;

        private DevExpress.XtraWizard.WizardPage primaryKeyWizardPage;

        /// <summary>
        /// A WinForms BindingSource sits between a data source and bound controls. It tracks a
        /// current position and forwards list-change notifications, and it holds no data until its
        /// DataSource is set.
        /// </summary>
        private System.Windows.Forms.BindingSource tablesBindingSource;

        /// <summary>
        /// A repository item is a set of editor settings, not a control. A grid column or
        /// vertical-grid row that references it builds an in-place drop-down grid editor from these
        /// settings when a cell is edited.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit dbFieldGridLookUpEdit1;

        /// <summary>
        /// A separate BindingSource with its own current position; moving the position in one
        /// binding source does not move it in another unless one is set as the other's DataSource.
        /// </summary>
        private System.Windows.Forms.BindingSource pkPropertiesBindingSource;

        /// <summary>
        /// Declared as a plain WizardPage like the other interior steps; the type alone gives it no
        /// special validation or navigation rule.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage commonSettingsWizardPage;

        /// <summary>
        /// A BindingSource whose DataSource can be a list or another BindingSource with a
        /// DataMember, which is how master and detail lists are usually chained in WinForms.
        /// </summary>
        private System.Windows.Forms.BindingSource tableFieldsBindingSource;

        private DevExpress.XtraEditors.LabelControl labelControl10;

        /// <summary>
        /// MemoEdit is the multiline text editor. Its text can span lines, so code that splits its
        /// content has to handle both line-break forms a user may paste.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit warningsMemoEdit;

        /// <summary>
        /// A PropertyDescriptionControl shows the description of whichever row is focused in the
        /// property grid it is linked to. Until that link is made, it has nothing to show.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl outlookPropertyDescriptionControl;

        /// <summary>
        /// A PropertyGridControl lists the properties of its SelectedObject as rows. With no object
        /// selected its editor rows have no value to show, and edits are written back to that
        /// object's properties.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl outlookPropertyGridControl;

        /// <summary>
        /// A CategoryRow only groups its child rows under a collapsible header. It stores no value
        /// of its own, so reading a value from it yields nothing useful.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow logonCategoryRow;

        /// <summary>
        /// An EditorRow shows and edits one value; which property is read and written depends on
        /// the field name set in the row's properties.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.EditorRow logonEditorRow;

        /// <summary>
        /// A separate category header for the rows grouped beneath it. Collapsing a category hides
        /// its children but does not remove or reset their values.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow exchangeCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow mailboxEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow exchangeServerEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow outlookCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow outlookProfileNameEditorRow;

        /// <summary>
        /// A second PropertyGridControl, separate from the one above. Each property grid has its
        /// own SelectedObject, so the two can show different objects or the same one.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl rdoFolderPropertyGridControl;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow rdoFolderPathCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow folderPathEditorRow;

        /// <summary>
        /// Another PropertyGridControl. Rows placed in one property grid are not visible in
        /// another, even when both grids show the same selected object.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl dbConnectionPropertyGridControl;

        /// <summary>
        /// SimpleButton reports presses through its Click event; the field is null until assigned,
        /// so a handler can only be attached after that.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton pickDbConnectionButton;

        /// <summary>
        /// A MemoEdit used for display or free text. Setting ReadOnly on its Properties stops
        /// editing without greying the text out, whereas Enabled false does both.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit stdFieldDescriptionMemoEdit;

        /// <summary>
        /// A GridControl draws data through one or more views. Its MainView decides how rows are
        /// laid out, and its DataSource supplies the records those views show.
        /// </summary>
        private DevExpress.XtraGrid.GridControl stdFieldRelGridControl;

        /// <summary>
        /// Another repository grid lookup, kept apart from the one above, so changing the popup
        /// columns or data source of one leaves the other as it was.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit dbstdFieldGridLookUpEdit;

        /// <summary>
        /// A GridView can also act as the popup view of a grid lookup editor, where it lists the
        /// candidate rows the user chooses from.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView dbFieldsGridLookUpEdit1View;

        private DevExpress.XtraEditors.LabelControl labelControl6;

        private DevExpress.XtraEditors.SimpleButton loadItemUserFieldsButton;

        private DevExpress.XtraEditors.LabelControl labelControl8;

        /// <summary>
        /// A separate GridControl with its own data source and views; filters and sorting applied
        /// to one grid have no effect on another.
        /// </summary>
        private DevExpress.XtraGrid.GridControl userFieldRelGridControl;

        /// <summary>
        /// A GridView shows records as rows and fields as columns. FocusedRowHandle identifies the
        /// current row, and negative handles stand for group or special rows rather than data
        /// records.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView userFieldRelGridView;

        /// <summary>
        /// A GridColumn binds to one data field through its FieldName. Its VisibleIndex, not its
        /// place in the declarations, decides where it appears, and a negative VisibleIndex hides
        /// it.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colOutlookField1;

        private DevExpress.XtraGrid.Columns.GridColumn colDbField1;

        /// <summary>
        /// This repository item is distinct from the similarly named dbFieldGridLookUpEdit1 and
        /// dbstdFieldGridLookUpEdit, so each column or row that uses one of them gets that item's
        /// own settings.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit dbFieldsGridLookUpEdit;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        private DevExpress.XtraEditors.SimpleButton calcPrimaryKeySettings;

        /// <summary>
        /// A CheckEdit holds a Checked state. Unless AllowGrayed is enabled in its Properties, it
        /// switches between two states and never takes the third, indeterminate state.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit pkIsAutoValueCheckEdit;

        /// <summary>
        /// Unlike the repository items, GridLookUpEdit is a standalone editor control. Its
        /// EditValue holds the ValueMember value of the chosen popup row, not the row object
        /// itself.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit tempKeyGridLookUpEdit;

        /// <summary>
        /// The popup view for a standalone grid lookup. Its columns decide what the user sees in
        /// the drop-down, while the lookup's DisplayMember decides the text shown once a row is
        /// chosen.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView tempFieldGridView;

        /// <summary>
        /// A second standalone grid lookup with its own EditValue. Choosing a row in one lookup
        /// does not change the other unless code copies the value across.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit primaryKeyGridLookUpEdit;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;

        /// <summary>
        /// A single-line TextEdit. Its EditValue can be null while Text is an empty string, so code
        /// comparing values needs to treat both cases.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit profileNameTextEdit;

        /// <summary>
        /// Category rows like this one may be nested under other categories; the nesting comes from
        /// each row's ChildRows collection, not from the field order here.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow connectionCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbProviderEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow connectionStringEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbConnectionPropertiesCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow initScriptEditorRow;

        private DevExpress.XtraEditors.SimpleButton openStdFieldRelButton;

        private DevExpress.XtraEditors.SimpleButton saveStdFieldRelButton;

        private DevExpress.XtraEditors.SimpleButton openUserFieldRelButton1;

        private DevExpress.XtraEditors.SimpleButton saveUserFieldRelButton;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow useUserdefinedQuoteFixEditorRow;

        /// <summary>
        /// Another description pane. Each PropertyDescriptionControl follows only the property grid
        /// it is linked to, so the description panes on different pages work independently.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl databasePropertyDescriptionControl;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow rdoFilterCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow rdoFilterTextEditorRow;

        /// <summary>
        /// Another PropertyGridControl, apart from the connection and folder grids above, with its
        /// own SelectedObject and row tree.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl tablePropertyGridControl;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow tableCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow tableNameEditorRow;

        /// <summary>
        /// This repository grid lookup gets its popup rows from its own DataSource; without one,
        /// the drop-down opens empty.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit tableNameGridLookUpEdit;

        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow tableFilterEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow quotePrefixEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow quoteSuffixEditorRow;

        /// <summary>
        /// Grouping rows only: a CategoryRow has no editor, so setting an edit value on it does
        /// nothing.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow generalCategoryRow;

        /// <summary>
        /// Repository check-box settings can be shared: one item can back many rows or columns at
        /// once, so changing its properties affects every cell that uses it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit useUserdefinedQuotesCheckEdit;

        /// <summary>
        /// A button edit pairs a text box with one or more buttons. Clicks arrive through
        /// ButtonClick, and the pressed button in the event arguments lets one handler tell the
        /// buttons apart.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit transformerStdRelButtonEdit;

        /// <summary>
        /// This column is declared separately from colTransformer, so each refers to its own
        /// GridColumn and can sit in a different view.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colTransformer1;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit transformerUserRelButtonEdit;

        /// <summary>
        /// A standalone CheckEdit. Its CheckedChanged event fires whenever Checked changes,
        /// including changes made in code, so handlers run during programmatic setup too.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit setDummyAutoValueCheckEdit;

        private DevExpress.XtraEditors.SimpleButton autoStdRelButton;

        private DevExpress.XtraEditors.SimpleButton autoUserRelButton;

        /// <summary>
        /// The WinForms HelpProvider attaches help text or help-file topics to controls through
        /// extender methods such as SetHelpString and SetHelpKeyword, and shows them when the user
        /// presses F1 over a control.
        /// </summary>
        private System.Windows.Forms.HelpProvider helpProvider1;

        /// <summary>
        /// A MultiEditorRow places several cells side by side in one vertical-grid row. Each cell
        /// is described by a separate MultiEditorRowProperties object, such as the ones declared
        /// later.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow multiEditorRow1;

        /// <summary>
        /// An EditorRow whose value type comes from its bound property; an enum property gets a
        /// combo editor by default unless a repository item is assigned to the row.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.EditorRow folderMethodEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow defaultFolderEditorRow;

        /// <summary>
        /// Another repository check box kept separate from the other check-box settings, so it can
        /// carry its own value-checked and value-unchecked mapping.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit useUserdefinedSqlCommandCheckEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow useUserdefinedSqlCommandeditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow httpProxyServerEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow principalNameEditorRow;

        private DevExpress.XtraEditors.SimpleButton resetStateButton;

        private DevExpress.XtraGrid.Columns.GridColumn colDataType;

        private DevExpress.XtraGrid.Columns.GridColumn colDataType1;

        private DevExpress.XtraGrid.Columns.GridColumn colName;

        private DevExpress.XtraGrid.Columns.GridColumn colDataType2;

        private DevExpress.XtraGrid.Columns.GridColumn colName1;

        private DevExpress.XtraGrid.Columns.GridColumn colDataType3;

        /// <summary>
        /// A GridView declared apart from the GridControl fields; a view is tied to a grid through
        /// that grid's MainView or LevelTree, not through where the field is declared.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView stdFieldRelGridView;

        private DevExpress.XtraGrid.Columns.GridColumn colOutlookField;

        private DevExpress.XtraGrid.Columns.GridColumn colDbField;

        private DevExpress.XtraGrid.Columns.GridColumn colTransformer;

        private DevExpress.XtraGrid.Columns.GridColumn colCategory;

        /// <summary>
        /// A BindingSource also works as an editable list: AddNew, RemoveCurrent and EndEdit act on
        /// the underlying list when that list allows it.
        /// </summary>
        private System.Windows.Forms.BindingSource profileBindingSource;

        /// <summary>
        /// A BindingSource's Current property returns the item at its position, which is null when
        /// the list is empty, so readers of the current row must handle that case.
        /// </summary>
        private System.Windows.Forms.BindingSource stdFieldRelationBindingSource;

        private DevExpress.XtraGrid.Columns.GridColumn colMarkingIndex;

        /// <summary>
        /// Another button edit. Its buttons are defined in the Buttons collection, and by default a
        /// button edit starts with one ellipsis button.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rdoFilterButtonEdit;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit tableFilterButtonEdit;

        /// <summary>
        /// A repository combo box keeps its choices in Items. By default the user may also type
        /// text that is not in the list, unless TextEditStyle is set to DisableTextEditor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox outlookProfilesComboBox;

        /// <summary>
        /// A button edit whose button click is typically used to open a chooser. The chosen value
        /// has to be written to EditValue for the bound row to receive it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit browseFolderButtonEdit;

        /// <summary>
        /// Multiline repository settings. In a vertical grid, long text is cut off in the cell
        /// unless the row height or word wrapping allows more lines.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit scriptMemoEdit;

        /// <summary>
        /// Describes one cell of a MultiEditorRow: its caption, field name and editor. It is a
        /// separate object from the row that owns it.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties1;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties2;

        private DevExpress.XtraEditors.SimpleButton deleteUserDefinedLinkButton;

        private DevExpress.XtraEditors.SimpleButton addUserDefinedFolderFieldsButton;

        private DevExpress.XtraEditors.SimpleButton addUserDefinedLinkButton;

        /// <summary>
        /// Another category header. Rows under it share its expanded or collapsed state, which the
        /// user can toggle at run time.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow ewsCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsServiceUrlEditorRow;

        /// <summary>
        /// Typed as ComboBoxEdit, so it offers a drop-down of Items and also accepts typed text;
        /// its EditValue holds whatever text or item was chosen.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit groupNameTextEdit;

        /// <summary>
        /// A TextEdit hides what is typed only when its Properties set PasswordChar or
        /// UseSystemPasswordChar; declaring the field gives no masking by itself.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;

        private DevExpress.XtraEditors.CheckEdit showPwCheckEdit;

        /// <summary>
        /// Another PropertyGridControl, separate from the one used for other folder settings, with
        /// its own SelectedObject and rows.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl ewsFolderPropertyGridControl;

        /// <summary>
        /// A repository button edit. Until the user commits the edit with a ButtonClick handler or
        /// Enter, the cell's value is not posted to the bound property.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit displayNameButtonEdit;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow1;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow displayNameEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow wellKnowFolderNameEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow folderMethodEwsEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsUseServiceUrlRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsAutodiscoverEmailAddressEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsPasswordEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsDomainEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsCredentialsTypeEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsUseImpersonationEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsImpersonationIdEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsImpersonationConnectingIdTypeEditorRow;

        /// <summary>
        /// Repository text settings. Masking in vertical-grid cells comes from this item's
        /// PasswordChar or UseSystemPasswordChar, not from the EditorRow that uses it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ewsPasswordTextEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsUsernameEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsServerVersionEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsCertificateCheckMethodeditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow categoryFilterEditorRow;

        private DevExpress.XtraEditors.SimpleButton unlockEditingButton;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsUseDelegateAccessEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsDelegatorsEmailAddressEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsIgnoreRedirectionEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow subFolderNameEditorRow;

        /// <summary>
        /// A LayoutControl sizes and places its hosted controls through a tree of layout items, so
        /// bounds set directly on a hosted control are overridden by the layout.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;

        /// <summary>
        /// A LayoutControlGroup is a container of layout items. A LayoutControl's Root is such a
        /// group, and nested groups can draw borders and captions.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

        /// <summary>
        /// A LayoutControlItem wraps exactly one control and supplies its caption text, text
        /// position and size constraints within the enclosing group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;

        private DevExpress.XtraLayout.LayoutControlItem ewsFolderPropertyGridLayoutControlItem;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;

        /// <summary>
        /// A further LayoutControl with its own item tree. Layout items belong to one LayoutControl
        /// and cannot be shared between two of them.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl2;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;

        private DevExpress.XtraLayout.LayoutControl layoutControl3;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;

        private DevExpress.XtraLayout.LayoutControl layoutControl4;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;

        /// <summary>
        /// Another LayoutControlItem. Hiding the item through its Visibility hides the wrapped
        /// control too and lets neighbouring items take up its space.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;

        private DevExpress.XtraLayout.LayoutControl layoutControl6;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem26;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem28;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem31;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem29;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem27;

        private DevExpress.XtraLayout.LayoutControl layoutControl7;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem36;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem32;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem41;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem40;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem39;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem38;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem33;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem35;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem34;

        /// <summary>
        /// An EmptySpaceItem fills room in the layout without hosting a control, pushing
        /// neighbouring items apart or toward one side.
        /// </summary>
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;

        private DevExpress.XtraLayout.LayoutControl layoutControl5;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;

        private DevExpress.XtraLayout.LayoutControl layoutControl9;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup10;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem45;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem47;

        /// <summary>
        /// A SimpleSeparator draws a thin dividing line between layout items and hosts no control.
        /// </summary>
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator3;

        /// <summary>
        /// LabelControl shows text. Its AutoSizeMode decides whether long text wraps or widens the
        /// label, which matters when it sits inside a layout item.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl outlookConnectionLabelControl;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;

        private DevExpress.XtraEditors.LabelControl labelControl4;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;

        private DevExpress.XtraEditors.LabelControl labelControl1;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

        private DevExpress.XtraEditors.LabelControl labelControl2;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow subFolderNameEwsRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow ewsFilterCategoryRow;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;

        /// <summary>
        /// An interior WizardPage. Whether the wizard passes over this page at run time is decided
        /// by navigation handling, since the page type itself has no skip flag.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage dynamicProfileWizardPage;

        private DevExpress.XtraLayout.LayoutControl layoutControl10;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup14;

        /// <summary>
        /// A PropertyGridControl; rows added to it are shown in the order of its Rows collection,
        /// with categories containing their ChildRows.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl dynamicProfilePropertyGridControl;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileTypeRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileKeyFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dyncamicProfileSelectCommandRow;

        private DevExpress.XtraEditors.LabelControl labelControl5;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileDatabaseConnectionDisplaytextRow;

        /// <summary>
        /// A TabbedControlGroup shows its child LayoutControlGroups as tabs, one visible at a time,
        /// and SelectedTabPage names the one currently shown.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup3;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup15;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;

        private DevExpress.XtraLayout.LayoutControlGroup dynamicProfileLayoutControlGroup;

        /// <summary>
        /// A GridControl with its own views. Its DataSource can be a BindingSource, in which case
        /// edits in the grid go through that binding source's list.
        /// </summary>
        private DevExpress.XtraGrid.GridControl controlTableGridControl;

        private DevExpress.XtraGrid.Views.Grid.GridView controlTableGridView;

        /// <summary>
        /// A BindingSource kept apart from the profile binding sources, so its position and list
        /// changes are tracked on their own.
        /// </summary>
        private System.Windows.Forms.BindingSource controlItemBindingSource;

        /// <summary>
        /// The ten colPropertyN fields and colKeyProperty are separate GridColumns. The numeric
        /// suffixes set no order in the view; VisibleIndex does.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colProperty1;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty10;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty2;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty3;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty4;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty5;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty6;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty7;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty8;

        private DevExpress.XtraGrid.Columns.GridColumn colProperty9;

        private DevExpress.XtraGrid.Columns.GridColumn colKeyProperty;

        /// <summary>
        /// A SimpleButton. Setting Enabled to false stops Click from firing, which lets a button be
        /// made unavailable without removing its handler.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton saveControlTableButton;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileKeyValueRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileChildCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileParentUidRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileControlTableTypeRow;

        private DevExpress.XtraEditors.SimpleButton showDynamicFieldsButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem43;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileCommonCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileParentCategoryRow;

        /// <summary>
        /// A DropDownButton can show an attached popup, such as a PopupMenu, through its
        /// DropDownControl property; clicking its arrow part opens that popup.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton dynProfileDbDropDownButton;

        /// <summary>
        /// A BarManager owns bar items and popup menus and places bars into BarDockControl areas on
        /// the form. The four dock-control fields below are named for the four edges.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;

        /// <summary>
        /// One of the four dock areas. A dock control holds no items itself; it only gives a
        /// BarManager a place on the form where bars can dock.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;

        private DevExpress.XtraBars.BarDockControl barDockControlBottom;

        private DevExpress.XtraBars.BarDockControl barDockControlLeft;

        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        /// <summary>
        /// BarButtonItem reports clicks through ItemClick. The same item can appear in several bars
        /// or menus as separate links, and each link raises that same event.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem dynProfileMgtDbBarButtonItem;

        private DevExpress.XtraBars.BarButtonItem dynProfileDbBarButtonItem;

        /// <summary>
        /// A PopupMenu lists item links and needs a BarManager before it can display them.
        /// ShowPopup opens it at a given screen point.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu dynProfileDbPopupMenu;

        private DevExpress.XtraLayout.LayoutControlItem dynProfileDbDropDownLayoutControlItem;

        /// <summary>
        /// A repository combo box whose Items can be refilled at run time. Clearing and reloading
        /// Items does not change a value already stored in a row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox dynProfileKeyFieldsComboBox;

        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl dynProfilePropertyDescriptionControl1;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem25;

        private DevExpress.XtraBars.BarButtonItem dynProfileDeleteBindingBarButtonItem;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit dynProfileIsDeactivatedCheckEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow isDeactivatedRow;

        /// <summary>
        /// Another PropertyGridControl. PostEditor can be used to commit a half-finished cell edit
        /// before the selected object's values are read.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl outlookSyncPropertiesPropertyGridControl;

        /// <summary>
        /// A tabbed group whose tabs can be shown or hidden one by one. Hiding the selected tab
        /// makes the group select another visible tab.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup outlookConnectionTabbedControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup outlookOptionsLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem48;

        private DevExpress.XtraLayout.LayoutControlGroup rdoFolderLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem rdoFolderPropertyGridLayoutControlItem;

        private DevExpress.XtraLayout.LayoutControlGroup ewsFolderTabLayoutControlGroup;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow outlookConnectionCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow outlookDeleteFlagRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow userPropertyAddMethodRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow useICSRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit useICSCheckEdit;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit editUserdefinedSelectCommandButtonEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow userdefinedSelectCommandRow;

        private DevExpress.XtraEditors.SimpleButton checkOutlookConnectionButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem51;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit defaultBoolCheckEdit;

        /// <summary>
        /// An interior WizardPage. Like the other interior pages, its place in the step sequence
        /// comes from the wizard's Pages collection.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage attachmentWizardPage;

        private DevExpress.XtraLayout.LayoutControl layoutControl11;

        /// <summary>
        /// A description pane for a property grid. The text it shows comes from the focused row's
        /// description, or from a Description attribute when the grid reflects an object's
        /// properties.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl1;

        /// <summary>
        /// A PropertyGridControl with its own SelectedObject. Changing the selected object rebuilds
        /// the values shown in every row of this grid.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl attachmentSettingsPropertyGridControl;

        private DevExpress.XtraEditors.LabelControl labelControl9;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup11;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem46;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem53;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow commonAttachmentCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentsSyncTypeRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow attachmentFieldsCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dataFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow numberFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contentIdFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contentLocationFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow lastModifiedTimeFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow sizeFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow nameFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow itemPrimaryKeyRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow attachmentAdditionalFieldsCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow attachmentFolderCategory;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem52;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow pathMethodRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow rootAttachmentPathRow;

        /// <summary>
        /// A repository grid lookup. It keeps a separate GridView for its popup, which is where the
        /// list of candidate rows is configured.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit attachmentTableGridLookUpEdit;

        /// <summary>
        /// A GridView that serves as the popup of a repository grid lookup. Its columns are set up
        /// independently from the grids shown on the pages.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemGridLookUpEdit1View;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentTableRow;

        /// <summary>
        /// A repository combo box. Because its Items are plain objects, what is shown comes from
        /// each item's ToString, and what is stored is the item itself.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox attachmentTableFieldsComboBox;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow isInlineFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contentTypeFieldRow;

        private DevExpress.XtraGrid.Columns.GridColumn colType1;

        private DevExpress.XtraGrid.Columns.GridColumn colName5;

        private DevExpress.XtraGrid.Columns.GridColumn colSchema1;

        private DevExpress.XtraGrid.Columns.GridColumn colType;

        private DevExpress.XtraGrid.Columns.GridColumn colName4;

        private DevExpress.XtraGrid.Columns.GridColumn colSchema;

        /// <summary>
        /// A button edit. If TextEditStyle is left editable, the user can type a value directly as
        /// well as pick one with the button.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rootAttachmentPathButtonEdit;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit attachmentsPathPlaceholderButtonEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentsPathPlaceholderRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentsFolderPathRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit selectCmdCheckButtonEdit;

        private DevExpress.XtraGrid.Columns.GridColumn colPassword1;

        /// <summary>
        /// Repository text settings kept apart from the other password editors, so masking set here
        /// affects only the cells that reference this item.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pwTextEdit;

        private DevExpress.XtraGrid.Columns.GridColumn colPassword2;

        /// <summary>
        /// A checked combo box lets the user tick several items. Its edit value is the checked
        /// values joined by SeparatorChar, which is a comma by default, so two ticked items A and B
        /// give A, B.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit journalTypeComboBoxEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow journalTypeFilterEditorRow;

        /// <summary>
        /// A spin edit holds a number stepped by arrows. MinValue and MaxValue bound it only when
        /// they differ; with both at 0, the default, the value is not limited.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit ewsTimeoutSpinEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsTimeoutEditiorRow;

        private DevExpress.XtraBars.BarButtonItem dynProfileMultiDbBarButtonItem;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow multiDataSourceItemKeyRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow errorSqlScriptRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow rdoCredentialListRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileContactLinkCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileContactLinkKeyFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileContactLinkValueRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow exchangeMailboxSharedRow;

        /// <summary>
        /// Edits a DateTime. Its EditValue can be null when the user clears the field, so code
        /// reading it must allow for an empty value.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit filterDateEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsKeepAliveRow;

        private DevExpress.XtraEditors.TextEdit textEdit2;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow toDeleteConvertedMessageClassesRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow timestampFieldRow;

        private DevExpress.XtraGrid.Columns.GridColumn colToDbBehaviour;

        private DevExpress.XtraGrid.Columns.GridColumn colToOutlookBehaviour;

        /// <summary>
        /// An image combo box lists items that each pair a description, a value and an image index.
        /// The stored EditValue is the item's Value, not its caption.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox toDbBehaviourItemImageComboBox;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox toOutlookBehaviourItemImageComboBox;

        private DevExpress.XtraGrid.Columns.GridColumn colToOutlookBehaviour1;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox toOutlookBehaviourItemImageComboBox1;

        private DevExpress.XtraGrid.Columns.GridColumn colToDbBehaviour1;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox toDbBehaviourItemImageComboBox1;

        /// <summary>
        /// A plain repository combo box. Its selection is the item object itself, unlike the lookup
        /// editor declared on the next line.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ewsTimeZoneComboBox;

        /// <summary>
        /// A lookup edit picks a row from a DataSource, stores that row's ValueMember value and
        /// shows its DisplayMember text, so what is stored and what is shown can differ.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ewsTimeZoneLookUpEdit;

        /// <summary>
        /// A MultiEditorRow, so its two or more cells each have their own field name and editor;
        /// reading the row as a whole does not give one combined value.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow ewsTimeZoneMultiRow;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties3;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties4;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentSyncBehaviourRow;

        /// <summary>
        /// Repository text settings. A mask or validation set on this item applies wherever the
        /// item is assigned, not to one row alone.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ageFilterTextEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow transferFilesToWebStoreRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachFileUrlRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow deleteFileUrlRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow idParameterRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow fileNameParameterRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit transferToWebStoreCheckEdit;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow attachmentsWebStorageCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow UrlFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow LinkNameFieldRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentWebStorageUserNameRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentWebStoragePasswordRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow certificateCheckMethodRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentRegionTemplateRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow attachmentLinkTemplateRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow categoryFilterTypeRow;

        /// <summary>
        /// Two distinct row fields with nearly identical names, this one and
        /// alternativeDbSchemaComputingRow. Each refers to its own EditorRow object, so changes
        /// made through one leave the other as it was.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.EditorRow alternativeDbSchemaComputingnRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

        /// <summary>
        /// Separate from alternativeDbSchemaComputingnRow above; code has to name the intended
        /// field, because the two are not aliases of the same row.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.EditorRow alternativeDbSchemaComputingRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow maxEwsSaveAttachmentSizeInKbRow;

        private DevExpress.XtraGrid.Columns.GridColumn colHashBehaviour;

        private DevExpress.XtraGrid.Columns.GridColumn colHashBehaviour1;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox hashBehaviourComboBox;

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox hashBehaviourComboBox1;

        /// <summary>
        /// A TabbedControlGroup. Tab pages added to it are LayoutControlGroups, and the order of
        /// the tabs follows their order in its TabPages collection.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup2;

        private DevExpress.XtraLayout.LayoutControlGroup dbWebServiceLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup sqlDataSourceLayoutControlGroup;

        /// <summary>
        /// Another TabbedControlGroup. Selecting a tab through code raises the same
        /// SelectedPageChanged event as a user click.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup dbConnectionTabbedControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup dbConnectionTableLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;

        private DevExpress.XtraLayout.LayoutControlGroup dbConnectionOptionsLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;

        /// <summary>
        /// A standalone ImageComboBoxEdit. Its EditValue is the Value of the chosen image item,
        /// which may be an enum value or any other object.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit dbConnectionMethodComboBoxEdit;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem71;

        /// <summary>
        /// PGridEditorRow is the editor-row type for a PropertyGridControl. Its field name refers
        /// to a property of the grid's selected object.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow customerIdNotNullOrEmptyFilterRow;

        /// <summary>
        /// A tabbed group. Tabs whose groups are hidden are skipped when the user cycles through
        /// tabs.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup commonTabbedControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup commonSettingsLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup17;

        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl2;

        private DevExpress.XtraEditors.TextEdit textEdit1;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;

        /// <summary>
        /// A PropertyGridControl listing synchronization settings rows. Edited values reach the
        /// selected object when the cell editor is closed or posted.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl syncPropertiesPropertyGridControl;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow directionEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow conflictResolveMethodEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow overrideDestinationChangeseditorRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow keepNewItemsOnDestinationeditorRow;

        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl SyncPropertiesPropertyDescriptionControl;

        private DevExpress.XtraEditors.CheckEdit checkEdit2;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup23;

        private DevExpress.XtraEditors.MemoEdit memoEdit1;

        /// <summary>
        /// Another interior WizardPage. Its controls are laid out inside its client area and sized
        /// by any layout control placed there.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage dataUpdatingWizardPage;

        private DevExpress.XtraLayout.LayoutControl layoutControl8;

        private DevExpress.XtraEditors.SimpleButton editSqlCmdsButton;

        /// <summary>
        /// A PropertyGridControl. A boolean property it shows uses a check editor by default unless
        /// a repository item overrides that editor.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl annotationImportPropertyGridControl;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit booleanCheckEdit;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup21;

        /// <summary>
        /// A tabbed group whose pages are LayoutControlGroups. Its groups can be selected in code
        /// through SelectedTabPage.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup7;

        private DevExpress.XtraLayout.LayoutControlGroup sqlUpdatingLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem annotationImportLayoutControlItem;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;

        private DevExpress.XtraLayout.LayoutControlGroup webserviceUpdatingLayoutControlGroup;

        private DevExpress.XtraEditors.SimpleButton showExampleInsertRequestButton;

        private DevExpress.XtraVerticalGrid.PropertyGridControl webServiceInsertPropertyGridControl;

        /// <summary>
        /// MemoExEdit shows a one-line cell that opens a resizable popup with the full multiline
        /// text, which fits long values into compact grid rows.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit2;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;

        /// <summary>
        /// A category in a property grid. Numbered names such as categoryRow4 and category3 carry
        /// no order; the row tree sets the order.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow4;

        /// <summary>
        /// Numbered names such as pGridEditorRow8 do not set the order of rows. The order comes
        /// from each row's place in its parent's ChildRows collection.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow8;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow9;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow10;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow11;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow12;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category3;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow dbWebServiceInsertPkRequestPathRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category4;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow dbWebServiceInsertXslStyleSheetRow;

        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup10;

        private DevExpress.XtraLayout.LayoutControlGroup dbWebserviceUpdateLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup dbWebserviceInsertLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem49;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem61;

        private DevExpress.XtraLayout.LayoutControlGroup dbWebserviceDeleteLayoutControlGroup;

        private DevExpress.XtraEditors.SimpleButton showExampleDeleteRequestButton;

        private DevExpress.XtraEditors.SimpleButton showExampleUpdateRequestButton;

        private DevExpress.XtraVerticalGrid.PropertyGridControl webServiceDeletePropertyGridControl;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit4;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox4;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow8;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow22;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow23;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow24;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow25;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow26;

        private DevExpress.XtraVerticalGrid.PropertyGridControl webServiceUpdatePropertyGridControl;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit3;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox3;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow6;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow15;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow16;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow17;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow18;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow19;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow11;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow30;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category8;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow sentPkValueWithDataRow;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem62;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem65;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem63;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem66;

        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl webServiceUpdatingPropertyDescriptionControl;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem73;

        private DevExpress.XtraLayout.LayoutControlItem setDummyAutoValueLayoutControlItem;

        private DevExpress.XtraEditors.LabelControl labelControl7;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem67;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        private DevExpress.XtraEditors.LabelControl labelControl12;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem74;

        private DevExpress.XtraEditors.SimpleButton setResetFlagButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem42;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;

        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup8;

        private DevExpress.XtraLayout.LayoutControlGroup setDummyAutoValueTabLayoutControlItem;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup26;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;

        private DevExpress.XtraLayout.LayoutControlItem tempKeyLayoutControlItem;

        private DevExpress.XtraLayout.LayoutControlItem pkIsAutoValueLayoutControlItem;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;

        private DevExpress.XtraEditors.SimpleButton editMgtDynFieldNamesButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem81;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow suppressDeleteInDbRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;

        private DevExpress.XtraEditors.SimpleButton editInsertXsltButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem84;

        private DevExpress.XtraEditors.SimpleButton editUpdateXsltButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem85;

        private DevExpress.XtraEditors.SimpleButton editInsertBodyButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem86;

        private DevExpress.XtraEditors.SimpleButton editDeleteBodyButton;

        private DevExpress.XtraEditors.SimpleButton editUpdateBodyButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem87;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem88;

        private DevExpress.XtraLayout.LayoutControlGroup outlookConnectionLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup wice2TabLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlGroup wiceTabLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem wice2LayoutControlItem;

        /// <summary>
        /// A SplitterItem lets the user drag to resize the layout items on either side of it at run
        /// time.
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem splitterItem8;

        private DevExpress.XtraVerticalGrid.PropertyDescriptionControl propertyDescriptionControl3;

        /// <summary>
        /// A PropertyGridControl. Rows set to read-only still show their values but reject edits,
        /// which lets fixed settings be displayed beside editable ones.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl wice2PropertyGridControl;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit6;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow7;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow28;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow31;

        private DevExpress.XtraVerticalGrid.PropertyGridControl wicePropertyGridControl;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit5;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category9;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow wiceHostNameRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow wiceUserIdentifierRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category10;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow wiceClientRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow wiceUserNameRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow wicePasswordRow;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem93;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem92;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem94;

        private DevExpress.XtraLayout.SplitterItem splitterItem10;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category11;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category12;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category13;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category14;

        private DevExpress.XtraEditors.SimpleButton editPostInsertBodyButton;

        private DevExpress.XtraEditors.SimpleButton editPostInsertXsltButton;

        private DevExpress.XtraEditors.SimpleButton showExamplePostInsertRequestButton;

        private DevExpress.XtraVerticalGrid.PropertyGridControl webServicePostInsertPropertyGridControl;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit6;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox6;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow5;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow21;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow27;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow29;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow32;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow33;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow10;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow pGridEditorRow35;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ExecuteCriteriaXPathRow;

        private DevExpress.XtraEditors.LabelControl labelControl14;

        private DevExpress.XtraEditors.SimpleButton ewsConnectionWizardButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem102;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow ewsKerioRestrictionsRow;

        private DevExpress.XtraBars.BarButtonItem dynProfileAdGroupBarButtonItem;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileAdGroupCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow dynamicProfileAdGroupNameRow;

        /// <summary>
        /// A button edit for a property row. A ButtonClick handler gets the pressed button's index
        /// and kind, so one item can serve several buttons.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit adGroupButtonEdit;

        private DevExpress.XtraEditors.SimpleButton refreshDynDateColumnsButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem108;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category15;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categorySyncCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow categorySyncGroupIndexRow;

        /// <summary>
        /// An image combo box that needs an image collection assigned to show its item images;
        /// without one, only the descriptions appear.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox categorySyncGroupImageComboBox;

        /// <summary>
        /// Generic names such as checkEdit3 say nothing about what each check edit controls; its
        /// caption and any bindings set on it decide that.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit3;

        private DevExpress.XtraLayout.LayoutControlItem liveSyncLayoutControlItem;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem110;

        private DevExpress.XtraEditors.ComboBoxEdit stdFieldsVisibilityComboBox;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        private DevExpress.XtraEditors.SimpleButton contactLinkButton;

        /// <summary>
        /// A GridControl. Binding it to a BindingSource rather than a raw list lets edits,
        /// additions and current-row changes flow through that binding source.
        /// </summary>
        private DevExpress.XtraGrid.GridControl textSubstitutionsGridControl;

        private System.Windows.Forms.BindingSource textSubstitutionsFieldBindingSource;

        /// <summary>
        /// A GridView. New rows typed by the user are held in a special new-item row until
        /// committed, and only then are added to the underlying list.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView textSubstitutionsGridView;

        private DevExpress.XtraEditors.LabelControl labelControl3;

        private DevExpress.XtraGrid.Columns.GridColumn textSubColName;

        private DevExpress.XtraGrid.Columns.GridColumn textSubColValue;

        private DevExpress.XtraGrid.Columns.GridColumn textSubColComment;

        private DevExpress.XtraGrid.Columns.GridColumn textSubColPlaceholderText;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit commentItemMemoEdit;

        /// <summary>
        /// A second grid with its own view and binding source, so the two grids can show different
        /// lists side by side.
        /// </summary>
        private DevExpress.XtraGrid.GridControl decrypedTextSubstitutionsGridControl;

        private DevExpress.XtraGrid.Views.Grid.GridView decrypedTextSubstitutionGridView;

        private DevExpress.XtraGrid.Columns.GridColumn textSubCryptColName;

        private DevExpress.XtraGrid.Columns.GridColumn textSubCryptColValue;

        private DevExpress.XtraGrid.Columns.GridColumn textSubCryptColComment;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit5;

        private DevExpress.XtraGrid.Columns.GridColumn textSubCryptColPlaceHolderText;

        /// <summary>
        /// A BindingSource separate from textSubstitutionsFieldBindingSource; each keeps its own
        /// list and position.
        /// </summary>
        private System.Windows.Forms.BindingSource encryptedTextSubstitutionBindingSource;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit7;

        /// <summary>
        /// A LabelControl. Setting AllowHtmlString lets its text carry simple HTML-style formatting
        /// tags.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl welcomeLabel;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem70;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;

        /// <summary>
        /// Nine separate showPageN check edits, numbered 1 to 9. Their declaration order runs 4
        /// down to 1 and then 9 down to 5, which has no effect on how they are laid out or read.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit showPage4CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage3CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage2CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage1CheckEdit;

        private DevExpress.XtraEditors.LabelControl labelControl15;

        private DevExpress.XtraEditors.CheckEdit showPage9CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage8CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage7CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage6CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showPage5CheckEdit;

        /// <summary>
        /// A TabbedControlGroup. A tab hidden through its group's Visibility stays in TabPages and
        /// can be shown again without being recreated.
        /// </summary>
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup11;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup33;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem30;

        private DevExpress.XtraLayout.LayoutControlGroup bodyFieldsLayoutControlGroup;

        private DevExpress.XtraEditors.CheckEdit checkEdit7;

        private DevExpress.XtraEditors.CheckEdit checkEdit6;

        private DevExpress.XtraEditors.MemoEdit memoEdit2;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem50;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem57;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem111;

        private DevExpress.XtraEditors.SimpleButton deleteAllEwsItemsButton;

        private DevExpress.XtraEditors.CheckEdit checkEdit4;

        /// <summary>
        /// A MultiEditorRow whose cells are described by the two MultiEditorRowProperties fields
        /// declared after it in the list. Each cell keeps its own value.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow sensivityFilterRow;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties5;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties6;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileSubFolderCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow dynamicProfileGenerateSubFolderProfilesRow;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow dynamicProfileOutlookFolderNameRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit generateSubFolderCheckEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileOutlookFolderIdRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileOutlookParentFolderIdRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow appointmentCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsRecurrenceRangeRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsRecurrenceToDateRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsRecurrencesMethodRow;

        /// <summary>
        /// A date editor for one vertical-grid cell, kept apart from the to-date editor below, so
        /// each can have its own format and null handling.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit ewsRecurrenceFromDateDateEdit;

        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit ewsRecurrenceToDateDateEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileSubFolderFilterPatternRow;

        private DevExpress.XtraEditors.CheckEdit checkEdit5;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup20;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem37;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem44;

        private DevExpress.XtraLayout.LayoutControlGroup textSubstitutionsLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem textSubstitutionsGridLayoutControlItem;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem113;

        private DevExpress.XtraLayout.LayoutControlItem decrypedTextSubstitutionsGridLayoutControlItem;

        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup6;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup19;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem112;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem82;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem122;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem114;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem117;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem118;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem119;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem120;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem121;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup32;

        private DevExpress.XtraLayout.LayoutControlGroup otherOptionsLayoutGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem72;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem123;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup24;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem54;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem55;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup25;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem126;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow suppressToCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow suppressInsertToOutlookRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow suppressUpdateToOutlookRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow suppressDeleteToOutlookRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow suppressInsertToDbRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow suppressUpdateToDbRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow suppressDeleteToDbRow;

        /// <summary>
        /// Repository check-box settings. ValueChecked and ValueUnchecked decide which values map
        /// to ticked and unticked, which allows non-bool fields to be edited as check boxes.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit defaultCheckEdit;

        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator8;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow filterOtherOwnerMeetingsRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow organizationMeetingsOwnerRegexPatternRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category16;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category18;

        /// <summary>
        /// A separate field from defaultCheckEdit. The two names differ by one letter, so any
        /// reference has to use the name of the intended repository item.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit defaultCheckEdi;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow globalAppointmentIdSqlCmdRow;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row1;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties7;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties8;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category19;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category20;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row2;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties9;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties10;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow alternativeAppointmentSubjectRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow alternativeAppointmentLocationRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow alternativeAppointmentBodyRow;

        /// <summary>
        /// A standalone image combo box. Its SelectedIndexChanged and EditValueChanged events fire
        /// on both user and code changes to the selection.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit resetFlagComboBoxEdit;

        private DevExpress.XtraGrid.Columns.GridColumn textSubCryptColLock;

        private DevExpress.XtraGrid.Columns.GridColumn textSubColLock;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileAdUseOnlyConfiguredPropertiesRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileAdPropertyNamesRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow contactGroupSyncCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupSyncEnabledRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupSyncMaxGroupMemberCountRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow contactGroupSyncSqlCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupSyncSelectCommandRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit editContactGroupSyncSqlTextButtonEdit;

        private DevExpress.XtraEditors.CheckEdit disableCleanDeletedItemsCheckEdit;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem83;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup18;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileRemoveItemsBeforeDeactivationRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow afterSyncScriptEditorRow;

        /// <summary>
        /// Holds SVG images that can be addressed by index or name. Editors and bar items that pick
        /// images by index see a different picture if the collection is reordered.
        /// </summary>
        private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;

        /// <summary>
        /// A second SVG collection, kept apart from the small one, so the same index can map to
        /// different images in each.
        /// </summary>
        private DevExpress.Utils.SvgImageCollection svgImageCollectionLarge;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow freeBusyStatusFilterRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow freeBusyStatusFilterFreeRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow freeBusyStatusFilterTentativeRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow freeBusyStatusFilterBusyRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow freeBusyStatusFilterOOFRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow freeBusyStatusFilterWorkingElsewhereRow;

        /// <summary>
        /// Short generic names such as row and rowN say nothing of content. A row's properties and
        /// field name identify what it edits.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties11;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties12;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit9;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row6;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties19;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties20;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit11;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row8;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties23;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties24;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit10;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row7;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties21;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties22;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit12;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row9;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties25;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties26;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsOAuthAccountRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit oAuthAccountIdButtonEdit;

        private DevExpress.XtraEditors.LabelControl labelControl17;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsAnchorMailboxEditorRow;

        /// <summary>
        /// A LayoutControlGroup. When it sits in a tabbed group, its Text becomes the tab caption.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup dbSharePointLayoutControlGroup;

        private DevExpress.XtraEditors.SimpleButton loadSharePointFieldsButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem95;

        /// <summary>
        /// A PropertyGridControl whose rows are bound to properties of its SelectedObject; a row
        /// naming a property the object lacks shows no value.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl dbSharePointPropertyGridControl;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem96;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointWebFullUrlRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointListTitleRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointUsernameRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointDomainRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointPasswordRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit isSharePointOnlineCheckEdit;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox dbSharePointListTitleComboBox;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointIsSharePointOnlineRow;

        private DevExpress.XtraEditors.SimpleButton loadSharePointListTitlesButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem103;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointFieldsRow;

        /// <summary>
        /// Repository text settings kept apart from the other password editors, so masking set on
        /// this item affects only the cells that use it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit sharePointPasswordTextEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointViewXmlQueryRow;

        /// <summary>
        /// Multiline repository settings. A vertical-grid row that uses this item can show several
        /// lines only if the row height allows them.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit viewXmlQueryMemoEdit;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category21;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsPublicFolderMailboxRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow reinsertionDeletesFromDbRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow reinsertionDeletesFromOutlookRow;

        /// <summary>
        /// A repository combo box. Items added to it offer suggestions, and typed text that is not
        /// in Items is still accepted unless the text editor is disabled.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ewsServiceUrlComboBox;

        private DevExpress.XtraEditors.SimpleButton office365OAuthConfigButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem104;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow sharePointGeneralCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow sharePointAuthentificationCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow sharePointQueryCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow sharePointInfoCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointHasFieldsRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category22;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow normalizeAllDayEventToLocalRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow normalizeAllDayEventRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow normalizeAllDayEventEndTimeRow;

        /// <summary>
        /// A time editor. It edits the time part of a DateTime value, and the date part is carried
        /// along without being shown.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit normalizeAllDayEventTimeEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow noCompletedTasksFilterRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ewsPublicFolderMailboxButtonEdit;

        /// <summary>
        /// A PropertyGridControl with its own SelectedObject, independent of the other web-service
        /// property grids declared above.
        /// </summary>
        private DevExpress.XtraVerticalGrid.PropertyGridControl webServicePropertyGridControl2;

        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit6;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit8;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow9;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbWebServiceWaitTimeAfterRequestInMillisecondsRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow categoryRow12;

        private DevExpress.XtraVerticalGrid.Rows.PGridEditorRow dbWebServiceRootTagNameRow;

        private DevExpress.XtraEditors.SimpleButton showDbWebservicePropertiesButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem107;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup35;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem106;

        private DevExpress.XtraLayout.LayoutControlGroup dbWebServicePostInsertLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem97;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem98;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem99;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem100;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem101;

        private DevExpress.XtraBars.BarButtonItem dynProfileWebServiceBarButtonItem;

        private DevExpress.XtraEditors.SimpleButton editGetItemsRequestPropertiesButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem56;

        private DevExpress.XtraEditors.SimpleButton showDbWebServiceConfigButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem58;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem59;

        private DevExpress.XtraEditors.SimpleButton showGetDynamicDataItemsConfigButton;

        private DevExpress.XtraLayout.LayoutControlGroup dynWebserviceButtonsLayoutControlGroup;

        /// <summary>
        /// Unlike the PropertyGridControl fields, a VGridControl shows records from a DataSource,
        /// with each record as a column and each field as a row.
        /// </summary>
        private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem60;

        /// <summary>
        /// A BindingSource that can feed the VGridControl above. Its Current item becomes the
        /// record the vertical grid focuses.
        /// </summary>
        private System.Windows.Forms.BindingSource userDefinedBodyFieldBindingSource;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowNumber;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowStartTag;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowEndTag;

        /// <summary>
        /// Multiline repository settings that one or more rows can share. A text change made in one
        /// cell does not change the text in other cells that use the same item.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit tagMemoEdit;

        private DevExpress.XtraEditors.LabelControl labelControl11;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem64;

        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator4;

        private DevExpress.XtraLayout.SplitterItem splitterItem2;

        /// <summary>
        /// A RichEditControl holds a full document model. Its Text, RtfText and HtmlText properties
        /// expose the same content in different formats.
        /// </summary>
        private DevExpress.XtraRichEdit.RichEditControl numberedTextFieldsRichEditControl;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem68;

        private DevExpress.XtraEditors.SimpleButton refreshBodyFieldsPreviewButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem69;

        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow afterInsertAttachmentsScriptRow;

        private DevExpress.XtraLayout.LayoutControlGroup dbLdapLayoutControlGroup;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow row3;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties ageFilterEditorRow;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties ageWholeDayRow;

        private DevExpress.XtraEditors.SimpleButton ldapSettingsButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem89;

        private DevExpress.XtraBars.BarButtonItem dynProfileLdapRequestBarButtonItem;

        private DevExpress.XtraEditors.SimpleButton showDynLdapConfigButton;

        private DevExpress.XtraLayout.LayoutControlGroup dynLdapButtonsLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem77;

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;

        private DevExpress.XtraEditors.SimpleButton showDynDatabaseConfigButton;

        private DevExpress.XtraLayout.LayoutControlGroup dynDatabaseLayoutControlGroup;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem78;

        private DevExpress.XtraEditors.LabelControl labelControl13;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem79;

        private DevExpress.XtraEditors.LabelControl labelControl16;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem80;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsMeetingWorkflowFutureOnlyRow;

        /// <summary>
        /// A standalone ImageComboBoxEdit. If no item's Value equals the EditValue, no matching
        /// item is shown as selected.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit timePartBaseImageComboBoxEdit;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem90;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRow ewsRecurrenceFromDateRow;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties13;

        private DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties multiEditorRowProperties14;

        /// <summary>
        /// Another generic checkEditN field. Its meaning comes from its caption and bindings, not
        /// from the number in its name.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit8;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem91;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynSuppressPropertiesRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dynamicProfileLinkedDbConnectionCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow linkedDbConnectionKeyRow;

        private DevExpress.XtraBars.BarButtonItem dynProfileLinkedDbConnectionBarButtonItem;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow sendMailCategoryRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsSendMailRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsIcsNumberOfDaysRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow useConnectionFromDynDbRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow convertCidToFilePathRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow modifyBodyForImgAttachmentsScriptRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow graphOAuthAccountRow;

        private DevExpress.XtraEditors.CheckEdit showOnlyTextSubstitutionsOnPage2CheckEdit;

        private DevExpress.XtraEditors.CheckEdit showOnlyConnectionOnPage3CheckEdit;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem115;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem116;

        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator2;

        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator5;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileOutlookFolderSeparatorRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbConnectionSqlScriptsCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbConnectionQuotesCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbConnectionInfoCategory;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow graphOAuthCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow graphOAuthCcAppIdRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsOAuthCcAppIdRow;

        /// <summary>
        /// A repository combo box kept separate from the one on the next line, so filling one list
        /// leaves the other list unchanged.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox graphOAuthAccountComboBox;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox oAuthCcAppIdComboBox;

        private DevExpress.XtraLayout.SplitterItem splitterItem3;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow uniqueIdSqlCmdRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupSyncWriteAllNewRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupSyncNestedGroupsRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupMainGroupSuffixRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow contactGroupSyncNestedCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsRecurrenceJalnorelRecurrencesUpdateRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsLeaveNotSendRow;

        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox dbSharePointFieldsComboBox;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow dbSharePointContactGroupCategory;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointMemberNameRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointMemberMailAddressRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dbSharePointGroupNameRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category1;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow row4;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow row5;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow row10;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow row11;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow ewsPublicFolderMailboxHierarchicalRow;

        /// <summary>
        /// A button edit separate from ewsPublicFolderMailboxButtonEdit above; each has its own
        /// Buttons collection and ButtonClick event.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ewsPublicFolderMailboxHierachicalButtonEdit;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow convertSignedMimePartsRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow dynamicProfileAdGroupMemberTextReplacementsRow;

        private DevExpress.XtraEditors.SimpleButton showSharePointPreviewButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem127;

        private DevExpress.XtraEditors.SimpleButton templateValuesDialogButton;

        private DevExpress.XtraLayout.LayoutControlItem templateValuesDialogLayoutControlItem;

        private DevExpress.XtraBars.BarButtonItem barButtonItem1;

        private DevExpress.XtraLayout.LayoutControlItem selectedTemplateLayoutControlItem;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem17;

        private DevExpress.XtraEditors.LabelControl labelControl18;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem131;

        private DevExpress.XtraGrid.Columns.GridColumn colDisplayName;

        private DevExpress.XtraGrid.Columns.GridColumn colDisplayName1;

        /// <summary>
        /// HyperLinkEdit shows its text as a link and raises OpenLink when clicked. Unless a
        /// handler sets Handled, the library starts the target through the shell.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit hintUrlHyperLinkEdit;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem130;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow contactGroupDeleteOtherGroupsRow;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow useUncForFilePathRow;

        private DevExpress.XtraVerticalGrid.Rows.CategoryRow category2;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow noUpdateCategoryRow;

        /// <summary>
        /// A TextEdit. Setting ReadOnly shows a value without allowing edits, while Enabled false
        /// greys the control out as well.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit templateVersionTextEdit;

        private DevExpress.XtraLayout.LayoutControlItem templateVersionLayoutControlItem;

        private DevExpress.XtraVerticalGrid.Rows.EditorRow limitDaysAheadRow;

        /// <summary>
        /// Typed as ComboBoxEdit. Its SelectedIndex is minus one when typed text matches no item in
        /// Items.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit selectedTemplateComboBoxEdit;

        private DevExpress.XtraLayout.LayoutControlGroup resetFlagLayoutControlGroup;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup13;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem76;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem75;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup16;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem109;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;

        /// <summary>
        /// Typed as a ToggleSwitch, not a CheckEdit, so its on or off state is read through IsOn
        /// rather than Checked.
        /// </summary>
        private DevExpress.XtraEditors.ToggleSwitch checkEdit1;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup12;

        private DevExpress.XtraLayout.LayoutControlItem unlockEditingLayoutControlItem;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem125;

        private DevExpress.XtraLayout.LayoutControlItem resetStateLayoutControlItem;

        private DevExpress.XtraBars.BarButtonItem dynProfileSharedMgtDbBarButtonItem;

        private DevExpress.XtraEditors.SimpleButton removeMgtDataItemButton;

        private DevExpress.XtraEditors.SimpleButton addMgtDataItemButton;

        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem124;


        /// <summary>
        /// A LayoutControlGroup. Items inside it are placed by the layout engine, and an empty
        /// group still takes up space unless it is hidden.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup28;

        /// <summary>
        /// An EmptySpaceItem. Hiding its neighbours lets this spacer stretch into the freed space,
        /// which keeps the remaining items aligned.
        /// </summary>
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
    }
}

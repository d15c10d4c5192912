/*
 * A ribbon dialog that edits a GetItemsRequestProperties object in a property grid and lets the
 * user try it against the web service. The constructor picks the dynamic-data or standard common
 * properties from IsForDynData, sets which hint and contact-group rows are visible, and binds the
 * request to the grid. Every ribbon handler first calls closeEditor, so a value still being typed
 * in the grid reaches the request before it is read. The handlers then preview the request text,
 * send a live request through getGetItemsResponse, fill a preview table, edit the body or XSLT
 * text, read fields, or save and load templates. Loading a template replaces the request object
 * and also stores it in the profile slot chosen by requestType.
 */
using TelteZa.Shared;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using OutlookSyncDb.Common;
using OutlookSyncDb.Data;
using OutlookSyncDb.DbWebService;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeProfile.DbWebService.View;
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;

namespace OutlookSyncDb.SynchronizeProfile.DbWebService
{
	public class GetItemsPropertiesDialog : RibbonForm
	{
		/// <summary>
		/// The request being edited. It is reassigned when a template is loaded, and handlers read
		/// it with the null-forgiving operator, so it must be set by the parameterised constructor
		/// before any ribbon click.
		/// </summary>
		private GetItemsRequestProperties? getItemsRequest;
		private readonly Profile profile;
		private readonly DbWebServiceCommonProperties commonProperties;
		private readonly WebRequestType requestType;
		private readonly WebServiceLookupTableParameter transformerParameter;
		private IContainer components;
		private LayoutControl layoutControl1;
		private LayoutControlGroup layoutControlGroup1;
		private PropertyGridControl webServiceGetItemsPropertyGridControl;
		private LayoutControlItem layoutControlItem1;
		private CategoryRow categoryRow2;
		private PGridEditorRow pGridEditorRow1;
		private PGridEditorRow pGridEditorRow2;
		private PGridEditorRow pGridEditorRow3;
		private PGridEditorRow pGridEditorRow4;
		private PGridEditorRow pGridEditorRow5;
		private MultiEditorRow row5;
		private MultiEditorRowProperties multiEditorRowProperties13;
		private MultiEditorRowProperties multiEditorRowProperties14;
		private CategoryRow category1;
		private PGridEditorRow dbWebServiceGetItemsGetItemsXPathRow;
		private CategoryRow category2;
		private PGridEditorRow dbWebServiceGetItemsOffsetMethodRow;
		private PGridEditorRow dbWebServiceGetItemsRequestItemsMaxCountRow;
		private CategoryRow category17;
		private PGridEditorRow xslStyleSheetRow;
		private CategoryRow category23;
		private EditorRow fieldsRow;
		private RibbonControl ribbonControl1;
		private RibbonPage ribbonPage1;
		private RibbonPageGroup ribbonPageGroup1;
		private RibbonPageGroup ribbonPageGroup2;
		private RibbonPage ribbonPage2;
		private BarButtonItem editBodyButtonItem;
		private BarButtonItem editXsltButtonItem;
		private BarButtonItem showExampleButtonItem;
		private BarButtonItem showResponseButtonItem;
		private BarButtonItem showResponseDataTransformedButtonItem;
		private BarButtonItem showResponseDataGridButtonItem;
		private RibbonPageGroup ribbonPageGroup3;
		private BarButtonItem readFieldsButtonItem;
		private RibbonPageGroup ribbonPageGroup4;
		private DevExpress.Utils.SvgImageCollection svgImageCollectionSmall;
		private DevExpress.Utils.SvgImageCollection svgImageCollectionLarge;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private PropertyDescriptionControl propertyDescriptionControl1;
		private LayoutControlItem layoutControlItem2;
		private LabelControl labelControl1;
		private LayoutControlItem sharpHintLayoutControlItem;
		private EditorRow dbWebServiceGetItemsLastPageXPathRow;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
		private EditorRow dbWebServiceGetItemsNextPageTokenXPath;
		private BarButtonItem saveAsTemplateButtonItem;
		private BarButtonItem openTemplateButtonItem;
		private CategoryRow dbWebServicesContactGroupCategory;
		private EditorRow contactGroupsDisplayNameRow;
		private EditorRow contactsGroupsMailAddressRow;
		private EditorRow contactsGroupsGroupNameRow;
		private BarEditItem maxRequestCountBarEditItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit maxCountItemSpinEdit;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
		/// <summary>
		/// Sets only the designer layout. getItemsRequest, profile and commonProperties stay unset,
		/// so ribbon handlers would fail on a dialog built with this constructor alone.
		/// </summary>
		public GetItemsPropertiesDialog()
		{
			InitializeComponent();
		}

		public GetItemsPropertiesDialog(GetItemsRequestProperties getItemsRequest, WebRequestType requestType, WebServiceLookupTableParameter? transformerParameter = null)
			: this()
		{
			this.getItemsRequest = getItemsRequest;
			profile = getItemsRequest.Profile;
			this.requestType = requestType;
			this.transformerParameter = transformerParameter;
			// Dynamic-data requests rewrite the grid rows with the helper, show the hint label and
			// always hide the contact-group category.
			if (getItemsRequest.IsForDynData)
			{
				PropertyGridHelpers.ReplaceStarSymbolsToHashtag(webServiceGetItemsPropertyGridControl.Rows);
				commonProperties = profile.DbWebService.DynCommonProperties;
				sharpHintLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				dbWebServicesContactGroupCategory.Visible = false;
			}
			else
			{
				commonProperties = profile.DbWebService.CommonProperties;
				sharpHintLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				// Contact-group rows show only when contact group sync is enabled, the request is
				// the main GetItemsRequest, and the folder of the active connector (Ews or Rdo)
				// defaults to contact items. For example, an Rdo profile on a contact folder shows
				// them, while a LookupRequest always hides them.
				dbWebServicesContactGroupCategory.Visible = profile.SyncProperties.ContactGroupSyncEnabled && requestType == WebRequestType.GetItemsRequest && ((profile.OutlookConnection.OutlookConnectorType == Outlook.ConnectorType.Ews && profile.EwsFolder.DefaultItemType == Outlook.OutlookItemType.olContactItem) || (profile.OutlookConnection.OutlookConnectorType == Outlook.ConnectorType.Rdo && profile.RdoFolder.DefaultItemType == Outlook.OutlookItemType.olContactItem));
			}
			// Binding comes last, so the grid opens on the rows whose visibility was just set.
			webServiceGetItemsPropertyGridControl.SelectedObject = getItemsRequest;
		}

		/// <summary>
		/// Runs the matching init request first, because the URL, query string, headers and body
		/// are all built from its XElement result together with the first-page offset.
		/// </summary>
		private byte[]? getGetItemsResponse()
		{
			Cursor current = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				XElement initResult = (getItemsRequest!.IsForDynData ? DbWebServiceReaderHelper.GetInitResult(profile.DbWebService.DynInitRequest) : DbWebServiceReaderHelper.GetInitResult(profile.DbWebService.InitRequest));
				using WebClient webClient = new WebClient();
				// Offset of the first page. Count and PageIndex start at 0, Page starts at 1, and
				// None or any other value sends no offset (null).
				int? offset = getItemsRequest.OffsetMethod switch
				{
					OffsetMethod.None => null, 
					OffsetMethod.Count => 0, 
					OffsetMethod.PageIndex => 0, 
					OffsetMethod.Page => 1, 
					_ => null, 
				};
				webClient.QueryString = getItemsRequest.GetQueryString(initResult, offset);
				webClient.Headers = getItemsRequest.GetHeaders(initResult, offset);
				// Runs after Headers is assigned. Assigning WebClient.Headers replaces the whole
				// collection, so anything added earlier would be lost.
				commonProperties.AddAuthorizationIfNeeded(webClient);
				byte[] result;
				// UseGetMethod wins over UseBodyValues. Otherwise the configured HttpMethod sends
				// either the body text as UTF-8 bytes or the body values as form data.
				if (getItemsRequest.UseGetMethod)
				{
					result = webClient.DownloadData(getItemsRequest.GetUrl(initResult, offset));
				}
				else if (!getItemsRequest.UseBodyValues)
				{
					result = webClient.UploadData(getItemsRequest.GetUrl(initResult, offset), getItemsRequest.HttpMethod, getItemsRequest.GetBody(initResult, offset).GetClearUTF8Data());
				}
				else
				{
					result = webClient.UploadValues(getItemsRequest.GetUrl(initResult, offset), getItemsRequest.HttpMethod, getItemsRequest.GetBodyValues(initResult, offset));
				}
				return result;
			}
			finally
			{
				// Puts the cursor back even when the request throws. The exception itself reaches
				// the caller, which shows it in a message box.
				Cursor.Current = current;
			}
		}

		/// <summary>
		/// Fills a DataTable through DbWebServiceDataReader and shows it in a preview grid. The
		/// limit comes from the ribbon spin edit, which allows whole numbers from 1 to 1000 in
		/// steps of 10 and starts at 100.
		/// </summary>
		private void showResponseDataGridButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			Cursor current = Cursor.Current;
			try
			{
				closeEditor();
				Cursor.Current = Cursors.WaitCursor;
				System.Data.DataTable dataTable = new System.Data.DataTable();
				new DbWebServiceDataReader(profile, requestType).FillDataTableWithWebService(dataTable!, true, out XElement _, getItemsRequest!, Convert.ToInt32(maxRequestCountBarEditItem.EditValue));
				PreviewDataGridDialog previewDataGridDialog = new PreviewDataGridDialog(dataTable);
				previewDataGridDialog.ShowDialog();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				Cursor.Current = current;
			}
		}

		/// <summary>
		/// No wait cursor is set here, because getGetItemsResponse sets and restores its own.
		/// </summary>
		private void showResponseButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				closeEditor();
				ResponseExampleDialog responseExampleDialog = new ResponseExampleDialog(getGetItemsResponse(), commonProperties.DataFormat, commonProperties.GetNameSpaceManager());
				responseExampleDialog.ShowDialog();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Commits the active grid cell editor so its value is written into getItemsRequest.
		/// Without this, a value typed but not yet accepted would be missing from the request that
		/// is sent, previewed or saved.
		/// </summary>
		private void closeEditor()
		{
			webServiceGetItemsPropertyGridControl.CloseEditor();
		}

		private void showExampleButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				closeEditor();
				DbWebServiceSchemaHelper dbWebServiceSchemaHelper = new DbWebServiceSchemaHelper(profile);
				// This chooses by requestType, while getGetItemsResponse chooses by IsForDynData.
				// Here only DynDataGetItemsRequest uses DynInitRequest, and LookupRequest or any
				// other type uses InitRequest.
				XElement rootElement = ((requestType == WebRequestType.GetItemsRequest || requestType != WebRequestType.DynDataGetItemsRequest) ? DbWebServiceReaderHelper.GetInitResult(profile.DbWebService.InitRequest) : DbWebServiceReaderHelper.GetInitResult(profile.DbWebService.DynInitRequest));
				// Same first-page mapping as in getGetItemsResponse: Count and PageIndex give 0,
				// Page gives 1, and None stays null.
				int? offset = null;
				switch (getItemsRequest!.OffsetMethod)
				{
				case OffsetMethod.Count:
				case OffsetMethod.PageIndex:
					offset = 0;
					break;
				case OffsetMethod.Page:
					offset = 1;
					break;
				}
				string url = getItemsRequest.GetUrl(rootElement, offset);
				var queryString = getItemsRequest.GetQueryString(rootElement, offset);
				string queryStringText = DbWebServiceProperties.GetQueryStringText(url, queryString);
				string headersText = DbWebServiceProperties.GetHeaderText(getItemsRequest.GetHeaders(rootElement, offset));
				// The preview body is either the raw body template or the body values rendered as
				// text, matching the two upload modes of a live request.
				string bodyText = string.Empty;
				if (!getItemsRequest.UseBodyValues)
				{
					bodyText = getItemsRequest.GetBody(rootElement, offset);
				}
				else
				{
					bodyText = getItemsRequest.GetBodyValues(rootElement, offset).GetBodyText();
				}
				RequestExampleDialog requestExampleDialog = new RequestExampleDialog(queryStringText, headersText, bodyText);
				requestExampleDialog.ShowDialog();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Has no try/catch, unlike the other handlers. On OK the edited XSLT is written back and
		/// the grid is refreshed; Cancel leaves the request unchanged.
		/// </summary>
		private void editXsltButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			closeEditor();
			XmlEditorDialog xmlEditorDialog = new XmlEditorDialog(getItemsRequest!.XslStyleSheet, XmlEditType.Xslt);
			if (xmlEditorDialog.ShowDialog() == DialogResult.OK)
			{
				getItemsRequest.XslStyleSheet = xmlEditorDialog.XmlText;
				webServiceGetItemsPropertyGridControl.Refresh();
			}
		}

		private void editBodyButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			closeEditor();
			// The editor gets the edit type from the common properties and the parameters the
			// request offers for insertion into the body.
			XmlEditorDialog xmlEditorDialog = new XmlEditorDialog(getItemsRequest!.Body, commonProperties.EditType, getItemsRequest.GetAvaliableParameters());
			if (xmlEditorDialog.ShowDialog() == DialogResult.OK)
			{
				getItemsRequest.Body = xmlEditorDialog.XmlText;
				webServiceGetItemsPropertyGridControl.Refresh();
			}
		}

		private void showResponseDataTransformedButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				closeEditor();
				byte[] data = getGetItemsResponse();
				// Applies the resolved stylesheet to the raw bytes before display. The
				// IsForDynData flag is passed so the right transform setting is used.
				data = profile.DbWebService.TransformDataIfNeeded(data, getItemsRequest!.XslStyleSheetResolved, getItemsRequest.IsForDynData);
				ResponseExampleDialog responseExampleDialog = new ResponseExampleDialog(data, commonProperties.DataFormat, commonProperties.GetNameSpaceManager());
				responseExampleDialog.ShowDialog();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void readFieldsButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				closeEditor();
				// RefreshAllProperties runs after ReadFields so the Fields row shows the newly
				// read value.
				getItemsRequest!.ReadFields();
				webServiceGetItemsPropertyGridControl.RefreshAllProperties();
				XtraMessageBox.Show(Resources.DbFieldsRead, Resources.MsgBoxComplete, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void saveAsTemplateButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				closeEditor();
				XtraSaveFileDialog xtraSaveFileDialog = new XtraSaveFileDialog();
				// Save and open share the *.GetTx filter, so saved templates show up when opening
				// one.
				xtraSaveFileDialog.Filter = Resources.WebServiceConfig + "|*.GetTx";
				if (xtraSaveFileDialog.ShowDialog() == DialogResult.OK)
				{
					TelteZa.Shared.Serializer.Save(getItemsRequest, xtraSaveFileDialog.FileName);
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void openTemplateButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				closeEditor();
				XtraOpenFileDialog xtraOpenFileDialog = new XtraOpenFileDialog();
				xtraOpenFileDialog.Filter = Resources.WebServiceConfig + "|*.GetTx";
				if (xtraOpenFileDialog.ShowDialog() == DialogResult.OK)
				{
					// A loaded template does not carry the live profile, so the dialog's profile
					// is assigned to it. It is then stored in the slot matching requestType. For
					// LookupRequest, transformerParameter must have been passed to the
					// constructor.
					getItemsRequest = TelteZa.Shared.Serializer.Load<GetItemsRequestProperties>(xtraOpenFileDialog.FileName);
					getItemsRequest!.Profile = profile;
					switch (requestType)
					{
					case WebRequestType.GetItemsRequest:
						profile.DbWebService.GetItemsRequest = getItemsRequest;
						break;
					case WebRequestType.DynDataGetItemsRequest:
						profile.DbWebService.DynDataGetItemsRequest = getItemsRequest;
						break;
					case WebRequestType.LookupRequest:
						transformerParameter!.GetItemsRequestProperties = getItemsRequest;
						break;
					}
					// Rebinds the grid, which still shows the replaced object until this line.
					webServiceGetItemsPropertyGridControl.SelectedObject = getItemsRequest;
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.MsgBoxError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns the image collections and application menu
		/// built with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. AutoGenerateRows is off, so the grid shows only the rows listed here,
		/// each bound to a request property by FieldName.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookSyncDb.SynchronizeProfile.DbWebService.GetItemsPropertiesDialog));
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.propertyDescriptionControl1 = new DevExpress.XtraVerticalGrid.PropertyDescriptionControl();
			this.webServiceGetItemsPropertyGridControl = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			this.repositoryItemMemoExEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
			this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.categoryRow2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.pGridEditorRow1 = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.pGridEditorRow2 = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.pGridEditorRow3 = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.pGridEditorRow4 = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.pGridEditorRow5 = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.row5 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRow();
			this.multiEditorRowProperties13 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
			this.multiEditorRowProperties14 = new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties();
			this.category1 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.dbWebServiceGetItemsGetItemsXPathRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.category2 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.dbWebServiceGetItemsOffsetMethodRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.dbWebServiceGetItemsRequestItemsMaxCountRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.dbWebServiceGetItemsNextPageTokenXPath = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.dbWebServiceGetItemsLastPageXPathRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.category17 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.xslStyleSheetRow = new DevExpress.XtraVerticalGrid.Rows.PGridEditorRow();
			this.category23 = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.fieldsRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.dbWebServicesContactGroupCategory = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
			this.contactGroupsDisplayNameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.contactsGroupsMailAddressRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.contactsGroupsGroupNameRow = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.sharpHintLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.svgImageCollectionSmall = new DevExpress.Utils.SvgImageCollection(this.components);
			this.editBodyButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.editXsltButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.showExampleButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.showResponseButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.showResponseDataTransformedButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.showResponseDataGridButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.readFieldsButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.saveAsTemplateButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.openTemplateButtonItem = new DevExpress.XtraBars.BarButtonItem();
			this.maxRequestCountBarEditItem = new DevExpress.XtraBars.BarEditItem();
			this.maxCountItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.svgImageCollectionLarge = new DevExpress.Utils.SvgImageCollection(this.components);
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.applicationMenu1 = new DevExpress.XtraBars.Ribbon.ApplicationMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.webServiceGetItemsPropertyGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sharpHintLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxCountItemSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.labelControl1);
			this.layoutControl1.Controls.Add(this.propertyDescriptionControl1);
			this.layoutControl1.Controls.Add(this.webServiceGetItemsPropertyGridControl);
			resources.ApplyResources(this.layoutControl1, "layoutControl1");
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.layoutControlGroup1;
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.StyleController = this.layoutControl1;
			// 
			// propertyDescriptionControl1
			// 
			resources.ApplyResources(this.propertyDescriptionControl1, "propertyDescriptionControl1");
			this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
			this.propertyDescriptionControl1.PropertyGrid = this.webServiceGetItemsPropertyGridControl;
			this.propertyDescriptionControl1.StyleController = this.layoutControl1;
			this.propertyDescriptionControl1.TabStop = false;
			// 
			// webServiceGetItemsPropertyGridControl
			// 
			this.webServiceGetItemsPropertyGridControl.AutoGenerateRows = false;
			resources.ApplyResources(this.webServiceGetItemsPropertyGridControl, "webServiceGetItemsPropertyGridControl");
			this.webServiceGetItemsPropertyGridControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.webServiceGetItemsPropertyGridControl.Name = "webServiceGetItemsPropertyGridControl";
			this.webServiceGetItemsPropertyGridControl.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.webServiceGetItemsPropertyGridControl.OptionsView.AllowReadOnlyRowAppearance = DevExpress.Utils.DefaultBoolean.True;
			this.webServiceGetItemsPropertyGridControl.OptionsView.FixedLineWidth = 1;
			this.webServiceGetItemsPropertyGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoExEdit1,
            this.repositoryItemComboBox1,
            this.repositoryItemCheckEdit6});
			this.webServiceGetItemsPropertyGridControl.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.categoryRow2,
            this.category1,
            this.category2,
            this.category17,
            this.category23,
            this.dbWebServicesContactGroupCategory});
			// 
			// repositoryItemMemoExEdit1
			// 
			this.repositoryItemMemoExEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemMemoExEdit1.Buttons"))))});
			this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox1.Buttons"))))});
			this.repositoryItemComboBox1.Items.AddRange(new object[] {
            resources.GetString("repositoryItemComboBox1.Items"),
            resources.GetString("repositoryItemComboBox1.Items1"),
            resources.GetString("repositoryItemComboBox1.Items2"),
            resources.GetString("repositoryItemComboBox1.Items3")});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// repositoryItemCheckEdit6
			// 
			this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
			// 
			// categoryRow2
			// 
			this.categoryRow2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.pGridEditorRow1,
            this.pGridEditorRow2,
            this.pGridEditorRow3,
            this.pGridEditorRow4,
            this.pGridEditorRow5,
            this.row5});
			this.categoryRow2.Name = "categoryRow2";
			this.categoryRow2.Properties.Caption = resources.GetString("categoryRow2.Properties.Caption");
			// 
			// pGridEditorRow1
			// 
			this.pGridEditorRow1.Name = "pGridEditorRow1";
			this.pGridEditorRow1.Properties.Caption = resources.GetString("pGridEditorRow1.Properties.Caption");
			this.pGridEditorRow1.Properties.FieldName = "Url";
			// 
			// pGridEditorRow2
			// 
			this.pGridEditorRow2.Name = "pGridEditorRow2";
			this.pGridEditorRow2.Properties.Caption = resources.GetString("pGridEditorRow2.Properties.Caption");
			this.pGridEditorRow2.Properties.FieldName = "HttpMethod";
			this.pGridEditorRow2.Properties.RowEdit = this.repositoryItemComboBox1;
			// 
			// pGridEditorRow3
			// 
			this.pGridEditorRow3.Name = "pGridEditorRow3";
			this.pGridEditorRow3.Properties.Caption = resources.GetString("pGridEditorRow3.Properties.Caption");
			this.pGridEditorRow3.Properties.FieldName = "QueryString";
			// 
			// pGridEditorRow4
			// 
			this.pGridEditorRow4.Name = "pGridEditorRow4";
			this.pGridEditorRow4.Properties.Caption = resources.GetString("pGridEditorRow4.Properties.Caption");
			this.pGridEditorRow4.Properties.FieldName = "Headers";
			// 
			// pGridEditorRow5
			// 
			this.pGridEditorRow5.Name = "pGridEditorRow5";
			this.pGridEditorRow5.Properties.Caption = resources.GetString("pGridEditorRow5.Properties.Caption");
			this.pGridEditorRow5.Properties.FieldName = "Body";
			this.pGridEditorRow5.Properties.RowEdit = this.repositoryItemMemoExEdit1;
			// 
			// row5
			// 
			this.row5.Name = "row5";
			this.row5.PropertiesCollection.AddRange(new DevExpress.XtraVerticalGrid.Rows.MultiEditorRowProperties[] {
            this.multiEditorRowProperties13,
            this.multiEditorRowProperties14});
			// 
			// multiEditorRowProperties13
			// 
			resources.ApplyResources(this.multiEditorRowProperties13, "multiEditorRowProperties13");
			this.multiEditorRowProperties13.FieldName = "UseBodyValues";
			this.multiEditorRowProperties13.Name = "multiEditorRowProperties13";
			this.multiEditorRowProperties13.RowEdit = this.repositoryItemCheckEdit6;
			// 
			// multiEditorRowProperties14
			// 
			resources.ApplyResources(this.multiEditorRowProperties14, "multiEditorRowProperties14");
			this.multiEditorRowProperties14.FieldName = "BodyValues";
			this.multiEditorRowProperties14.Name = "multiEditorRowProperties14";
			// 
			// category1
			// 
			this.category1.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceGetItemsGetItemsXPathRow});
			resources.ApplyResources(this.category1, "category1");
			this.category1.Name = "category1";
			this.category1.Properties.Caption = resources.GetString("category1.Properties.Caption");
			// 
			// dbWebServiceGetItemsGetItemsXPathRow
			// 
			this.dbWebServiceGetItemsGetItemsXPathRow.Name = "dbWebServiceGetItemsGetItemsXPathRow";
			this.dbWebServiceGetItemsGetItemsXPathRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsGetItemsXPathRow.Properties.Caption");
			this.dbWebServiceGetItemsGetItemsXPathRow.Properties.FieldName = "GetItemsXPath";
			// 
			// category2
			// 
			this.category2.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.dbWebServiceGetItemsOffsetMethodRow,
            this.dbWebServiceGetItemsRequestItemsMaxCountRow,
            this.dbWebServiceGetItemsNextPageTokenXPath,
            this.dbWebServiceGetItemsLastPageXPathRow});
			this.category2.Name = "category2";
			this.category2.Properties.Caption = resources.GetString("category2.Properties.Caption");
			// 
			// dbWebServiceGetItemsOffsetMethodRow
			// 
			this.dbWebServiceGetItemsOffsetMethodRow.Name = "dbWebServiceGetItemsOffsetMethodRow";
			this.dbWebServiceGetItemsOffsetMethodRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsOffsetMethodRow.Properties.Caption");
			this.dbWebServiceGetItemsOffsetMethodRow.Properties.FieldName = "OffsetMethod";
			// 
			// dbWebServiceGetItemsRequestItemsMaxCountRow
			// 
			this.dbWebServiceGetItemsRequestItemsMaxCountRow.Name = "dbWebServiceGetItemsRequestItemsMaxCountRow";
			this.dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.Caption");
			this.dbWebServiceGetItemsRequestItemsMaxCountRow.Properties.FieldName = "RequestItemsMaxCount";
			// 
			// dbWebServiceGetItemsNextPageTokenXPath
			// 
			this.dbWebServiceGetItemsNextPageTokenXPath.Name = "dbWebServiceGetItemsNextPageTokenXPath";
			this.dbWebServiceGetItemsNextPageTokenXPath.Properties.Caption = resources.GetString("dbWebServiceGetItemsNextPageTokenXPath.Properties.Caption");
			this.dbWebServiceGetItemsNextPageTokenXPath.Properties.FieldName = "NextPageTokenXPath";
			// 
			// dbWebServiceGetItemsLastPageXPathRow
			// 
			this.dbWebServiceGetItemsLastPageXPathRow.Name = "dbWebServiceGetItemsLastPageXPathRow";
			this.dbWebServiceGetItemsLastPageXPathRow.Properties.Caption = resources.GetString("dbWebServiceGetItemsLastPageXPathRow.Properties.Caption");
			this.dbWebServiceGetItemsLastPageXPathRow.Properties.FieldName = "LastPageXPath";
			// 
			// category17
			// 
			this.category17.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.xslStyleSheetRow});
			this.category17.Name = "category17";
			this.category17.Properties.Caption = resources.GetString("category17.Properties.Caption");
			// 
			// xslStyleSheetRow
			// 
			this.xslStyleSheetRow.Name = "xslStyleSheetRow";
			this.xslStyleSheetRow.Properties.Caption = resources.GetString("xslStyleSheetRow.Properties.Caption");
			this.xslStyleSheetRow.Properties.FieldName = "XslStyleSheet";
			this.xslStyleSheetRow.Properties.RowEdit = this.repositoryItemMemoExEdit1;
			// 
			// category23
			// 
			this.category23.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.fieldsRow});
			this.category23.Name = "category23";
			this.category23.Properties.Caption = resources.GetString("category23.Properties.Caption");
			// 
			// fieldsRow
			// 
			this.fieldsRow.Name = "fieldsRow";
			this.fieldsRow.Properties.Caption = resources.GetString("fieldsRow.Properties.Caption");
			this.fieldsRow.Properties.FieldName = "Fields";
			// 
			// dbWebServicesContactGroupCategory
			// 
			this.dbWebServicesContactGroupCategory.ChildRows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.contactGroupsDisplayNameRow,
            this.contactsGroupsMailAddressRow,
            this.contactsGroupsGroupNameRow});
			this.dbWebServicesContactGroupCategory.Name = "dbWebServicesContactGroupCategory";
			this.dbWebServicesContactGroupCategory.Properties.Caption = resources.GetString("dbWebServicesContactGroupCategory.Properties.Caption");
			// 
			// contactGroupsDisplayNameRow
			// 
			this.contactGroupsDisplayNameRow.Name = "contactGroupsDisplayNameRow";
			this.contactGroupsDisplayNameRow.Properties.Caption = resources.GetString("contactGroupsDisplayNameRow.Properties.Caption");
			this.contactGroupsDisplayNameRow.Properties.FieldName = "ContactGroupsDisplayName";
			// 
			// contactsGroupsMailAddressRow
			// 
			this.contactsGroupsMailAddressRow.Name = "contactsGroupsMailAddressRow";
			this.contactsGroupsMailAddressRow.Properties.Caption = resources.GetString("contactsGroupsMailAddressRow.Properties.Caption");
			this.contactsGroupsMailAddressRow.Properties.FieldName = "ContactsGroupsMailAddress";
			// 
			// contactsGroupsGroupNameRow
			// 
			this.contactsGroupsGroupNameRow.Name = "contactsGroupsGroupNameRow";
			this.contactsGroupsGroupNameRow.Properties.Caption = resources.GetString("contactsGroupsGroupNameRow.Properties.Caption");
			this.contactsGroupsGroupNameRow.Properties.FieldName = "ContactsGroupsGroupName";
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.sharpHintLayoutControlItem});
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(1104, 405);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.webServiceGetItemsPropertyGridControl;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(766, 368);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.propertyDescriptionControl1;
			this.layoutControlItem2.Location = new System.Drawing.Point(766, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(318, 385);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// sharpHintLayoutControlItem
			// 
			this.sharpHintLayoutControlItem.Control = this.labelControl1;
			this.sharpHintLayoutControlItem.Location = new System.Drawing.Point(0, 368);
			this.sharpHintLayoutControlItem.Name = "sharpHintLayoutControlItem";
			this.sharpHintLayoutControlItem.Size = new System.Drawing.Size(766, 17);
			this.sharpHintLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.sharpHintLayoutControlItem.TextVisible = false;
			// 
			// ribbonControl1
			// 
			this.ribbonControl1.ApplicationButtonDropDownControl = this.applicationMenu1;
			resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
			this.ribbonControl1.EmptyAreaImageOptions.ImagePadding = new System.Windows.Forms.Padding(20, 21, 20, 21);
			this.ribbonControl1.ExpandCollapseItem.Id = 0;
			this.ribbonControl1.Images = this.svgImageCollectionSmall;
			this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.editBodyButtonItem,
            this.editXsltButtonItem,
            this.showExampleButtonItem,
            this.showResponseButtonItem,
            this.showResponseDataTransformedButtonItem,
            this.showResponseDataGridButtonItem,
            this.readFieldsButtonItem,
            this.saveAsTemplateButtonItem,
            this.openTemplateButtonItem,
            this.maxRequestCountBarEditItem});
			this.ribbonControl1.LargeImages = this.svgImageCollectionLarge;
			this.ribbonControl1.MaxItemId = 11;
			this.ribbonControl1.Name = "ribbonControl1";
			this.ribbonControl1.OptionsMenuMinWidth = 220;
			this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
			this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.maxCountItemSpinEdit});
			this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2022;
			this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbonControl1.ShowQatLocationSelector = false;
			this.ribbonControl1.ShowToolbarCustomizeItem = false;
			this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
			// 
			// svgImageCollectionSmall
			// 
			this.svgImageCollectionSmall.Add("document-text-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.document-text-edit"))));
			this.svgImageCollectionSmall.Add("internet-browse", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-browse"))));
			this.svgImageCollectionSmall.Add("internet-browse-script", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-browse-script"))));
			this.svgImageCollectionSmall.Add("internet-browse-table", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-browse-table"))));
			this.svgImageCollectionSmall.Add("internet-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.internet-open"))));
			this.svgImageCollectionSmall.Add("list-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.list-update"))));
			this.svgImageCollectionSmall.Add("script-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.script-edit"))));
			this.svgImageCollectionSmall.Add("open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.open"))));
			this.svgImageCollectionSmall.Add("save-as-template", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionSmall.save-as-template"))));
			// 
			// editBodyButtonItem
			// 
			resources.ApplyResources(this.editBodyButtonItem, "editBodyButtonItem");
			this.editBodyButtonItem.Id = 1;
			this.editBodyButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("editBodyButtonItem.ImageOptions.ImageIndex")));
			this.editBodyButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("editBodyButtonItem.ImageOptions.LargeImageIndex")));
			this.editBodyButtonItem.Name = "editBodyButtonItem";
			this.editBodyButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editBodyButtonItem_ItemClick);
			// 
			// editXsltButtonItem
			// 
			resources.ApplyResources(this.editXsltButtonItem, "editXsltButtonItem");
			this.editXsltButtonItem.Id = 2;
			this.editXsltButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("editXsltButtonItem.ImageOptions.ImageIndex")));
			this.editXsltButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("editXsltButtonItem.ImageOptions.LargeImageIndex")));
			this.editXsltButtonItem.Name = "editXsltButtonItem";
			this.editXsltButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.editXsltButtonItem_ItemClick);
			// 
			// showExampleButtonItem
			// 
			resources.ApplyResources(this.showExampleButtonItem, "showExampleButtonItem");
			this.showExampleButtonItem.Id = 3;
			this.showExampleButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("showExampleButtonItem.ImageOptions.ImageIndex")));
			this.showExampleButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("showExampleButtonItem.ImageOptions.LargeImageIndex")));
			this.showExampleButtonItem.Name = "showExampleButtonItem";
			this.showExampleButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showExampleButtonItem_ItemClick);
			// 
			// showResponseButtonItem
			// 
			resources.ApplyResources(this.showResponseButtonItem, "showResponseButtonItem");
			this.showResponseButtonItem.Id = 4;
			this.showResponseButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("showResponseButtonItem.ImageOptions.ImageIndex")));
			this.showResponseButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("showResponseButtonItem.ImageOptions.LargeImageIndex")));
			this.showResponseButtonItem.Name = "showResponseButtonItem";
			this.showResponseButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showResponseButtonItem_ItemClick);
			// 
			// showResponseDataTransformedButtonItem
			// 
			resources.ApplyResources(this.showResponseDataTransformedButtonItem, "showResponseDataTransformedButtonItem");
			this.showResponseDataTransformedButtonItem.Id = 5;
			this.showResponseDataTransformedButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("showResponseDataTransformedButtonItem.ImageOptions.ImageIndex")));
			this.showResponseDataTransformedButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("showResponseDataTransformedButtonItem.ImageOptions.LargeImageIndex")));
			this.showResponseDataTransformedButtonItem.Name = "showResponseDataTransformedButtonItem";
			this.showResponseDataTransformedButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showResponseDataTransformedButtonItem_ItemClick);
			// 
			// showResponseDataGridButtonItem
			// 
			resources.ApplyResources(this.showResponseDataGridButtonItem, "showResponseDataGridButtonItem");
			this.showResponseDataGridButtonItem.Id = 6;
			this.showResponseDataGridButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("showResponseDataGridButtonItem.ImageOptions.ImageIndex")));
			this.showResponseDataGridButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("showResponseDataGridButtonItem.ImageOptions.LargeImageIndex")));
			this.showResponseDataGridButtonItem.Name = "showResponseDataGridButtonItem";
			this.showResponseDataGridButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showResponseDataGridButtonItem_ItemClick);
			// 
			// readFieldsButtonItem
			// 
			resources.ApplyResources(this.readFieldsButtonItem, "readFieldsButtonItem");
			this.readFieldsButtonItem.Id = 7;
			this.readFieldsButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("readFieldsButtonItem.ImageOptions.ImageIndex")));
			this.readFieldsButtonItem.ImageOptions.LargeImageIndex = ((int)(resources.GetObject("readFieldsButtonItem.ImageOptions.LargeImageIndex")));
			this.readFieldsButtonItem.Name = "readFieldsButtonItem";
			this.readFieldsButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.readFieldsButtonItem_ItemClick);
			// 
			// saveAsTemplateButtonItem
			// 
			resources.ApplyResources(this.saveAsTemplateButtonItem, "saveAsTemplateButtonItem");
			this.saveAsTemplateButtonItem.Id = 8;
			this.saveAsTemplateButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("saveAsTemplateButtonItem.ImageOptions.ImageIndex")));
			this.saveAsTemplateButtonItem.Name = "saveAsTemplateButtonItem";
			this.saveAsTemplateButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveAsTemplateButtonItem_ItemClick);
			// 
			// openTemplateButtonItem
			// 
			resources.ApplyResources(this.openTemplateButtonItem, "openTemplateButtonItem");
			this.openTemplateButtonItem.Id = 9;
			this.openTemplateButtonItem.ImageOptions.ImageIndex = ((int)(resources.GetObject("openTemplateButtonItem.ImageOptions.ImageIndex")));
			this.openTemplateButtonItem.Name = "openTemplateButtonItem";
			this.openTemplateButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openTemplateButtonItem_ItemClick);
			// 
			// maxRequestCountBarEditItem
			// 
			resources.ApplyResources(this.maxRequestCountBarEditItem, "maxRequestCountBarEditItem");
			this.maxRequestCountBarEditItem.Edit = this.maxCountItemSpinEdit;
			this.maxRequestCountBarEditItem.EditValue = 100;
			this.maxRequestCountBarEditItem.Id = 10;
			this.maxRequestCountBarEditItem.Name = "maxRequestCountBarEditItem";
			// 
			// maxCountItemSpinEdit
			// 
			this.maxCountItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(this.maxCountItemSpinEdit, "maxCountItemSpinEdit");
			this.maxCountItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("maxCountItemSpinEdit.Buttons"))))});
			this.maxCountItemSpinEdit.EditFormat.FormatString = "0";
			this.maxCountItemSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.maxCountItemSpinEdit.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.maxCountItemSpinEdit.IsFloatValue = false;
			this.maxCountItemSpinEdit.MaskSettings.Set("mask", "N00");
			this.maxCountItemSpinEdit.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.maxCountItemSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.maxCountItemSpinEdit.Name = "maxCountItemSpinEdit";
			// 
			// svgImageCollectionLarge
			// 
			this.svgImageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.svgImageCollectionLarge.Add("document-text-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.document-text-edit"))));
			this.svgImageCollectionLarge.Add("internet-browse", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-browse"))));
			this.svgImageCollectionLarge.Add("internet-browse-script", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-browse-script"))));
			this.svgImageCollectionLarge.Add("internet-browse-table", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-browse-table"))));
			this.svgImageCollectionLarge.Add("internet-open", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.internet-open"))));
			this.svgImageCollectionLarge.Add("list-update", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.list-update"))));
			this.svgImageCollectionLarge.Add("script-edit", ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("svgImageCollectionLarge.script-edit"))));
			// 
			// ribbonPage1
			// 
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
			this.ribbonPage1.Name = "ribbonPage1";
			resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
			// 
			// ribbonPageGroup1
			// 
			this.ribbonPageGroup1.ItemLinks.Add(this.editBodyButtonItem);
			this.ribbonPageGroup1.ItemLinks.Add(this.editXsltButtonItem);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			resources.ApplyResources(this.ribbonPageGroup1, "ribbonPageGroup1");
			// 
			// ribbonPageGroup2
			// 
			this.ribbonPageGroup2.ItemLinks.Add(this.showExampleButtonItem);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			resources.ApplyResources(this.ribbonPageGroup2, "ribbonPageGroup2");
			// 
			// ribbonPageGroup3
			// 
			this.ribbonPageGroup3.ItemLinks.Add(this.showResponseButtonItem);
			this.ribbonPageGroup3.ItemLinks.Add(this.showResponseDataTransformedButtonItem);
			this.ribbonPageGroup3.ItemLinks.Add(this.showResponseDataGridButtonItem, true);
			this.ribbonPageGroup3.ItemLinks.Add(this.maxRequestCountBarEditItem);
			this.ribbonPageGroup3.Name = "ribbonPageGroup3";
			resources.ApplyResources(this.ribbonPageGroup3, "ribbonPageGroup3");
			// 
			// ribbonPageGroup4
			// 
			this.ribbonPageGroup4.ItemLinks.Add(this.readFieldsButtonItem);
			this.ribbonPageGroup4.Name = "ribbonPageGroup4";
			resources.ApplyResources(this.ribbonPageGroup4, "ribbonPageGroup4");
			// 
			// ribbonPage2
			// 
			this.ribbonPage2.Name = "ribbonPage2";
			resources.ApplyResources(this.ribbonPage2, "ribbonPage2");
			// 
			// applicationMenu1
			// 
			this.applicationMenu1.ItemLinks.Add(this.openTemplateButtonItem);
			this.applicationMenu1.ItemLinks.Add(this.saveAsTemplateButtonItem);
			this.applicationMenu1.Name = "applicationMenu1";
			this.applicationMenu1.Ribbon = this.ribbonControl1;
			// 
			// GetItemsPropertiesDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Controls.Add(this.ribbonControl1);
			this.IconOptions.ShowIcon = false;
			this.Name = "GetItemsPropertiesDialog";
			this.Ribbon = this.ribbonControl1;
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.webServiceGetItemsPropertyGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sharpHintLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionSmall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxCountItemSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.svgImageCollectionLarge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.applicationMenu1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

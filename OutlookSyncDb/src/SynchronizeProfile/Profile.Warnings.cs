/*
 * Checks a synchronization profile's configuration for settings that conflict or are incomplete,
 * and reports each finding as text taken from resource strings. The single method HasWarnings
 * reads the profile's sync properties, folder and connection settings, field relations and
 * attachment settings, plus the static OutlookConnection state and the license. Category-only and
 * contact-group-only profiles get a short check that stops at the first problem. Every other
 * profile runs through all checks, and each finding adds a line to a StringBuilder. The returned
 * flag is set only by warning-level findings, while several hints add text without setting it, so
 * the text can be non-empty when the method returns false.
 */
using TelteZa.SharedDb;
using DevExpress.Data.Extensions;
using DevExpress.XtraEditors;
using Infralution.Licensing;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.SharePoint.Client;
using OutlookSyncDb.Data;
using OutlookSyncDb.Licensing;
using OutlookSyncDb.LiveSync;
using OutlookSyncDb.Oem;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Shared;
using OutlookSyncDb.SynchronizeAnalysis;
using OutlookSyncDb.SynchronizeProfile.Attachments;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using System.Windows.Forms;

namespace OutlookSyncDb.SynchronizeProfile
{
    public partial class Profile : IWorkItem
    {
        /// <summary>
        /// Returns true when at least one warning-level finding exists, and hands the message text
        /// back through warnings. The early-exit branches assign either a single resource string or
        /// null. The full check path assigns the StringBuilder contents at the end, which is an
        /// empty string rather than null when nothing was found. Most field rules are built from
        /// IsFieldAssigned calls on Outlook field names, so a new mapping rule usually means
        /// another IsFieldAssigned combination below.
        /// </summary>
        public bool HasWarnings(out string warnings)
		{
			// Starts false and is only ever switched to true. No check resets it, so a single
			// warning-level finding decides the final return.
			bool result = false;
			// Collects every message of the full check path, one AppendLine per finding, so the
			// order of the checks below is the order the user sees.
			StringBuilder stringBuilder = new StringBuilder();
			// The category-only mode never uses the StringBuilder: it either returns at once or
			// falls through to the final return with a single message.
			if (this.SyncProperties.Direction == SyncDirection.OnlyCategoriesSync)
			{
				// A negative index means no category sync group is chosen; zero and above select a
				// group.
				if (this.SyncProperties.CategorySyncGroupIndex >= 0)
				{
					if (this.LiveSync)
					{
						warnings = OutlookSyncDb.Properties.Resources.OnlyCategoriesSyncWithLiveSyncNotAllowed;
						return true;
					}
					// The automatic mode index passes the non-negative test above but is still
					// reported in category-only mode.
					if (this.SyncProperties.CategorySyncGroupIndex == CategoriesSync.CategoriesSyncProperties.AutoModeIndex)
					{
						warnings = OutlookSyncDb.Properties.Resources.OnlyCategoriesSyncWithReadFromDataWarning;
						return true;
					}
					// No problem was found for category-only sync. Here warnings is null, not an
					// empty string.
					warnings = null;
					return false;
				}
				else
				{
					// Does not return here. result becomes true and control drops to the final
					// return statement, skipping the whole else branch.
					warnings = OutlookSyncDb.Properties.Resources.NoCategoriesSyncGroupSelected;
					result = true;
				}
			}
			else
			{
				// Contact group sync requires the folder of whichever connector is active to hold
				// contacts. The folder object of the inactive connector is not read. When this
				// check fails, the method stops before any other check runs.
				if (this.SyncProperties.ContactGroupSyncEnabled && ((OutlookConnection.OutlookConnectorType == ConnectorType.Ews && this.EwsFolder.DefaultItemType != OutlookItemType.olContactItem) || (OutlookConnection.OutlookConnectorType == ConnectorType.Rdo && this.RdoFolder.DefaultItemType != OutlookItemType.olContactItem)))
				{
					warnings = OutlookSyncDb.Properties.Resources.ContactGroupOnlyContactFolder;
					return true;
				}
				// Contact-group-only profiles only need contact group sync switched on and live
				// sync off. Both outcomes return, so all mapping, database and attachment checks
				// below are skipped for this direction.
				if (this.SyncProperties.Direction == SyncDirection.OnlyContactGroupsSync)
				{
					if (!this.SyncProperties.ContactGroupSyncEnabled)
					{
						warnings = OutlookSyncDb.Properties.Resources.ContactGroupDisabled;
						return true;
					}
					if (this.LiveSync)
					{
						warnings = OutlookSyncDb.Properties.Resources.OnlyContactGroupNoLiveSync;
						return true;
					}
					warnings = null;
					return false;
				}
				else
				{
					// Without a folder for the active connector, the item-type comparison in the
					// else part is skipped, so only the missing-folder message appears.
					if ((OutlookConnection.OutlookConnectorType == ConnectorType.Rdo && !this.RdoFolder.IsSet) || (OutlookConnection.OutlookConnectorType == ConnectorType.Ews && !this.EwsFolder.IsSet))
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ProfileWarningNoFolderSelected);
						result = true;
					}
					else
					{
						// When the specialized field set declares an item type, the folder's
						// default item type must match it. The message receives the expected type
						// first and the folder's type second.
						if (this.OemFields != null && this.OemFields.GetSpezialized<OemFields>() is IOemFieldItemType)
						{
							OutlookItemType itemType = ((IOemFieldItemType)this.OemFields.GetSpezialized<OemFields>()).ItemType;
							if (OutlookConnection.OutlookConnectorType == ConnectorType.Rdo && this.RdoFolder.DefaultItemType != itemType)
							{
								stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.WrongFolderTypeXY, itemType, this.RdoFolder.DefaultItemType));
								result = true;
							}
							if (OutlookConnection.OutlookConnectorType == ConnectorType.Ews && this.EwsFolder.DefaultItemType != itemType)
							{
								stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.WrongFolderTypeXY, itemType, this.EwsFolder.DefaultItemType));
								result = true;
							}
						}
					}
					// Applies only when the connection flag EwsKerioRestrictions is set and EWS is
					// the connector. Each of the following settings produces its own line, so
					// several of them can appear together.
					if (OutlookConnection.EwsKerioRestrictions && OutlookConnection.OutlookConnectorType == ConnectorType.Ews)
					{
						if (this.EwsFolder.FolderMethod == FolderResolveMethodEws.SubFolder || this.EwsFolder.FolderMethod == FolderResolveMethodEws.PublicSubFolder)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.GenerateSubFolderNotAllowedKerioConnect);
							result = true;
						}
						if (this.DynamicProfileSettings.GenerateSubFolderProfiles)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.GenerateSubFolderProfilesNotAllowedKerioConnect);
							result = true;
						}
						// Under these restrictions, any server schema other than Exchange2007_SP1
						// is reported.
						if (OutlookConnection.EwsServerVersion != ExchangeVersion.Exchange2007_SP1)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WrongSchemaForKerioConnect);
							result = true;
						}
						// Any of three date filter forms counts: a non-empty age filter, a fixed
						// date filter value, or a dynamic date filter that is not only whitespace.
						if (!string.IsNullOrEmpty(this.EwsFolder.AgeFilter) || this.EwsFolder.DateFilter.HasValue || !string.IsNullOrWhiteSpace(this.EwsFolder.DynDateFilter))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.DateFilterNotAllowedForKerioConnect);
							result = true;
						}
						if (this.ContactLinkSettings.ContactProfileUid != Guid.Empty)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ContactLinkeNotAllowedForKerioConnect);
							result = true;
						}
						if (this.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.MsCrmNotAllowedForKerioConnect);
							result = true;
						}
					}
					// These three checks form an else-if chain, so only the first missing item is
					// reported: no connection string takes precedence over no table, which takes
					// precedence over no primary key. The first two apply only to SQL connections.
					// The primary key check is reached for any connection method.
					if (string.IsNullOrEmpty(this.DbConnection.ConnectionStringDecryptedResolved) && this.DbConnectionMethod == DbConnectionMethod.SQL)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ProfileWarningNoDbSelected);
						result = true;
					}
					else if (this.Table.TableOrView == null && !this.Table.UseUserdefinedSqlCommand && this.DbConnectionMethod == DbConnectionMethod.SQL)
					{
						// A user-defined SQL command takes the place of a table or view, so a
						// missing table is not reported in that case.
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ProfileWarningNoTable);
						result = true;
					}
					else if (!this.PkProperties.HasPrimaryKeyField())
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ProfileWarningNoPk);
						result = true;
					}
					// Without any standard or user field relation there is nothing to compare, and
					// the whole field-level block below is skipped. Only the attachment and
					// connection checks further down still run.
					if (this.StdFieldRelations.AssignedFullList.Count < 1 && this.UserFieldRelations.AssignedList.Count < 1)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ProfileWarningNoRelations);
						result = true;
					}
					else
					{
						// Database fields that take part in a relation, used by the primary key
						// test and the duplicate test below.
						List<DbFieldProperties> assignedDbFields = this.GetAssignedDbFields();
						// When records are written to the database and the key is not generated by
						// the database, the key column must be one of the mapped fields so that
						// its value can come from Outlook.
						if (!this.PkProperties.PkIsAutoValue && !assignedDbFields.Contains(this.PkProperties.PrimaryKeyField) && (this.SyncProperties.Direction == SyncDirection.FromOutlookToDb || this.SyncProperties.Direction == SyncDirection.Both))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.PrimaryKeyMustBeIntegrated);
							result = true;
						}
						if (this.DbConnectionMethod == DbConnectionMethod.SQL)
						{
							if (this.PkProperties.PkIsAutoValue && !this.PkProperties.HasTempKeyField() && !this.Table.UseUserdefinedSqlCommand && (this.SyncProperties.Direction == SyncDirection.FromOutlookToDb || this.SyncProperties.Direction == SyncDirection.Both))
							{
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.TempFieldNotSelected);
								result = true;
							}
							if (this.PkProperties.PkIsAutoValue && this.PkProperties.PrimaryKeyField.Equals(this.PkProperties.TempKeyField) && (this.SyncProperties.Direction == SyncDirection.FromOutlookToDb || this.SyncProperties.Direction == SyncDirection.Both))
							{
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.PrimaryKeyAndTempEqual);
								result = true;
							}
							if (this.Table.UseUserdefinedSqlCommand)
							{
								// A user-defined update command without the PK placeholder is
								// reported only if updates toward the database can actually
								// happen. That means the direction writes to the database, no
								// dynamic suppression is configured, and updates are not
								// suppressed. A null command is not checked. The delete command
								// below follows the same rule.
								if ((this.SyncProperties.Direction == SyncDirection.Both || this.SyncProperties.Direction == SyncDirection.FromOutlookToDb) && !this.SyncProperties.HasDynSuppressProperties && !this.SyncProperties.SuppressUpdateToDb && this.UserdefinedSqlCommands.UpdateCommand != null && !this.UserdefinedSqlCommands.UpdateCommand.Contains(SqlCmdTextBuilder.GetPlaceHolderName("PK")))
								{
									stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.UpdateCmdNoPk, SqlCmdTextBuilder.GetPlaceHolderName("PK")));
									result = true;
								}
								if ((this.SyncProperties.Direction == SyncDirection.Both || this.SyncProperties.Direction == SyncDirection.FromOutlookToDb) && !this.SyncProperties.HasDynSuppressProperties && !this.SyncProperties.SuppressDeleteToDb && this.UserdefinedSqlCommands.DeleteCommand != null && !this.UserdefinedSqlCommands.DeleteCommand.Contains(SqlCmdTextBuilder.GetPlaceHolderName("PK")))
								{
									stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.DeleteCmdNoPk, SqlCmdTextBuilder.GetPlaceHolderName("PK")));
									result = true;
								}
							}
						}
						if (this.SyncProperties.Direction == SyncDirection.FromOutlookToDb || this.SyncProperties.Direction == SyncDirection.Both)
						{
							// Groups the mapped database fields by column name. Each name mapped
							// more than once yields one line: for example, two relations writing
							// to a column Col give a single DuplicateRelation line naming Col.
							foreach (IGrouping<string, DbFieldProperties> grouping in from a in assignedDbFields
																					 group a by a.Name)
							{
								if (grouping.Count<DbFieldProperties>() > 1)
								{
									stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.DuplicateRelation, grouping.Key));
									result = true;
								}
							}
						}
						// When both the Outlook folder filter and the table filter are set, the
						// message depends on whether changes flow both ways. That happens directly
						// with Both, or through OverrideDestinationChanges on a one-way sync. Both
						// messages are hints and leave result unchanged.
						if (!string.IsNullOrEmpty(this.RdoFolder.FilterText) && !string.IsNullOrEmpty(this.Table.FilterText) && (this.SyncProperties.Direction == SyncDirection.Both || ((this.SyncProperties.Direction == SyncDirection.FromDbToOutlook || this.SyncProperties.Direction == SyncDirection.FromOutlookToDb) && this.SyncProperties.OverrideDestinationChanges)))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.DuplicateFilterWarning);
						}
						else if (!string.IsNullOrEmpty(this.RdoFolder.FilterText) && !string.IsNullOrEmpty(this.Table.FilterText))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.FilterOnOtherSiteWarning);
						}
						// The remaining field combination checks cover writes toward Outlook,
						// where a composite field and its split parts would fill the same Outlook
						// value.
						if (this.SyncProperties.Direction == SyncDirection.FromDbToOutlook || this.SyncProperties.Direction == SyncDirection.Both)
						{
							// Phone field prefixes. Each is combined with "Number" for the full
							// number and with three suffixes for its split parts.
							string[] phoneFields = new string[]
							{
								"BusinessTelephone",
								"HomeTelephone",
								"BusinessFax",
								"MobileTelephone"
							};
							for (int i = 0; i < phoneFields.Length; i++)
							{
								string phoneField = phoneFields[i];
								// The full number plus any split part is reported as simultaneous
								// use. Without the full number, the split parts must be all three
								// or none: for example, only BusinessTelephoneNumberAreaCode
								// assigned gives NumberSplitWarning for BusinessTelephone.
								if (this.IsFieldAssigned(string.Format("{0}Number", phoneField)))
								{
									if (this.IsFieldAssigned(string.Format("{0}NumberCountryCode", phoneField)) || this.IsFieldAssigned(string.Format("{0}NumberAreaCode", phoneField)) || this.IsFieldAssigned(string.Format("{0}NumberSubscriberAndExtensionNumber", phoneField)))
									{
										result = true;
										stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.NumberSimWarning, phoneField));
									}
								}
								else if ((this.IsFieldAssigned(string.Format("{0}NumberCountryCode", phoneField)) || this.IsFieldAssigned(string.Format("{0}NumberAreaCode", phoneField)) || this.IsFieldAssigned(string.Format("{0}NumberSubscriberAndExtensionNumber", phoneField))) && (!this.IsFieldAssigned(string.Format("{0}NumberCountryCode", phoneField)) || !this.IsFieldAssigned(string.Format("{0}NumberAreaCode", phoneField)) || !this.IsFieldAssigned(string.Format("{0}NumberSubscriberAndExtensionNumber", phoneField))))
								{
									result = true;
									stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.NumberSplitWarning, phoneField));
								}
							}
							// Address prefixes. The checks in this loop are an else-if chain
							// ordered by precedence. Each prefix gets at most one message from the
							// chain, plus the independent house number check at the end of the
							// loop.
							foreach (string addressField in new string[]
							{
								"Business",
								"Home",
								"Other",
								"Mailing"
							})
							{
								// The full street field excludes every split street field, every
								// address line field and every house number field.
								if (this.IsFieldAssigned(string.Format("{0}AddressStreet", addressField)))
								{
									if (this.IsFieldAssigned(string.Format("{0}AddressStreetWithoutHouseNumber", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressLine1", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressLine2", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressLine3", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressHouseNumberWithoutExtension", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressHouseNumberExtension", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressHouseNumber", addressField)))
									{
										result = true;
										stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressStreetWarning, addressField));
									}
								}
								else if (this.IsFieldAssigned(string.Format("{0}AddressLine1", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressLine2", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressLine3", addressField)))
								{
									// Without a full street, the three address lines must be used
									// together or not at all.
									if (!this.IsFieldAssigned(string.Format("{0}AddressLine1", addressField)) || !this.IsFieldAssigned(string.Format("{0}AddressLine2", addressField)) || !this.IsFieldAssigned(string.Format("{0}AddressLine3", addressField)))
									{
										result = true;
										stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressLinesWarning, addressField));
									}
								}
								else if (this.IsFieldAssigned(string.Format("{0}AddressStreetWithoutHouseNumber", addressField)))
								{
									// A street without house number needs a house number, given
									// either as the full house number field or as both split
									// parts. Exactly one split part gives the extended message,
									// and none gives the plain one. For example, Home with
									// HomeAddressStreetWithoutHouseNumber and
									// HomeAddressHouseNumberWithoutExtension only yields
									// AddressHouseNumberWarningEx for Home.
									if (!this.IsFieldAssigned(string.Format("{0}AddressHouseNumber", addressField)))
									{
										if (this.IsFieldAssigned(string.Format("{0}AddressHouseNumberWithoutExtension", addressField)) ^ this.IsFieldAssigned(string.Format("{0}AddressHouseNumberExtension", addressField)))
										{
											result = true;
											stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressHouseNumberWarningEx, addressField));
										}
										else if (!this.IsFieldAssigned(string.Format("{0}AddressHouseNumberWithoutExtension", addressField)) && !this.IsFieldAssigned(string.Format("{0}AddressHouseNumberExtension", addressField)))
										{
											result = true;
											stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressHouseNumberWarning, addressField));
										}
									}
								}
								else if (this.IsFieldAssigned(string.Format("{0}AddressHouseNumber", addressField)))
								{
									// A full house number without the matching street without
									// house number is reported. The branch below does the same for
									// split house number parts.
									result = true;
									stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressHouseNumberWarning, addressField));
								}
								else if (this.IsFieldAssigned(string.Format("{0}AddressHouseNumberWithoutExtension", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressHouseNumberExtension", addressField)))
								{
									result = true;
									stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressHouseNumberWarningEx, addressField));
								}
								// Runs for every prefix regardless of the chain above. Split house
								// number parts together with the full house number are reported as
								// simultaneous use.
								if (this.IsFieldAssigned(string.Format("{0}AddressHouseNumberWithoutExtension", addressField)) || this.IsFieldAssigned(string.Format("{0}AddressHouseNumberExtension", addressField)))
								{
									if (this.IsFieldAssigned(string.Format("{0}AddressHouseNumber", addressField)))
									{
										result = true;
										stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.AddressHouseNumberWarningSim, addressField));
									}
								}
							}
							// Start, End and ReminderTime follow one pattern: the combined field
							// excludes its _Date and _Time halves, and without it the halves must
							// come as a pair. For example, only End_Date assigned gives
							// EndTimeWarning.
							if (this.IsFieldAssigned("Start"))
							{
								if (this.IsFieldAssigned("Start_Date") || this.IsFieldAssigned("Start_Time"))
								{
									result = true;
									stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.StartWarning);
								}
							}
							else if ((this.IsFieldAssigned("Start_Date") && !this.IsFieldAssigned("Start_Time")) || (!this.IsFieldAssigned("Start_Date") && this.IsFieldAssigned("Start_Time")))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.StartTimeWarning);
							}
							if (this.IsFieldAssigned("End"))
							{
								if (this.IsFieldAssigned("End_Date") || this.IsFieldAssigned("End_Time"))
								{
									result = true;
									stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.EndWarning);
								}
							}
							else if ((this.IsFieldAssigned("End_Date") && !this.IsFieldAssigned("End_Time")) || (!this.IsFieldAssigned("End_Date") && this.IsFieldAssigned("End_Time")))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.EndTimeWarning);
							}
							if (this.IsFieldAssigned("ReminderTime"))
							{
								if (this.IsFieldAssigned("ReminderTime_Date") || this.IsFieldAssigned("ReminderTime_Time"))
								{
									result = true;
									stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ReminderWarning);
								}
							}
							else if ((this.IsFieldAssigned("ReminderTime_Date") && !this.IsFieldAssigned("ReminderTime_Time")) || (!this.IsFieldAssigned("ReminderTime_Date") && this.IsFieldAssigned("ReminderTime_Time")))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ReminderTimeWarning);
							}
							// Name1 or Name2 is reported when assigned together with LastName,
							// FirstName or CompanyName. Otherwise Name1 and Name2 must be assigned
							// as a pair.
							if (this.IsFieldAssigned("LastName") || this.IsFieldAssigned("FirstName") || this.IsFieldAssigned("CompanyName"))
							{
								if (this.IsFieldAssigned("Name1") || this.IsFieldAssigned("Name2"))
								{
									result = true;
									stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.Name12Warning);
								}
							}
							else if ((this.IsFieldAssigned("Name1") && !this.IsFieldAssigned("Name2")) || (!this.IsFieldAssigned("Name1") && this.IsFieldAssigned("Name2")))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.NameWarning);
							}
							// The two DevExpress binary fields are required as a pair. Assigning
							// exactly one of them is reported.
							if ((this.IsFieldAssigned("DevExpressBlobRecurrenceInfo") && !this.IsFieldAssigned("DevExpressBinSchedulerOptions")) || (!this.IsFieldAssigned("DevExpressBlobRecurrenceInfo") && this.IsFieldAssigned("DevExpressBinSchedulerOptions")))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.DevExpressBinWarning);
							}
							if (this.IsFieldAssigned("FileUnderId") && this.IsFieldAssigned("FileUnderIdReplacement"))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.FileUnderIdWarning);
							}
							// In a public folder store, moving deleted items to Deleted Items is
							// reported as an invalid delete method. Only RdoFolder's store kind is
							// read here.
							if (this.RdoFolder.StoreKind == StoreKind.skPublicFolders && this.SyncProperties.OutlookDeleteFlag == DeleteFlag.MoveToDeletedItem)
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.DeleteMethodIsNotValid);
							}
						}
						// With MicrosoftCrmAdditionalUpdateSynchronization, the folder of the
						// active connector must be resolved as the default folder. For EWS, an
						// autodiscover address must also be filled in.
						if (this.SyncProperties.MicrosoftCrmAdditionalUpdateSynchronization)
						{
							if ((this.RdoFolder.FolderMethod != FolderResolveMethod.DefaultFolder && OutlookConnection.OutlookConnectorType == ConnectorType.Rdo) || (this.EwsFolder.FolderMethod != FolderResolveMethodEws.DefaultFolder && OutlookConnection.OutlookConnectorType == ConnectorType.Ews))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.MsCrmOnlyWithDefaultFolder);
							}
							// A missing cache file is only a hint. The message includes the
							// expected path, and result is not set.
							if (!MsCrmOutlookSyncCache.OutlookClientIsAvailable)
							{
								stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.MsCrmSyncCacheFileNotPresent, MsCrmOutlookSyncCache.OutlookSyncCachePath));
							}
							if (OutlookConnection.OutlookConnectorType == ConnectorType.Ews && string.IsNullOrEmpty(OutlookConnection.EwsAutodiscoverEmailAddress))
							{
								result = true;
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.YouMustFillTheAutodiscoverMailAddress);
							}
						}
						// Hint only: the XML recurrence field without RecurrenceType does not set
						// result.
						if (this.IsFieldAssigned("DevExpressXmlRecurrenceInfo") && !this.IsFieldAssigned("RecurrenceType"))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.IfYouUseTheDevExpressSchedulerComponentYou);
						}
						// Both flags are set in one pass over the nine Cxri fields. Both being
						// true means the set is only partly assigned, which is reported; all nine
						// assigned or none assigned passes.
						bool anyCxriFieldAssigned = false;
						bool anyCxriFieldMissing = false;
						foreach (string fieldName in new string[]
						{
							"CxriCount",
							"CxriDayNumber",
							"CxriDayType",
							"CxriFinish",
							"CxriIsRecurrence",
							"CxriOccurDays",
							"CxriPeriodicity",
							"CxriRecurrence",
							"CxriStart"
						})
						{
							if (this.IsFieldAssigned(fieldName))
							{
								anyCxriFieldAssigned = true;
							}
							if (!this.IsFieldAssigned(fieldName))
							{
								anyCxriFieldMissing = true;
							}
						}
						if (anyCxriFieldAssigned && anyCxriFieldMissing)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningNotAllCxriFields);
							result = true;
						}
						// EWS appointment folders that normalize all-day events must have the
						// AllDayEvent field mapped.
						if (OutlookConnection.OutlookConnectorType == ConnectorType.Ews && this.EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem && this.EwsFolder.NormalizeAllDayEvent && !IsFieldAssigned("AllDayEvent"))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.AllDayFieldRequiered);
							result = true;
						}
						// ### BODY FIELD check ### //
						var bodyfields = Enumerable.Range(1, Common.BodyFieldSettings.FieldCount).Select(n => IsFieldAssigned("BodyField" + n.ToString().PadLeft(2, '0'))).ToArray();
						// bodyfields holds one flag per BodyField01, BodyField02 and so on,
						// numbered with two digits. TakeWhile keeps the leading run of assigned
						// fields, so the assigned fields must form an unbroken run starting at 01.
						// For example, with 01, 02 and 04 assigned the run has length 2, the
						// remaining flags still contain 04, and BodyFieldsNotSortedLinked is
						// added.
						var attachedItems = bodyfields.TakeWhile(x => x).ToArray();
						var countOfAttachedItems = attachedItems.Count();
						// Alle folgenden Items müssen false sein
						if (!bodyfields.Skip(countOfAttachedItems).All(x => x == false))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.BodyFieldsNotSortedLinked);
						}
						else if (this.SyncProperties.Direction != SyncDirection.FromOutlookToDb && attachedItems.Count() > 0)
						{
							// Checked only when the body fields are contiguous. Body fields
							// written toward Outlook together with Body or HTMLBody produce a
							// hint. Neither body field message sets result.
							if (IsFieldAssigned("HTMLBody") || IsFieldAssigned("Body"))
                            {
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.BodyFieldsAndBodyAssigned);
							}
						}
					}
				}
				// Attachment checks run only for SQL connections with attachment sync switched on.
				// They are also limited to the ordinary sync directions, because the category and
				// contact-group branches returned earlier.
				if (DbConnectionMethod == DbConnectionMethod.SQL && AttachmentSettings.IsActivated)
				{
					if (AttachmentSettings.Table == null)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncNoTable);
						result = true;
					}
					if (!AttachmentSettings.ItemKeyFieldIsSet)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncNoKeyField);
						result = true;
					}
					if (!AttachmentSettings.NumberFieldIsSet)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncNoNumberField);
						result = true;
					}
					if (!AttachmentSettings.NameFieldIsSet)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncNoNameField);
						result = true;
					}
					// A data field is required only for the sync types that store the content in
					// the database, Base64Coded and BinaryBlob.
					if (!AttachmentSettings.DataFieldIsSet && (AttachmentSettings.SyncType == SyncType.Base64Coded || AttachmentSettings.SyncType == SyncType.BinaryBlob))
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncNoDataField);
						result = true;
					}
					// Hint only: a folder path and a data field set together do not set result.
					if (AttachmentSettings.FolderPathIsSet && AttachmentSettings.DataFieldIsSet)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncFolderAndDataField);
					}
					// On an Exchange2007_SP1 schema, the last-modified, size and inline attachment
					// fields are reported.
					if (OutlookConnection.OutlookConnectorType == ConnectorType.Ews && OutlookConnection.EwsServerVersion == ExchangeVersion.Exchange2007_SP1 && (AttachmentSettings.LastModifiedTimeFieldIsSet || AttachmentSettings.SizeFieldIsSet || AttachmentSettings.IsInlineFieldIsSet))
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.InvalidAttachmentFieldForExchange2007);
						result = true;
					}
					// For converting content ids to file paths, the conditions are checked in
					// order and only the first failure is reported. HTMLBody must not be always
					// overwritten toward Outlook, must be mapped, and must be written to the
					// database only for new items. The connection must also provide
					// ModifyBodyForImgAttachmentsScript.
					if (AttachmentSettings.ConvertCidToFilePath)
					{
						if (SyncProperties.Direction != SyncDirection.FromOutlookToDb && StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "HTMLBody")?.ToOutlookBehaviour == TransmissionBehaviour.Always)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ConvertContentIdNotAllowed1);
							result = true;
						}
                        else if (!IsFieldAssigned("HTMLBody"))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ConvertContentIdNotAllowed2);
							result = true;
						}
						else if (StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "HTMLBody")?.ToDbBehaviour != TransmissionBehaviour.OnlyNew)
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ConvertContentIdNotAllowed3);
							result = true;
						}
                        else if (string.IsNullOrEmpty(DbConnection.ModifyBodyForImgAttachmentsScript))
						{
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.ConvertContentIdNotAllowed4);
							result = true;
						}
					}
					// Collects the column names of every attachment field that is set, plus the
					// folder path, so that a column used for two purposes can be found.
					List<string> list = new List<string>();
					if (AttachmentSettings.NameFieldIsSet)
					{
						list.Add(AttachmentSettings.NameField);
					}
					if (AttachmentSettings.ItemKeyFieldIsSet)
					{
						list.Add(AttachmentSettings.ItemKeyField);
					}
					if (AttachmentSettings.LastModifiedTimeFieldIsSet)
					{
						list.Add(AttachmentSettings.LastModifiedTimeField);
					}
					if (AttachmentSettings.DataFieldIsSet)
					{
						list.Add(AttachmentSettings.DataField);
					}
					if (AttachmentSettings.NumberFieldIsSet)
					{
						list.Add(AttachmentSettings.NumberField);
					}
					if (AttachmentSettings.SizeFieldIsSet)
					{
						list.Add(AttachmentSettings.SizeField);
					}
					if (AttachmentSettings.ContentIdFieldIsSet)
					{
						list.Add(AttachmentSettings.ContentIdField);
					}
					if (AttachmentSettings.ContentLocationFieldIsSet)
					{
						list.Add(AttachmentSettings.ContentLocationField);
					}
					if (AttachmentSettings.ContentTypeFieldIsSet)
					{
						list.Add(AttachmentSettings.ContentTypeField);
					}
					if (AttachmentSettings.IsInlineFieldIsSet)
					{
						list.Add(AttachmentSettings.IsInlineField);
					}
					if (AttachmentSettings.FolderPathIsSet)
					{
						list.Add(AttachmentSettings.FolderPath);
					}
					// Groups identical names. Each name occurring more than once gives exactly one
					// line, however often it repeats.
					foreach (string arg in (from x in list
											group x by x).Where(x => x.Count<string>() > 1).Select(x => x.Key))
					{
						stringBuilder.AppendLine(string.Format(OutlookSyncDb.Properties.Resources.WarningAttachmentSyncDupFields, arg));
						result = true;
					}
					// Reported when MaxEwsSaveAttachmentSizeInKb is positive, attachments always
					// sync, the direction is Both, and updates to Outlook are not suppressed.
					if (OutlookConnection.MaxEwsSaveAttachmentSizeInKb > 0 && AttachmentSettings.SyncBehaviour == AttachmentSyncBehaviour.Always && SyncProperties.Direction == SyncDirection.Both && !SyncProperties.SuppressUpdateToOutlookResolved)
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.MaxAttachmentSizeWithReverseSync);
						result = true;
					}
				}
				// Category sync with an Exchange2007_SP1 schema is reported. A negative
				// CategorySyncGroupIndex means category sync is off.
				if (OutlookConnection.OutlookConnectorType == ConnectorType.Ews && OutlookConnection.EwsServerVersion == ExchangeVersion.Exchange2007_SP1 && this.SyncProperties.CategorySyncGroupIndex >= 0)
				{
					stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.CategoriesSyncNotAllowedWithExchange2007);
					result = true;
				}
				// Live sync is reported for every connector other than EWS.
				if (OutlookConnection.OutlookConnectorType != ConnectorType.Ews && this.LiveSync)
				{
					stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.LiveSyncMapiNotAllowed);
					result = true;
				}
				// Hint only: no dynamic suppression is set, all six resolved suppress flags are
				// on, and no category group is chosen, so no action would remain.
				if (string.IsNullOrWhiteSpace(this.SyncProperties.DynSuppressProperties) && this.SyncProperties.SuppressDeleteToDbResolved && this.SyncProperties.SuppressDeleteToOutlookResolved && this.SyncProperties.SuppressInsertToDbResolved && this.SyncProperties.SuppressInsertToOutlookResolved && this.SyncProperties.SuppressUpdateToDbResolved && this.SyncProperties.SuppressUpdateToOutlookResolved && this.SyncProperties.CategorySyncGroupIndex < 0)
				{
					stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.AllActionsDeactivated);
				}
				// Hint only: a GlobalAppointmentIdSqlCmd exists and the mapped GlobalAppointmentID
				// relation uses Standard or OnlyDb hashing.
				if (!string.IsNullOrEmpty(DbConnection.GlobalAppointmentIdSqlCmd) && IsFieldAssigned("GlobalAppointmentID") && (StdFieldRelations.First(x => x.OutlookField.FieldName == "GlobalAppointmentID").HashBehaviour == HashBehaviour.Standard || StdFieldRelations.First(x => x.OutlookField.FieldName == "GlobalAppointmentID").HashBehaviour == HashBehaviour.OnlyDb))
				{
					stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.GlobalAppointmentIdLinkHint);
				}
				// Hint only: impersonation or delegate access over EWS logon without the
				// ForeignMailbox license feature.
				if (!LicenseInfo.UniqueInstance.HasLicensedFeature(Features.ForeignMailbox) && OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon && (OutlookConnection.EwsUseImpersonation || OutlookConnection.EwsUseDelegateAccess))
				{
					stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.LicenseStandardDisabledFeatureHint);
				}
				// Body field tags must have distinct start tags. Any start tag used twice is
				// reported as a warning.
				if (this.BodyFieldSettings.Tags.GroupBy(x => x.StartTag).Any(x => x.Count() > 1))
				{
					stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.DuplicateBodyField);
					result = true;
				}
				// These checks key on the logon method rather than on the connector type used
				// above.
				if(OutlookConnection.Logon == LogonMethod.ExchangeWebServiceLogon)
                {
					if(EwsFolder.DefaultItemType == OutlookItemType.olAppointmentItem && this.SyncProperties.Direction == SyncDirection.Both)
                    {
						// A field counts as written back to Outlook only when it is mapped and its
						// relation's ToOutlookBehaviour is Always. An unmapped field or a missing
						// relation gives false.
						bool bodyReverseSync = IsFieldAssigned("Body") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "Body")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						bool htmlBodyReverseSync = IsFieldAssigned("HTMLBody") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "HTMLBody")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						bool htmlBodyAttendeesReverseSync = IsFieldAssigned("HTMLBodyAttendees") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "HTMLBodyAttendees")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						bool rtfBodyCompressedReverseSync = IsFieldAssigned("RTFBodyCompressed") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "RTFBodyCompressed")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						bool bodyRtfPlainReverseSync = IsFieldAssigned("BodyRtfPlain") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "BodyRtfPlain")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						bool bodyFieldReverseSync = false;
						// Uses the same two-digit naming as the contiguity check. Any mapped body
						// field that is always written back sets the flag.
						for (int i = 1; i <= Common.BodyFieldSettings.FieldCount; i++)
                        {
							var fieldName = "BodyField" + i.ToString().PadLeft(2, '0');
							if(IsFieldAssigned(fieldName))
                            {
								if (StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == fieldName)?.ToOutlookBehaviour == TransmissionBehaviour.Always)
									bodyFieldReverseSync = true;
							}
						}
						bool bodyOrHtmlBodyReverseSync = bodyReverseSync || htmlBodyReverseSync || htmlBodyAttendeesReverseSync || rtfBodyCompressedReverseSync || bodyRtfPlainReverseSync || bodyFieldReverseSync;

						bool subjectReverseSync = IsFieldAssigned("Subject") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "Subject")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						bool locationReverseSync = IsFieldAssigned("Location") ? StdFieldRelations.FirstOrDefault(x => x.OutlookField.FieldName == "Location")?.ToOutlookBehaviour == TransmissionBehaviour.Always : false;
						// A non-empty dynamic privacy expression is treated like a privacy setting
						// that hides content, because its run-time value is not known here.
						var hasAppointmentPrivacy = !string.IsNullOrEmpty(EwsFolder.DynAppointmentPrivacy);
						// Privacy types that hide body text are reported when any body field is
						// written back to Outlook.
						if((hasAppointmentPrivacy || EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate || EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoSubjectLocationAndBodyText || EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoBodyText || EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoBodyTextOnPrivate) && bodyOrHtmlBodyReverseSync)
                        {
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.AppointmentPrivacyBodyWarning);
							result = true;
						}
						// Only the two types that also hide subject and location, or a dynamic
						// expression, are checked against subject or location being written back.
						if(hasAppointmentPrivacy || EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoSubjectLocationAndBodyTextOnPrivate || EwsFolder.AppointmentPrivacy == AppointmentPrivacyType.NoSubjectLocationAndBodyText)
						{
							if (subjectReverseSync || locationReverseSync)
							{
								stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.AppointmentPrivacyGeneralWarning);
								result = true;
							}
						}
					}
					// App-only OAuth (OAuthConfidentialClientApp) is reported without
					// impersonation, and again below without an application id.
					if(OutlookConnection.EwsCredentialsType == EwsCredentialsType.OAuthConfidentialClientApp && !OutlookConnection.EwsUseImpersonation)
                    {
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.NoImpersonationByAppOnlyAuth);
						result = true;
					}
					if (OutlookConnection.EwsCredentialsType == EwsCredentialsType.OAuthConfidentialClientApp && string.IsNullOrWhiteSpace(OutlookConnection.EwsOAuthCcAppId))
					{
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.NoIdforOnlyAppAuth);
						result = true;
					}
					// Hint only: impersonation or delegate access without an anchor mailbox.
					if(OutlookConnection.EwsUseImpersonation || OutlookConnection.EwsUseDelegateAccess)
                    {
						if (string.IsNullOrWhiteSpace(OutlookConnection.EwsAnchorMailbox))
							stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.NoAnkerMailboxHint);
					}
                }
				// A parent dynamic profile needs a key field.
				if(DynamicProfileSettings.Type == DynamicProfileType.Parent)
				{
					if(string.IsNullOrWhiteSpace(DynamicProfileSettings.KeyField))
                    {
						stringBuilder.AppendLine(OutlookSyncDb.Properties.Resources.NoKeyFieldForDynProfileGen);
						result = true;
					}
				}
				// Assigned only on this full path. result may be false while the text still holds
				// hints.
				warnings = stringBuilder.ToString();
			}
			return result;
		}
	}
}

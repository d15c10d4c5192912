/*
 * Holds the synchronization rules of one profile: direction, conflict handling, contact group
 * options, and which insert, update and delete actions in each direction are suppressed. Callers
 * read suppression through the Resolved properties, which all go through GetDynSuppressValue. When
 * DynSuppressProperties has text, that text is resolved through the owning Profile and read as an
 * integer bit mask; otherwise the matching stored bool is returned. Profile is excluded from XML
 * and is only used in the dynamic case, so it must be assigned after loading before a Resolved
 * property is read while a dynamic expression is set.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using OutlookSyncDb.Common;
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Defines the configuration options and behaviors for synchronizing data between Outlook and a database,
    /// including contact groups, and synchronization rules.
    /// </summary>
    /// <remarks>This class supports a wide range of configuration options, such as the synchronization direction,
    /// conflict resolution strategies, suppression of single synchronization actions and contact group behavior.
    /// It is designed to be serialized and deserialized.</remarks>
    public class SynchronizeProperties
    {
        /// <summary>
        /// Gets or sets the profile associated with the current instance.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Gets or sets the custom suffix appended to the main group name when synchronizing contact groups.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ContactGroupMainGroupSuffix")]
        public string ContactGroupMainGroupSuffix { get; set; } = " (gesamt)";

        /// <summary>
        /// Gets or sets the zero-based index of the category sync group.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_CategorySyncGroupIndex")]
        public int CategorySyncGroupIndex { get; set; } = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizeProperties"/> class, setting up the default state.
        /// </summary>
        /// <remarks>This constructor prepares a new <see cref="SynchronizeProperties"/> instance by initializing an empty
        /// list of convertedMessageClasses which are to delete and setting the time part base date to the current 
        /// application setting.</remarks>
        public SynchronizeProperties()
        {
            // The list is created here so code can add to it right away; a new instance never has
            // a null list, though the setter accepts null.
            ToDeleteConvertedMessageClasses = new System.Collections.Generic.List<ConvertedMessageClass>();
            // Taken from the application settings when the object is created. When the object is
            // deserialized, a TimePartBaseDate element in the XML replaces this default, because
            // XmlSerializer assigns properties after construction.
            TimePartBaseDate = OutlookSyncDb.Common.AppSettings.Default.TimePartBaseDate;
        }

        /// <summary>
        /// Gets or sets a value indicating whether synchronization of contact groups is enabled.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ContactGroupSyncEnabled")]
        public bool ContactGroupSyncEnabled { get; set; }

        /// <summary>
        ///  Gets or sets the maximum number of members allowed in a group.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ContactGroupSyncMaxGroupMemberCount")]
        public int ContactGroupSyncMaxGroupMemberCount { get; set; }
 
        /// <summary>
        /// Determines whether nested groups should be included in the contact group synchronization.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ContactGroupSyncNestedGroups")]
        public bool ContactGroupSyncNestedGroups { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether all new records should be written during synchronization.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ContactGroupSyncWriteAllNew")]
        public bool ContactGroupSyncWriteAllNew { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether other contact groups should be deleted.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ContactGroupDeleteOtherGroups")]
        public bool ContactGroupDeleteOtherGroups { get; set; }

        /// <summary>
        /// Gets or sets the base date used for resolving time-part values in synchronization.
        /// </summary>
        public TimePartBase TimePartBaseDate { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the entry ID should be loaded for EWS synchronization.
        /// </summary>
        public bool LoadEntryIdForEws { get; set; }

        /// <summary>
        /// Gets or sets the direction of synchronization between Outlook and the database.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_Direction")]
        public SyncDirection Direction { get; set; }

        /// <summary>
        /// Gets or sets the method used to resolve conflicts during synchronization.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ConflictResolveMethod")]
        public SyncConflictResolveMethod ConflictResolveMethod { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to override changes made on the destination.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_OverrideDestinationChanges")]
        public bool OverrideDestinationChanges { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to use ICS.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_UseICS")]
        public bool UseICS { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether new items on the destination should be kept.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_KeepNewItemsOnDestination")]
        public bool KeepNewItemsOnDestination { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether additional Microsoft CRM updates should be synchronized.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_MicrosoftCrmAdditionalUpdateSynchronization")]
        public bool MicrosoftCrmAdditionalUpdateSynchronization { get; set; }

        /// <summary>
        /// Gets or sets the Outlook delete flag used during synchronization.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_OutlookDeleteFlag")]
        public DeleteFlag OutlookDeleteFlag { get; set; }

        /// <summary>
        /// Gets or sets the method used to add user-defined Outlook properties.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_UserPropertyAddMethod")]
        public UserPropertyAddMethod UserPropertyAddMethod { get; set; }

        /// <summary>
        /// Gets or sets the list of converted message classes that should be deleted.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SyncDeleteConvertedMessageClasses")]
        public System.Collections.Generic.List<ConvertedMessageClass> ToDeleteConvertedMessageClasses
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether the insertion to Outlook action is suppressed.
        /// </summary>
        public bool SuppressInsertToOutlookResolved
        {
            // Each Resolved property asks GetDynSuppressValue about its own action. Read these
            // rather than the raw Suppress properties, because the raw ones are ignored whenever a
            // dynamic expression is set.
            get { return GetDynSuppressValue(SuppressSyncAction.InsertToOutlook); }
        }

        /// <summary>
        /// Gets a value indicating whether the update to Outlook action is suppressed.
        /// </summary>
        public bool SuppressUpdateToOutlookResolved
        {
            get { return GetDynSuppressValue(SuppressSyncAction.UpdateToOutlook); }
        }

        /// <summary>
        /// Gets a value indicating whether the deletion to Outlook action is suppressed.
        /// </summary>
        public bool SuppressDeleteToOutlookResolved
        {
            get { return GetDynSuppressValue(SuppressSyncAction.DeleteToOutlook); }
        }

        /// <summary>
        /// Gets a value indicating whether the insertion to a database action is suppressed.
        /// </summary>
        public bool SuppressInsertToDbResolved
        {
            // With a dynamic expression, the mask is resolved again on every read, so two reads
            // can give different answers if the substitution values change in between.
            get { return GetDynSuppressValue(SuppressSyncAction.InsertToDb); }
        }

        /// <summary>
        /// Gets a value indicating whether the update to database action is suppressed.
        /// </summary>
        public bool SuppressUpdateToDbResolved
        {
            get { return GetDynSuppressValue(SuppressSyncAction.UpdateToDb); }
        }

        /// <summary>
        /// Gets a value indicating whether the deletion to database action is suppressed.
        /// </summary>
        public bool SuppressDeleteToDbResolved
        {
            // Covers only deletes towards the database; deletes towards Outlook have their own bit
            // or bool, so blocking deletes in both directions needs both.
            get { return GetDynSuppressValue(SuppressSyncAction.DeleteToDb); }
        }

        /// <summary>
        /// Gets a value indicating whether re-insertion operations should delete entries from the database.
        /// </summary>
        public bool ReinsertionDeletesFromDbResolved
        {
            // Despite the naming this is not a suppression: it reuses the same mechanism, so the
            // ReinsertionDeletesFromDb bit in the dynamic value, or the stored bool, switches the
            // behaviour on.
            get { return GetDynSuppressValue(SuppressSyncAction.ReinsertionDeletesFromDb); }
        }

        /// <summary>
        /// Gets a value indicating whether re-insertion deletes data from Outlook.
        /// </summary>
        public bool ReinsertionDeletesFromOutlookResolved
        {
            // Like the database variant, this is set by the ReinsertionDeletesFromOutlook bit when
            // a dynamic expression exists, and otherwise by the stored bool.
            get { return GetDynSuppressValue(SuppressSyncAction.ReinsertionDeletesFromOutlook); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to block insert to Outlook.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressInsertToOutlook")]
        public bool SuppressInsertToOutlook { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to block update to Outlook.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressUpdateToOutlook")]
        public bool SuppressUpdateToOutlook { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to block deletion to Outlook.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressDeleteToOutlook")]
        public bool SuppressDeleteToOutlook { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to block insert to database.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressInsertToDb")]
        public bool SuppressInsertToDb { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to block update to database.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressUpdateToDb")]
        public bool SuppressUpdateToDb { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to block deletion to database.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_SuppressDeleteToDb")]
        public bool SuppressDeleteToDb { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether re-insertion actions should delete from the database.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ReinsertionDeletesFromDb")]
        public bool ReinsertionDeletesFromDb { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether re-insertion actions should delete from Outlook.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_ReinsertionDeletesFromOutlook")]
        public bool ReinsertionDeletesFromOutlook { get; set; }

        /// <summary>
        /// Gets or sets the properties used to dynamically block synchronization actions.
        /// </summary>
        [LocalizedDescription("SynchronizeProperties_DynSuppressProperties")]
        public string DynSuppressProperties { get; set; }

        /// <summary>
        /// Gets a value indicating whether dynamic suppress properties are specified.
        /// </summary>
        /// <remarks>Returns <see langword="true"/> if <see cref="DynSuppressProperties"/>
        /// is not empty or white space; otherwise, <see langword="false"/>. </remarks>
        public bool HasDynSuppressProperties
        {
            // Text that is only whitespace counts as empty, so a blank expression falls back to
            // the stored bool properties instead of being resolved.
            get { return !String.IsNullOrWhiteSpace(DynSuppressProperties); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use alternative properties for task start and due dates.
        /// </summary>
        public bool UseAlternativeTaskStartAndDueDateProps { get; set; }

        /// <summary>
        /// Gets a value indicating whether a specific synchronization action is suppressed.
        /// </summary>
        /// <param name="action">The synchronization action to check for suppression. This value determines whether the action is suppressed.</param>
        private bool GetDynSuppressValue(SuppressSyncAction action)
        {
            // Resolves DynSuppressProperties through the Profile, converts the text to an int and
            // tests the action's bit. For example, a resolved value of 6 checked against an action
            // whose flag value is 2 gives 6 & 2 = 2, so that action is suppressed, while an action
            // with flag value 1 gives 0 and is allowed. A null result converts to 0 and suppresses
            // nothing, and text that is not an integer makes Convert.ToInt32 throw a
            // FormatException.
            if (this.HasDynSuppressProperties)
                return (Convert.ToInt32(Profile.GetResolvedValue(DynSuppressProperties, /*withOriginalCustomFieldProps:*/ true, /*disableDefaultValListBegEnd:*/ false)) & (int)action) > 0;
            else
                return GetSuppressProperyValue(action);
        }

        /// <summary>
        /// Gets a value indicating whether a specific synchronization action is suppressed.
        /// </summary>
        /// <param name="action">The synchronization action to check for suppression. This value must be one of the flags defined in the <see
        /// cref="SuppressSyncAction"/> enum.</param>
        private bool GetSuppressProperyValue(SuppressSyncAction action)
        {
            // Maps each single flag to its stored bool; a combined value or any flag without a
            // case falls through to false.
            switch (action)
            {
                // None is never suppressed: breaking out of the switch reaches the final return
                // false.
                case SuppressSyncAction.None:
                    break;

                case SuppressSyncAction.InsertToOutlook:
                    return SuppressInsertToOutlook;

                case SuppressSyncAction.UpdateToOutlook:
                    return SuppressUpdateToOutlook;

                case SuppressSyncAction.DeleteToOutlook:
                    return SuppressDeleteToOutlook;

                case SuppressSyncAction.InsertToDb:
                    return SuppressInsertToDb;

                case SuppressSyncAction.UpdateToDb:
                    return SuppressUpdateToDb;

                case SuppressSyncAction.DeleteToDb:
                    return SuppressDeleteToDb;

                case SuppressSyncAction.ReinsertionDeletesFromDb:
                    return ReinsertionDeletesFromDb;

                case SuppressSyncAction.ReinsertionDeletesFromOutlook:
                    return ReinsertionDeletesFromOutlook;
            }

            // Reached for None and for any value that has no case of its own.
            return false;
        }
    }
}

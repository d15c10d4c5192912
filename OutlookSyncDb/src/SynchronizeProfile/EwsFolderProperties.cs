/*
 * Holds the per-folder settings for an EWS sync folder: how the folder is located, which items are
 * filtered in, and how appointments and recurrences are handled. Many settings come in pairs of a
 * fixed value and a Dyn text. The matching Resolved properties pass that text through
 * Profile.GetResolvedValue on each read. They fall back to the fixed value when the text is empty
 * or, for some, unusable. Profile is excluded from XML and is assigned apart from the serialized
 * values. XML elements named IsPublicFolder, UseWellKnownFolderName and IgnoreRecurrences load
 * into the properties ending in Old.
 */
using OutlookSyncDb.Localization;
using OutlookSyncDb.Outlook;
using OutlookSyncDb.Properties;
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace OutlookSyncDb.SynchronizeProfile
{
    public class EwsFolderProperties
    {
        #region Regular properties
        /// <summary>
        /// Negative values throw; zero, the default, is accepted.
        /// </summary>
        [LocalizedDescription("EwsFolderProperties_EwsIcsNumberOfDays")]
        public int EwsIcsNumberOfDays
        {
            get => ewsIcsNumberOfDays;
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(EwsIcsNumberOfDays), Resources.ValueShorterThanNull);
                }

                this.ewsIcsNumberOfDays = value;
            }
        }

        [LocalizedDescription("EwsFolderProperties_EwsSendMail")]
        public bool EwsSendMail { get; set; }

        [LocalizedDescription("EwsFolderProperties_EwsLeaveNotSend")]
        public bool EwsLeaveNotSend { get; set; }

        [LocalizedDescription("EwsFolderProperties_CustomerIdNotNullOrEmptyFilter")]
        public bool CustomerIdNotNullOrEmptyFilter { get; set; }

        /// <summary>
        /// Not serialized; the resolved properties and GetCategoriesFromText use it to resolve
        /// dynamic text.
        /// </summary>
        [XmlIgnore]
        public Profile Profile { get; set; }

        /// <summary>
        /// Whether the folder location is complete enough to use: DefaultFolder and SubFolder
        /// always count as set, FolderId and PublicSubFolder count only once UniqueId is non-empty,
        /// and any other method counts as unset.
        /// </summary>
        public bool IsSet
        {
            get
            {
                if (FolderMethod == FolderResolveMethodEws.DefaultFolder)
                {
                    return true;
                }

                if (((FolderMethod == FolderResolveMethodEws.FolderId)
                    || (FolderMethod == FolderResolveMethodEws.PublicSubFolder))
                    && !string.IsNullOrEmpty(UniqueId))
                {
                    return true;
                }

                if (FolderMethod == FolderResolveMethodEws.SubFolder)
                {
                    return true;
                }

                return false;
            }
        }

        [LocalizedDescription("EwsFolderProperties_DisplayName")]
        public string DisplayName { get; set; }

        public string PfMailboxServerGuid { get; set; }

        [LocalizedDescription("FolderProperties_SubFolderName")]
        public string SubFolderName { get; set; }

        /// <summary>
        /// Resolved again on every read, so it follows the current profile values.
        /// </summary>
        public string SubFolderNameResolved => Profile.GetResolvedValue(this.SubFolderName);

        [LocalizedDescription("FolderProperties_FolderMethod")]
        public FolderResolveMethodEws FolderMethod { get; set; }

        public string UniqueId { get; set; }


        /// <summary>
        /// Bound to the XML element IsPublicFolder so documents using that element name still
        /// deserialize into this property.
        /// </summary>
        [XmlElement("IsPublicFolder")]
        public bool IsPublicFolderOld { get; set; }


        [XmlElement("UseWellKnownFolderName")]
        public bool UseWellKnownFolderNameOld { get; set; }

        [LocalizedDescription("EwsFolderProperties_WellKnowFolderName")]
        public DefaultFolderType WellKnowFolderName { get; set; }


        /// <summary>
        /// Resets only the stored item type, display name and unique id; FolderMethod and the other
        /// settings keep their values, so IsSet can still return true afterwards for DefaultFolder
        /// or SubFolder.
        /// </summary>
        public void Clear()
        {
            this.defaultItemType = OutlookItemType.olMailItem;
            this.DisplayName = string.Empty;
            UniqueId = string.Empty;
        }

        /// <summary>
        /// For DefaultFolder, SubFolder and PublicSubFolder the item type is derived from
        /// WellKnowFolderName and the stored value is ignored; only for other methods, such as
        /// FolderId, does the value written through the setter come back.
        /// </summary>
        public OutlookItemType DefaultItemType
        {
            get
            {
                if (FolderMethod == FolderResolveMethodEws.DefaultFolder
                    || FolderMethod == FolderResolveMethodEws.SubFolder
                    || FolderMethod == FolderResolveMethodEws.PublicSubFolder)
                {
                    return DefaultFolderTypeHelpers.GetDefaultItemType(WellKnowFolderName);
                }
                else
                {
                    return this.defaultItemType;
                }
            }
            set => defaultItemType = value;
        }

        private OutlookItemType defaultItemType;

        private int ewsIcsNumberOfDays = 0;

        #endregion


        #region resolved Properties

        [LocalizedDescription("EwsFolderProperties_SensitivityFilter")]
        public SensitivityFilterType SensitivityFilter { get; set; }

        [LocalizedDescription("EwsFolderProperties_SensitivityFilter")]
        public string DynSensitivityFilter { get; set; }

        /// <summary>
        /// The resolved integer value of <see cref="DynSensitivityFilter"/> is 0 (normal), 1 (personal) or 2 (private).
        /// </summary>
        private int? dynSensitivityFilterResolved
        {
            get
            {
                // Resolves the text and converts it with Convert.ToInt32, which throws for
                // non-numeric text; a number outside 0 to 2, such as 5, yields null so the fixed
                // SensitivityFilter is used instead.
                if (!string.IsNullOrEmpty(this.DynSensitivityFilter))
                {
                    var resolvedSensitivityFilter = Convert.ToInt32(Profile.GetResolvedValue(this.DynSensitivityFilter, true, false));
                    if (resolvedSensitivityFilter >= 0 && resolvedSensitivityFilter <= 2)
                    {
                        return resolvedSensitivityFilter;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the dynamic value when it resolves to 0, 1 or 2, for example "1" gives
        /// (SensitivityFilterType)1; otherwise it returns the fixed SensitivityFilter.
        /// </summary>
        public SensitivityFilterType SensitivityFilterResolved => this.dynSensitivityFilterResolved != null ? (SensitivityFilterType)this.dynSensitivityFilterResolved.Value : this.SensitivityFilter;

        /// <summary>
        /// Dynamic date text is resolved and parsed with the invariant culture; if resolving or
        /// parsing throws, the exception is swallowed and the fixed DateFilter, which may be null,
        /// is returned.
        /// </summary>
        public DateTime? DateFilterResolved
        {
            get
            {
                DateTime? result = null;
                if (!string.IsNullOrWhiteSpace(DynDateFilter))
                {                    
                    try
                    {
                        result = DateTime.Parse(Profile.GetResolvedValue(DynDateFilter, true, false), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        // Ignore wrong DynDateFilter
                    }
                }
                if (result.HasValue)
                    return result.Value;
                return DateFilter;
            }
        }

        /// <summary>
        /// Same pattern as DateFilterResolved, except the fallback RecurrenceFromDate is not
        /// nullable, so this always yields a date.
        /// </summary>
        public DateTime RecurrenceFromDateResolved
        {
            get
            {
                DateTime? result = null;
                if (!string.IsNullOrWhiteSpace(DynRecurrenceFromDate))
                {                    
                    try
                    {
                        result = DateTime.Parse(Profile.GetResolvedValue(DynRecurrenceFromDate, true, false), CultureInfo.InvariantCulture);
                    }
                    catch (Exception)
                    {
                        // Ignore wrong DynRecurrenceFromDate
                    }
                }
                if (result.HasValue)
                    return result.Value;
                return RecurrenceFromDate;
            }
        }

        /// <summary>
        /// Resolves the text, splits it on semicolons, drops empty pieces and trims the rest; if
        /// the text resolves unchanged, "A;;B " gives ["A", "B"]. Blank or null input gives an
        /// empty array without resolving.
        /// </summary>
        public string[] GetCategoriesFromText(string categoryFilterText)
        {
            var output = new string[] { };
            if (!string.IsNullOrWhiteSpace(categoryFilterText))
            {
                output = Profile.GetResolvedValue(categoryFilterText).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            }
            return output;
        }

        [LocalizedDescription("EwsFolderProperties_CategoryFilter")]
        public string CategoryFilter { get; set; }

        [LocalizedDescription("EwsFolderProperties_CategoryFilterType")]
        public EwsCategoryFilterType CategoryFilterType { get; set; }

        [LocalizedDescription("EwsFolderProperties_DateFilter")]
        public DateTime? DateFilter { get; set; }

        public string DynDateFilter { get; set; }

        #region RecurrencesPattern

        /// <summary>
        /// Derived from RecurrencesMethod and not serialized; true for None or
        /// AsOneTimeAppointment.
        /// </summary>
        [XmlIgnore, LocalizedDescription("EwsFolderProperties_IgnoreRecurrences")]
        public bool IgnoreRecurrencesPattern => this.RecurrencesMethod == EwsRecurrencesMethod.None || this.RecurrencesMethod == EwsRecurrencesMethod.AsOneTimeAppointment;

        /// <summary>
        /// Serialized under the element name IgnoreRecurrences, which the derived
        /// IgnoreRecurrencesPattern does not use because it is excluded from XML.
        /// </summary>
        [XmlElement("IgnoreRecurrences")]
        public bool IgnoreRecurrencesOld { get; set; }

        #endregion RecurrencesPattern

        /// <summary>
        /// A filter string, allowed strings are %now%, #syncfield#, %syncParameter%, ''
        /// There are also constant digits allowed, declareable with '#'
        /// <para>
        /// <see cref="EwsFolderProperties.AgeWholeDay"/>
        /// </para>
        /// </summary>
        [LocalizedDescription("EwsFolderProperties_AgeFilter")]
        public string AgeFilter
        {
            get => this.ageFilter;
            // Accepts only digits (including the empty string), text wrapped in # on both ends, or
            // text wrapped in % on both ends. "30", "#Age#" and "%now%" pass, while "30 days"
            // throws ArgumentOutOfRangeException and keeps the old value.
            set
            {
                // private setter is not serializable!
                if (Regex.IsMatch(value, @"^\d*$") || Regex.IsMatch(value, @"^#.+#$") || Regex.IsMatch(value, @"^%.+%$") || value == "%now%")
                {
                    this.ageFilter = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Starts empty, which AgeFilterResolved reads as 0.
        /// </summary>
        private string ageFilter = string.Empty;

        public bool AgeWholeDay { get; set; }

        /// <summary>
        /// Empty and "%now%" give 0; anything else is resolved and converted with Convert.ToInt32,
        /// which throws if the resolved text is not an integer.
        /// </summary>
        public int AgeFilterResolved
        {
            get 
            {
                if (!string.IsNullOrEmpty(this.AgeFilter) && this.AgeFilter != "%now%")
                {
                    return Convert.ToInt32(Profile.GetResolvedValue(AgeFilter));
                }
                return 0;
            }
        }

        [LocalizedDescription("EwsFolderProperties_JournalTypeFilter")]
        public JournalTypeFlag JournalTypeFilter { get; set; }



        public string DynRecurrenceFromDate { get; set; }

        [LocalizedDescription("EwsFolderProperties_RecurrenceToDate")]
        public DateTime? RecurrenceToDate { get; set; }

        /// <summary>
        /// Defaults to the first day of the year current when the object is created;
        /// RecurrenceFromDateResolved falls back to it.
        /// </summary>
        [LocalizedDescription("EwsFolderProperties_RecurrenceFromDate")]
        public DateTime RecurrenceFromDate { get; set; } = new DateTime(DateTime.Now.Year, 1, 1);

        [LocalizedDescription("EwsFolderProperties_RecurrenceRange")]
        public int RecurrenceRange { get; set; } = 365;

        [LocalizedDescription("EwsFolderProperties_RecurrencesMethod")]
        public EwsRecurrencesMethod RecurrencesMethod { get; set; }


        [LocalizedDescription("EwsFolderProperties_JalnorelRecurrencesUpdate")]
        public bool JalnorelRecurrencesUpdate { get; set; }

        [LocalizedDescription("EwsFolderProperties_NormalizeAllDayEvent")]
        public bool NormalizeAllDayEvent { get; set; }

        [LocalizedDescription("EwsFolderProperties_NormalizeAllDayEventToLocal")]
        public bool NormalizeAllDayEventToLocal { get; set; }


        [LocalizedDescription("EwsFolderProperties_NormalizeAllDayEventEndDateTime")]
        public DateTime NormalizeAllDayEventEndDateTime { get; set; }

        /// <summary>
        /// Only the time of day of NormalizeAllDayEventEndDateTime is used; its date part is
        /// ignored.
        /// </summary>
        public TimeSpan NormalizeAllDayEventEndTime => this.NormalizeAllDayEventEndDateTime.TimeOfDay;

        /// <summary>
        /// Unlike the other resolved values, dynamic text that does not parse as a boolean gives
        /// false rather than the fixed EwsMeetingWorkflowActive; bool.TryParse accepts "true" or
        /// "false" in any casing.
        /// </summary>
        public bool EwsMeetingWorkflowActiveResolved
        {
            get
            {
                if (!string.IsNullOrEmpty(DynEwsMeetingWorkflowActive))
                {
                    if (bool.TryParse(Profile.GetResolvedValue(this.DynEwsMeetingWorkflowActive), out var output))
                        return output;
                    else
                        return false;
                }
                
                return this.EwsMeetingWorkflowActive;
            }
        }

        [LocalizedDescription("EwsFolderProperties_EwsMeetingWorkflowActive")]
        public bool EwsMeetingWorkflowActive { get; set; }

        [LocalizedDescription("EwsFolderProperties_EwsMeetingWorkflowFutureOnly")]
        public bool EwsMeetingWorkflowFutureOnly { get; set; }


        [LocalizedDescription("EwsFolderProperties_EwsMeetingWorkflowActive")]
        public string DynEwsMeetingWorkflowActive { get; set; }


        [LocalizedDescription("EwsFolderProperties_FilterOtherOwnerMeetings")]
        public bool FilterOtherOwnerMeetings { get; set; }

        [LocalizedDescription("EwsFolderProperties_OrganizationMeetingsOwnerRegexPattern")]
        public string OrganizationMeetingsOwnerRegexPattern { get; set; }

        /// <summary>
        /// Resolved on each read from the stored pattern text.
        /// </summary>
        public string OrganizationMeetingsOwnerRegexPatternResolved => Profile.GetResolvedValue(OrganizationMeetingsOwnerRegexPattern);



        [LocalizedDescription("EwsFolderProperties_AppointmentPrivacy")]
        public AppointmentPrivacyType AppointmentPrivacy { get; set; }

        [LocalizedDescription("EwsFolderProperties_NoCompletedTasksFilter")]
        public bool NoCompletedTasksFilter { get; set; }

        /// <summary>
        /// Not serialized; a non-empty DynAppointmentPrivacy is resolved, converted with
        /// Convert.ToInt32 and cast to the enum, otherwise the fixed AppointmentPrivacy is
        /// returned.
        /// </summary>
        [XmlIgnore]
        public AppointmentPrivacyType AppointmentPrivacyResolved
        {
            get 
            {
                if (!string.IsNullOrEmpty(this.DynAppointmentPrivacy))
                    return (AppointmentPrivacyType)Convert.ToInt32(Profile.GetResolvedValue(this.DynAppointmentPrivacy));
                return this.AppointmentPrivacy;
            }
        }

        [LocalizedDescription("EwsFolderProperties_AppointmentPrivacy")]
        public string DynAppointmentPrivacy { get; set; }

        [LocalizedDescription("EwsFolderProperties_AlternativeAppointmentSubject")]
        public string AlternativeAppointmentSubject { get; set; }

        [LocalizedDescription("EwsFolderProperties_AlternativeAppointmentLocation")]
        public string AlternativeAppointmentLocation { get; set; }

        [LocalizedDescription("EwsFolderProperties_AlternativeAppointmentBody")]
        public string AlternativeAppointmentBody { get; set; }




        [LocalizedDescription("EwsFolderProperties_NoUpdateCategory")]
        public string NoUpdateCategory { get; set; }


        [LocalizedDescription("EwsFolderProperties_LimitDaysAhead")]
        public int LimitDaysAhead { get; set; }


        /// <summary>
        /// Created with each instance, so it starts non-null.
        /// </summary>
        public FreeBusyStatusFilterSetting FreeBusyStatusFilter { get; set; } = new FreeBusyStatusFilterSetting();
        #endregion
    }
}

namespace OutlookSyncDb.Localization.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert.
    // a class via a tool like ResGen or Visual Studio.
    // Um Ã„nderungen hinzuzufÃ¼gen oder zu entfernen, bearbeiten Sie die .ResX-Datei und fÃ¼hren Sie dann ResGen
    // neu aus. Verwenden Sie zum Neugenerieren dieser Datei die Eigenschaft "Benutzerdefiniert.-Tool" im Visual Studio-Projektsystem.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EnumsResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EnumsResource() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurÃ¼ck, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OutlookSyncDb.Localization.Resources.EnumsResource", typeof(EnumsResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Ãberschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads fÃ¼r alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All ähnelt.
        /// </summary>
        internal static string AppointmentPrivacyType_All {
            get {
                return ResourceManager.GetString("AppointmentPrivacyType_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NoBodyText ähnelt.
        /// </summary>
        internal static string AppointmentPrivacyType_NoBodyText {
            get {
                return ResourceManager.GetString("AppointmentPrivacyType_NoBodyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NoBodyTextOnPrivate ähnelt.
        /// </summary>
        internal static string AppointmentPrivacyType_NoBodyTextOnPrivate {
            get {
                return ResourceManager.GetString("AppointmentPrivacyType_NoBodyTextOnPrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NoSubjectLocationAndBodyText ähnelt.
        /// </summary>
        internal static string AppointmentPrivacyType_NoSubjectLocationAndBodyText {
            get {
                return ResourceManager.GetString("AppointmentPrivacyType_NoSubjectLocationAndBodyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NoSubjectLocationAndBodyTextOnPrivate ähnelt.
        /// </summary>
        internal static string AppointmentPrivacyType_NoSubjectLocationAndBodyTextOnPrivate {
            get {
                return ResourceManager.GetString("AppointmentPrivacyType_NoSubjectLocationAndBodyTextOnPrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Always ähnelt.
        /// </summary>
        internal static string AttachmentSyncBehaviour_Always {
            get {
                return ResourceManager.GetString("AttachmentSyncBehaviour_Always", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyOnNew ähnelt.
        /// </summary>
        internal static string AttachmentSyncBehaviour_OnlyOnNew {
            get {
                return ResourceManager.GetString("AttachmentSyncBehaviour_OnlyOnNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AngleBrace ähnelt.
        /// </summary>
        internal static string BodyFieldTagFormat_AngleBrace {
            get {
                return ResourceManager.GetString("BodyFieldTagFormat_AngleBrace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Brace ähnelt.
        /// </summary>
        internal static string BodyFieldTagFormat_Brace {
            get {
                return ResourceManager.GetString("BodyFieldTagFormat_Brace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RoundBracket ähnelt.
        /// </summary>
        internal static string BodyFieldTagFormat_RoundBracket {
            get {
                return ResourceManager.GetString("BodyFieldTagFormat_RoundBracket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sharp ähnelt.
        /// </summary>
        internal static string BodyFieldTagFormat_Sharp {
            get {
                return ResourceManager.GetString("BodyFieldTagFormat_Sharp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SquareBracket ähnelt.
        /// </summary>
        internal static string BodyFieldTagFormat_SquareBracket {
            get {
                return ResourceManager.GetString("BodyFieldTagFormat_SquareBracket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UserDefined ähnelt.
        /// </summary>
        internal static string BodyFieldTagFormat_UserDefined {
            get {
                return ResourceManager.GetString("BodyFieldTagFormat_UserDefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die de ähnelt.
        /// </summary>
        internal static string CountryCodeLanguage_De {
            get {
                return ResourceManager.GetString("CountryCodeLanguage_De", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die en ähnelt.
        /// </summary>
        internal static string CountryCodeLanguage_En {
            get {
                return ResourceManager.GetString("CountryCodeLanguage_En", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GetLeft ähnelt.
        /// </summary>
        internal static string CutMethod_GetLeft {
            get {
                return ResourceManager.GetString("CutMethod_GetLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die GetRight ähnelt.
        /// </summary>
        internal static string CutMethod_GetRight {
            get {
                return ResourceManager.GetString("CutMethod_GetRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ldap ähnelt.
        /// </summary>
        internal static string DbConnectionMethod_Ldap {
            get {
                return ResourceManager.GetString("DbConnectionMethod_Ldap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SharePoint ähnelt.
        /// </summary>
        internal static string DbConnectionMethod_SharePoint {
            get {
                return ResourceManager.GetString("DbConnectionMethod_SharePoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SQL ähnelt.
        /// </summary>
        internal static string DbConnectionMethod_SQL {
            get {
                return ResourceManager.GetString("DbConnectionMethod_SQL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WebService ähnelt.
        /// </summary>
        internal static string DbConnectionMethod_WebService {
            get {
                return ResourceManager.GetString("DbConnectionMethod_WebService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Calendar ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Calendar {
            get {
                return ResourceManager.GetString("DefaultFolderType_Calendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Contacts ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Contacts {
            get {
                return ResourceManager.GetString("DefaultFolderType_Contacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeletedItems ähnelt.
        /// </summary>
        internal static string DefaultFolderType_DeletedItems {
            get {
                return ResourceManager.GetString("DefaultFolderType_DeletedItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drafts ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Drafts {
            get {
                return ResourceManager.GetString("DefaultFolderType_Drafts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inbox ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Inbox {
            get {
                return ResourceManager.GetString("DefaultFolderType_Inbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Journal ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Journal {
            get {
                return ResourceManager.GetString("DefaultFolderType_Journal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Junk ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Junk {
            get {
                return ResourceManager.GetString("DefaultFolderType_Junk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notes ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Notes {
            get {
                return ResourceManager.GetString("DefaultFolderType_Notes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Outbox ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Outbox {
            get {
                return ResourceManager.GetString("DefaultFolderType_Outbox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SentMail ähnelt.
        /// </summary>
        internal static string DefaultFolderType_SentMail {
            get {
                return ResourceManager.GetString("DefaultFolderType_SentMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Task ähnelt.
        /// </summary>
        internal static string DefaultFolderType_Task {
            get {
                return ResourceManager.GetString("DefaultFolderType_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HardDelete ähnelt.
        /// </summary>
        internal static string DeleteFlag_HardDelete {
            get {
                return ResourceManager.GetString("DeleteFlag_HardDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MoveToDeletedItem ähnelt.
        /// </summary>
        internal static string DeleteFlag_MoveToDeletedItem {
            get {
                return ResourceManager.GetString("DeleteFlag_MoveToDeletedItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SoftDelete ähnelt.
        /// </summary>
        internal static string DeleteFlag_SoftDelete {
            get {
                return ResourceManager.GetString("DeleteFlag_SoftDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChangedModifiedOccurrenceForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_ChangedModifiedOccurrenceForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_ChangedModifiedOccurrenceForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChangeForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_ChangeForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_ChangeForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ChangeForOutlook ähnelt.
        /// </summary>
        internal static string DisplayItemType_ChangeForOutlook {
            get {
                return ResourceManager.GetString("DisplayItemType_ChangeForOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeletedOccurrenceForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_DeletedOccurrenceForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_DeletedOccurrenceForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeletedOccurrenceForOutlook ähnelt.
        /// </summary>
        internal static string DisplayItemType_DeletedOccurrenceForOutlook {
            get {
                return ResourceManager.GetString("DisplayItemType_DeletedOccurrenceForOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeleteForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_DeleteForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_DeleteForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DeleteForOutlook ähnelt.
        /// </summary>
        internal static string DisplayItemType_DeleteForOutlook {
            get {
                return ResourceManager.GetString("DisplayItemType_DeleteForOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ModifiedOccurrenceForOutlook ähnelt.
        /// </summary>
        internal static string DisplayItemType_ModifiedOccurrenceForOutlook {
            get {
                return ResourceManager.GetString("DisplayItemType_ModifiedOccurrenceForOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NewDeletedOccurrenceForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_NewDeletedOccurrenceForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_NewDeletedOccurrenceForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NewForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_NewForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_NewForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NewForOutlook ähnelt.
        /// </summary>
        internal static string DisplayItemType_NewForOutlook {
            get {
                return ResourceManager.GetString("DisplayItemType_NewForOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NewModifiedOccurrenceForDb ähnelt.
        /// </summary>
        internal static string DisplayItemType_NewModifiedOccurrenceForDb {
            get {
                return ResourceManager.GetString("DisplayItemType_NewModifiedOccurrenceForDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ToResetRecurrenceForOutlook ähnelt.
        /// </summary>
        internal static string DisplayItemType_ToResetRecurrenceForOutlook {
            get {
                return ResourceManager.GetString("DisplayItemType_ToResetRecurrenceForOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AdGroupSearchResult ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_AdGroupSearchResult {
            get {
                return ResourceManager.GetString("DynamicControlTableType_AdGroupSearchResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DataSource ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_DataSource {
            get {
                return ResourceManager.GetString("DynamicControlTableType_DataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ldap ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_Ldap {
            get {
                return ResourceManager.GetString("DynamicControlTableType_Ldap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die LinkedDbConnection ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_LinkedDbConnection {
            get {
                return ResourceManager.GetString("DynamicControlTableType_LinkedDbConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ManagedSharedSqlite ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_ManagedSharedSqlite {
            get {
                return ResourceManager.GetString("DynamicControlTableType_ManagedSharedSqlite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ManagedSqlCompact ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_ManagedSqlCompact {
            get {
                return ResourceManager.GetString("DynamicControlTableType_ManagedSqlCompact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ManagedSqlite ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_ManagedSqlite {
            get {
                return ResourceManager.GetString("DynamicControlTableType_ManagedSqlite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MultiDataSource ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_MultiDataSource {
            get {
                return ResourceManager.GetString("DynamicControlTableType_MultiDataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webservice ähnelt.
        /// </summary>
        internal static string DynamicControlTableType_Webservice {
            get {
                return ResourceManager.GetString("DynamicControlTableType_Webservice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Child ähnelt.
        /// </summary>
        internal static string DynamicProfileType_Child {
            get {
                return ResourceManager.GetString("DynamicProfileType_Child", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Parent ähnelt.
        /// </summary>
        internal static string DynamicProfileType_Parent {
            get {
                return ResourceManager.GetString("DynamicProfileType_Parent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Single ähnelt.
        /// </summary>
        internal static string DynamicProfileType_Single {
            get {
                return ResourceManager.GetString("DynamicProfileType_Single", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExcludeSomeone ähnelt.
        /// </summary>
        internal static string EwsCategoryFilterType_ExcludeSomeone {
            get {
                return ResourceManager.GetString("EwsCategoryFilterType_ExcludeSomeone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die IncludeSomeone ähnelt.
        /// </summary>
        internal static string EwsCategoryFilterType_IncludeSomeone {
            get {
                return ResourceManager.GetString("EwsCategoryFilterType_IncludeSomeone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentWindowsUser ähnelt.
        /// </summary>
        internal static string EwsCredentialsType_CurrentWindowsUser {
            get {
                return ResourceManager.GetString("EwsCredentialsType_CurrentWindowsUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExplicitCredentials ähnelt.
        /// </summary>
        internal static string EwsCredentialsType_ExplicitCredentials {
            get {
                return ResourceManager.GetString("EwsCredentialsType_ExplicitCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OAuthAccount ähnelt.
        /// </summary>
        internal static string EwsCredentialsType_OAuthAccount {
            get {
                return ResourceManager.GetString("EwsCredentialsType_OAuthAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OAuthConfidentialClientApp ähnelt.
        /// </summary>
        internal static string EwsCredentialsType_OAuthConfidentialClientApp {
            get {
                return ResourceManager.GetString("EwsCredentialsType_OAuthConfidentialClientApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AsOneTimeAppointment ähnelt.
        /// </summary>
        internal static string EwsRecurrencesMethod_AsOneTimeAppointment {
            get {
                return ResourceManager.GetString("EwsRecurrencesMethod_AsOneTimeAppointment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string EwsRecurrencesMethod_None {
            get {
                return ResourceManager.GetString("EwsRecurrencesMethod_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ResolveRecurrencesPattern ähnelt.
        /// </summary>
        internal static string EwsRecurrencesMethod_ResolveRecurrencesPattern {
            get {
                return ResourceManager.GetString("EwsRecurrencesMethod_ResolveRecurrencesPattern", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard ähnelt.
        /// </summary>
        internal static string FolderKind_Standard {
            get {
                return ResourceManager.GetString("FolderKind_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Subfolder ähnelt.
        /// </summary>
        internal static string FolderKind_Subfolder {
            get {
                return ResourceManager.GetString("FolderKind_Subfolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DefaultFolder ähnelt.
        /// </summary>
        internal static string FolderResolveMethod_DefaultFolder {
            get {
                return ResourceManager.GetString("FolderResolveMethod_DefaultFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FolderId ähnelt.
        /// </summary>
        internal static string FolderResolveMethod_FolderId {
            get {
                return ResourceManager.GetString("FolderResolveMethod_FolderId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SubFolder ähnelt.
        /// </summary>
        internal static string FolderResolveMethod_SubFolder {
            get {
                return ResourceManager.GetString("FolderResolveMethod_SubFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die UseSharedFolder ähnelt.
        /// </summary>
        internal static string FolderResolveMethod_UseSharedFolder {
            get {
                return ResourceManager.GetString("FolderResolveMethod_UseSharedFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DefaultFolder ähnelt.
        /// </summary>
        internal static string FolderResolveMethodEws_DefaultFolder {
            get {
                return ResourceManager.GetString("FolderResolveMethodEws_DefaultFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FolderId ähnelt.
        /// </summary>
        internal static string FolderResolveMethodEws_FolderId {
            get {
                return ResourceManager.GetString("FolderResolveMethodEws_FolderId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PublicSubFolder ähnelt.
        /// </summary>
        internal static string FolderResolveMethodEws_PublicSubFolder {
            get {
                return ResourceManager.GetString("FolderResolveMethodEws_PublicSubFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SubFolder ähnelt.
        /// </summary>
        internal static string FolderResolveMethodEws_SubFolder {
            get {
                return ResourceManager.GetString("FolderResolveMethodEws_SubFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ignore ähnelt.
        /// </summary>
        internal static string HashBehaviour_Ignore {
            get {
                return ResourceManager.GetString("HashBehaviour_Ignore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyDb ähnelt.
        /// </summary>
        internal static string HashBehaviour_OnlyDb {
            get {
                return ResourceManager.GetString("HashBehaviour_OnlyDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyOutlook ähnelt.
        /// </summary>
        internal static string HashBehaviour_OnlyOutlook {
            get {
                return ResourceManager.GetString("HashBehaviour_OnlyOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standard ähnelt.
        /// </summary>
        internal static string HashBehaviour_Standard {
            get {
                return ResourceManager.GetString("HashBehaviour_Standard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Conversation ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Conversation {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Conversation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Document ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Document {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Document", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EmailMessage ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_EmailMessage {
            get {
                return ResourceManager.GetString("JournalTypeFlag_EmailMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fax ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Fax {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Fax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Letter ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Letter {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Letter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Meeting ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Meeting {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Meeting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MeetingCancellation ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MeetingCancellation {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MeetingCancellation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MeetingRequest ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MeetingRequest {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MeetingRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MeetingResponse ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MeetingResponse {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MeetingResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MicrosoftAccess ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MicrosoftAccess {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MicrosoftAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MicrosoftExcel ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MicrosoftExcel {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MicrosoftExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MicrosoftPowerPoint ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MicrosoftPowerPoint {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MicrosoftPowerPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MicrosoftWord ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_MicrosoftWord {
            get {
                return ResourceManager.GetString("JournalTypeFlag_MicrosoftWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_None {
            get {
                return ResourceManager.GetString("JournalTypeFlag_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Note ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Note {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Note", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PhoneCall ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_PhoneCall {
            get {
                return ResourceManager.GetString("JournalTypeFlag_PhoneCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die RemoteSession ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_RemoteSession {
            get {
                return ResourceManager.GetString("JournalTypeFlag_RemoteSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Task ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_Task {
            get {
                return ResourceManager.GetString("JournalTypeFlag_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TaskRequest ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_TaskRequest {
            get {
                return ResourceManager.GetString("JournalTypeFlag_TaskRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TaskResponse ähnelt.
        /// </summary>
        internal static string JournalTypeFlag_TaskResponse {
            get {
                return ResourceManager.GetString("JournalTypeFlag_TaskResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ByteArraySingleValued ähnelt.
        /// </summary>
        internal static string LdapAttributeType_ByteArraySingleValued {
            get {
                return ResourceManager.GetString("LdapAttributeType_ByteArraySingleValued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StringArray ähnelt.
        /// </summary>
        internal static string LdapAttributeType_StringArray {
            get {
                return ResourceManager.GetString("LdapAttributeType_StringArray", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StringMultiValued ähnelt.
        /// </summary>
        internal static string LdapAttributeType_StringMultiValued {
            get {
                return ResourceManager.GetString("LdapAttributeType_StringMultiValued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StringSingleValued ähnelt.
        /// </summary>
        internal static string LdapAttributeType_StringSingleValued {
            get {
                return ResourceManager.GetString("LdapAttributeType_StringSingleValued", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string LdapSecurityType_None {
            get {
                return ResourceManager.GetString("LdapSecurityType_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ssl ähnelt.
        /// </summary>
        internal static string LdapSecurityType_Ssl {
            get {
                return ResourceManager.GetString("LdapSecurityType_Ssl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SslNoCertCheck ähnelt.
        /// </summary>
        internal static string LdapSecurityType_SslNoCertCheck {
            get {
                return ResourceManager.GetString("LdapSecurityType_SslNoCertCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StartTls ähnelt.
        /// </summary>
        internal static string LdapSecurityType_StartTls {
            get {
                return ResourceManager.GetString("LdapSecurityType_StartTls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die StartTlsNoCertCheck ähnelt.
        /// </summary>
        internal static string LdapSecurityType_StartTlsNoCertCheck {
            get {
                return ResourceManager.GetString("LdapSecurityType_StartTlsNoCertCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExchangeMailboxLogon ähnelt.
        /// </summary>
        internal static string LogonMethod_ExchangeMailboxLogon {
            get {
                return ResourceManager.GetString("LogonMethod_ExchangeMailboxLogon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ExchangeWebServiceLogon ähnelt.
        /// </summary>
        internal static string LogonMethod_ExchangeWebServiceLogon {
            get {
                return ResourceManager.GetString("LogonMethod_ExchangeWebServiceLogon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OutlookDefaultLogon ähnelt.
        /// </summary>
        internal static string LogonMethod_OutlookDefaultLogon {
            get {
                return ResourceManager.GetString("LogonMethod_OutlookDefaultLogon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OutlookProfileLogon ähnelt.
        /// </summary>
        internal static string LogonMethod_OutlookProfileLogon {
            get {
                return ResourceManager.GetString("LogonMethod_OutlookProfileLogon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exchange2007_SP1 ähnelt.
        /// </summary>
        internal static string MyExchangeVersion_Exchange2007_SP1 {
            get {
                return ResourceManager.GetString("MyExchangeVersion_Exchange2007_SP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exchange2010 ähnelt.
        /// </summary>
        internal static string MyExchangeVersion_Exchange2010 {
            get {
                return ResourceManager.GetString("MyExchangeVersion_Exchange2010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exchange2010_SP1 ähnelt.
        /// </summary>
        internal static string MyExchangeVersion_Exchange2010_SP1 {
            get {
                return ResourceManager.GetString("MyExchangeVersion_Exchange2010_SP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exchange2010_SP2 ähnelt.
        /// </summary>
        internal static string MyExchangeVersion_Exchange2010_SP2 {
            get {
                return ResourceManager.GetString("MyExchangeVersion_Exchange2010_SP2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exchange2013 ähnelt.
        /// </summary>
        internal static string MyExchangeVersion_Exchange2013 {
            get {
                return ResourceManager.GetString("MyExchangeVersion_Exchange2013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exchange2013_SP1 ähnelt.
        /// </summary>
        internal static string MyExchangeVersion_Exchange2013_SP1 {
            get {
                return ResourceManager.GetString("MyExchangeVersion_Exchange2013_SP1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Count ähnelt.
        /// </summary>
        internal static string OffsetMethod_Count {
            get {
                return ResourceManager.GetString("OffsetMethod_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NextPageLink ähnelt.
        /// </summary>
        internal static string OffsetMethod_NextPageLink {
            get {
                return ResourceManager.GetString("OffsetMethod_NextPageLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NextPageToken ähnelt.
        /// </summary>
        internal static string OffsetMethod_NextPageToken {
            get {
                return ResourceManager.GetString("OffsetMethod_NextPageToken", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string OffsetMethod_None {
            get {
                return ResourceManager.GetString("OffsetMethod_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Page ähnelt.
        /// </summary>
        internal static string OffsetMethod_Page {
            get {
                return ResourceManager.GetString("OffsetMethod_Page", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PageIndex ähnelt.
        /// </summary>
        internal static string OffsetMethod_PageIndex {
            get {
                return ResourceManager.GetString("OffsetMethod_PageIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olAppointmentItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olAppointmentItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olAppointmentItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olContactItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olContactItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olContactItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olDistributionListItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olDistributionListItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olDistributionListItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olJournalItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olJournalItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olJournalItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olMailItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olMailItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olMailItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olNoteItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olNoteItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olNoteItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olPostItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olPostItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olPostItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die olTaskItem ähnelt.
        /// </summary>
        internal static string OutlookItemType_olTaskItem {
            get {
                return ResourceManager.GetString("OutlookItemType_olTaskItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DomainYearPrimaryKeyFileName ähnelt.
        /// </summary>
        internal static string PathMethod_DomainYearPrimaryKeyFileName {
            get {
                return ResourceManager.GetString("PathMethod_DomainYearPrimaryKeyFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FileName ähnelt.
        /// </summary>
        internal static string PathMethod_FileName {
            get {
                return ResourceManager.GetString("PathMethod_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MonthPrimaryKeyFileName ähnelt.
        /// </summary>
        internal static string PathMethod_MonthPrimaryKeyFileName {
            get {
                return ResourceManager.GetString("PathMethod_MonthPrimaryKeyFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PrimaryKeyFileName ähnelt.
        /// </summary>
        internal static string PathMethod_PrimaryKeyFileName {
            get {
                return ResourceManager.GetString("PathMethod_PrimaryKeyFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BillomatCustomer ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_BillomatCustomer {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_BillomatCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CentralStationCrmCalendar ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_CentralStationCrmCalendar {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_CentralStationCrmCalendar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CentralStationCrmCompany ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_CentralStationCrmCompany {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_CentralStationCrmCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CentralStationCrmPerson ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_CentralStationCrmPerson {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_CentralStationCrmPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CentralStationCrmTask ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_CentralStationCrmTask {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_CentralStationCrmTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EasybillCustomer ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_EasybillCustomer {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_EasybillCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ninox ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_Ninox {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_Ninox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string ProfileTemplateKind_None {
            get {
                return ResourceManager.GetString("ProfileTemplateKind_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ByCategory ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_ByCategory {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_ByCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ByUid ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_ByUid {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_ByUid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CorruptedItems ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_CorruptedItems {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_CorruptedItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuplicatesNotSynced ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_DuplicatesNotSynced {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_DuplicatesNotSynced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuplicatesRemoveNewest ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_DuplicatesRemoveNewest {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_DuplicatesRemoveNewest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DuplicatesRemoveOldest ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_DuplicatesRemoveOldest {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_DuplicatesRemoveOldest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FolderWithMsGraph ähnelt.
        /// </summary>
        internal static string RemoveEwsItemsMethod_FolderWithMsGraph {
            get {
                return ResourceManager.GetString("RemoveEwsItemsMethod_FolderWithMsGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BothSides ähnelt.
        /// </summary>
        internal static string ResetSyncFlag_BothSides {
            get {
                return ResourceManager.GetString("ResetSyncFlag_BothSides", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DbItems ähnelt.
        /// </summary>
        internal static string ResetSyncFlag_DbItems {
            get {
                return ResourceManager.GetString("ResetSyncFlag_DbItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string ResetSyncFlag_None {
            get {
                return ResourceManager.GetString("ResetSyncFlag_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OutlookItems ähnelt.
        /// </summary>
        internal static string ResetSyncFlag_OutlookItems {
            get {
                return ResourceManager.GetString("ResetSyncFlag_OutlookItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SetOnlyHashes ähnelt.
        /// </summary>
        internal static string ResetSyncFlag_SetOnlyHashes {
            get {
                return ResourceManager.GetString("ResetSyncFlag_SetOnlyHashes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die WritePkToOutlook ähnelt.
        /// </summary>
        internal static string ResetSyncFlag_WritePkToOutlook {
            get {
                return ResourceManager.GetString("ResetSyncFlag_WritePkToOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die All ähnelt.
        /// </summary>
        internal static string SensitivityFilterType_All {
            get {
                return ResourceManager.GetString("SensitivityFilterType_All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyNormal ähnelt.
        /// </summary>
        internal static string SensitivityFilterType_OnlyNormal {
            get {
                return ResourceManager.GetString("SensitivityFilterType_OnlyNormal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyPrivate ähnelt.
        /// </summary>
        internal static string SensitivityFilterType_OnlyPrivate {
            get {
                return ResourceManager.GetString("SensitivityFilterType_OnlyPrivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        internal static string SslCheckMethod_Default {
            get {
                return ResourceManager.GetString("SslCheckMethod_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NoCheck ähnelt.
        /// </summary>
        internal static string SslCheckMethod_NoCheck {
            get {
                return ResourceManager.GetString("SslCheckMethod_NoCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ValidOrSelfSigned ähnelt.
        /// </summary>
        internal static string SslCheckMethod_ValidOrSelfSigned {
            get {
                return ResourceManager.GetString("SslCheckMethod_ValidOrSelfSigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OverrideDb ähnelt.
        /// </summary>
        internal static string SyncConflictResolveMethod_OverrideDb {
            get {
                return ResourceManager.GetString("SyncConflictResolveMethod_OverrideDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OverrideOutlook ähnelt.
        /// </summary>
        internal static string SyncConflictResolveMethod_OverrideOutlook {
            get {
                return ResourceManager.GetString("SyncConflictResolveMethod_OverrideOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Both ähnelt.
        /// </summary>
        internal static string SyncDirection_Both {
            get {
                return ResourceManager.GetString("SyncDirection_Both", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FromDbToOutlook ähnelt.
        /// </summary>
        internal static string SyncDirection_FromDbToOutlook {
            get {
                return ResourceManager.GetString("SyncDirection_FromDbToOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FromOutlookToDb ähnelt.
        /// </summary>
        internal static string SyncDirection_FromOutlookToDb {
            get {
                return ResourceManager.GetString("SyncDirection_FromOutlookToDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyCategoriesSync ähnelt.
        /// </summary>
        internal static string SyncDirection_OnlyCategoriesSync {
            get {
                return ResourceManager.GetString("SyncDirection_OnlyCategoriesSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyContactGroupsSync ähnelt.
        /// </summary>
        internal static string SyncDirection_OnlyContactGroupsSync {
            get {
                return ResourceManager.GetString("SyncDirection_OnlyContactGroupsSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Base64Coded ähnelt.
        /// </summary>
        internal static string SyncType_Base64Coded {
            get {
                return ResourceManager.GetString("SyncType_Base64Coded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die BinaryBlob ähnelt.
        /// </summary>
        internal static string SyncType_BinaryBlob {
            get {
                return ResourceManager.GetString("SyncType_BinaryBlob", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FileSystem ähnelt.
        /// </summary>
        internal static string SyncType_FileSystem {
            get {
                return ResourceManager.GetString("SyncType_FileSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die None ähnelt.
        /// </summary>
        internal static string SyncType_None {
            get {
                return ResourceManager.GetString("SyncType_None", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D01010001 ähnelt.
        /// </summary>
        internal static string TimePartBase_D01010001 {
            get {
                return ResourceManager.GetString("TimePartBase_D01010001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D01011753 ähnelt.
        /// </summary>
        internal static string TimePartBase_D01011753 {
            get {
                return ResourceManager.GetString("TimePartBase_D01011753", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D01011754 ähnelt.
        /// </summary>
        internal static string TimePartBase_D01011754 {
            get {
                return ResourceManager.GetString("TimePartBase_D01011754", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D01011900 ähnelt.
        /// </summary>
        internal static string TimePartBase_D01011900 {
            get {
                return ResourceManager.GetString("TimePartBase_D01011900", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D01011904 ähnelt.
        /// </summary>
        internal static string TimePartBase_D01011904 {
            get {
                return ResourceManager.GetString("TimePartBase_D01011904", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D01011970 ähnelt.
        /// </summary>
        internal static string TimePartBase_D01011970 {
            get {
                return ResourceManager.GetString("TimePartBase_D01011970", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die D30121899 ähnelt.
        /// </summary>
        internal static string TimePartBase_D30121899 {
            get {
                return ResourceManager.GetString("TimePartBase_D30121899", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Both ähnelt.
        /// </summary>
        internal static string TransformDirection_Both {
            get {
                return ResourceManager.GetString("TransformDirection_Both", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ToDb ähnelt.
        /// </summary>
        internal static string TransformDirection_ToDb {
            get {
                return ResourceManager.GetString("TransformDirection_ToDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ToOutlook ähnelt.
        /// </summary>
        internal static string TransformDirection_ToOutlook {
            get {
                return ResourceManager.GetString("TransformDirection_ToOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Default ähnelt.
        /// </summary>
        internal static string TransformerBehaviour_Default {
            get {
                return ResourceManager.GetString("TransformerBehaviour_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OnlyApplyToNewDatabaseItems ähnelt.
        /// </summary>
        internal static string TransformerBehaviour_OnlyApplyToNewDatabaseItems {
            get {
                return ResourceManager.GetString("TransformerBehaviour_OnlyApplyToNewDatabaseItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ToDb ähnelt.
        /// </summary>
        internal static string TransformUniDirection_ToDb {
            get {
                return ResourceManager.GetString("TransformUniDirection_ToDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ToOutlook ähnelt.
        /// </summary>
        internal static string TransformUniDirection_ToOutlook {
            get {
                return ResourceManager.GetString("TransformUniDirection_ToOutlook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TrimEnd ähnelt.
        /// </summary>
        internal static string TrimMethod_TrimEnd {
            get {
                return ResourceManager.GetString("TrimMethod_TrimEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TrimStart ähnelt.
        /// </summary>
        internal static string TrimMethod_TrimStart {
            get {
                return ResourceManager.GetString("TrimMethod_TrimStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die TrimStartEnd ähnelt.
        /// </summary>
        internal static string TrimMethod_TrimStartEnd {
            get {
                return ResourceManager.GetString("TrimMethod_TrimStartEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AddToFolderFields ähnelt.
        /// </summary>
        internal static string UserPropertyAddMethod_AddToFolderFields {
            get {
                return ResourceManager.GetString("UserPropertyAddMethod_AddToFolderFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AddUserProperty ähnelt.
        /// </summary>
        internal static string UserPropertyAddMethod_AddUserProperty {
            get {
                return ResourceManager.GetString("UserPropertyAddMethod_AddUserProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die SetOnlyNamedMapiProperty ähnelt.
        /// </summary>
        internal static string UserPropertyAddMethod_SetOnlyNamedMapiProperty {
            get {
                return ResourceManager.GetString("UserPropertyAddMethod_SetOnlyNamedMapiProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentTime ähnelt.
        /// </summary>
        internal static string VariableValueType_CurrentTime {
            get {
                return ResourceManager.GetString("VariableValueType_CurrentTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CurrentTimeUnixTime ähnelt.
        /// </summary>
        internal static string VariableValueType_CurrentTimeUnixTime {
            get {
                return ResourceManager.GetString("VariableValueType_CurrentTimeUnixTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die DomainAndUsername ähnelt.
        /// </summary>
        internal static string VariableValueType_DomainAndUsername {
            get {
                return ResourceManager.GetString("VariableValueType_DomainAndUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Username ähnelt.
        /// </summary>
        internal static string VariableValueType_Username {
            get {
                return ResourceManager.GetString("VariableValueType_Username", resourceCulture);
            }
        }
    }
}

/*
 * Holds the application's resource managers as process-wide singletons, each reading a named
 * embedded resource set of this assembly. Static field initialisers create the single managers.
 * The static constructor then fills three lists with six numbered managers each, for field names,
 * descriptions and categories. Callers reach all of them only through the read-only properties.
 */
using System.Collections.Generic;
using System.Resources;

namespace OutlookSyncDb.Localization
{
    public static class ResourceManagers
    {
        #region static fields
        /// <summary>
        /// Managers are created eagerly, but a ResourceManager only loads its resources at the
        /// first lookup, so a missing resource set shows up then, not here.
        /// </summary>
        static ResourceManager enumsResourceMgr = new ResourceManager("OutlookSyncDb.Localization.Resources.EnumsResource",
            System.Reflection.Assembly.GetExecutingAssembly());
        static ResourceManager displayNameResourceMgr = new ResourceManager("OutlookSyncDb.Localization.Resources.DisplayNameResource",
            System.Reflection.Assembly.GetExecutingAssembly());
        static ResourceManager descriptionResourceMgr = new ResourceManager("OutlookSyncDb.Localization.Resources.DescriptionResource",
            System.Reflection.Assembly.GetExecutingAssembly());
        static ResourceManager syntaxResourceMgr = new ResourceManager("OutlookSyncDb.Localization.Resources.SyntaxEditorResource",
            System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Indexed 0 to 5, and the index equals the numeric suffix of the resource set name.
        /// </summary>
        static List<ResourceManager> fieldDescriptionResourceMgrList = new List<ResourceManager>();
        static List<ResourceManager> fieldNameResourceMgrList = new List<ResourceManager>();
        static List<ResourceManager> fieldCategoryResourceMgrList = new List<ResourceManager>();
        /// <summary>
        /// Unnumbered category set, kept apart from the numbered category managers in
        /// fieldCategoryResourceMgrList.
        /// </summary>
        static ResourceManager fieldCategoryResourceMgr = new ResourceManager("OutlookSyncDb.Localization.Resources.OutlookStdFieldCategory",
            System.Reflection.Assembly.GetExecutingAssembly());
        #endregion

        /// <summary>
        /// Runs after the static field initialisers, so the lists already exist when filled. The
        /// loop bound is inclusive, so tabId 0..5 adds six managers to each list; for example,
        /// FieldNameResourceMgrList[2] reads the OutlookStdFieldName2 set.
        /// </summary>
        static ResourceManagers()
        {
            for(int tabId=0; tabId <= 5;tabId++)
            {
                fieldDescriptionResourceMgrList.Add(new ResourceManager(string.Format("OutlookSyncDb.Localization.Resources.OutlookStdFieldDescription{0}", tabId),
                        System.Reflection.Assembly.GetExecutingAssembly()));

                fieldNameResourceMgrList.Add(new ResourceManager(string.Format("OutlookSyncDb.Localization.Resources.OutlookStdFieldName{0}", tabId),
                        System.Reflection.Assembly.GetExecutingAssembly()));

                fieldCategoryResourceMgrList.Add(new ResourceManager(string.Format("OutlookSyncDb.Localization.Resources.OutlookStdFieldCategory{0}", tabId),
                    System.Reflection.Assembly.GetExecutingAssembly()));
            }
        }

        public static ResourceManager SyntaxResourceMgr
        {
            get { return syntaxResourceMgr; }
        }

        public static ResourceManager FieldCategoryResourceMgr
        {
            get { return fieldCategoryResourceMgr; }
        }

        /// <summary>
        /// Returns the shared list itself rather than a copy, so a change made by any caller is
        /// seen by every other user of these lists.
        /// </summary>
        public static List<ResourceManager> FieldDescriptionResourceMgrList
        {
            get { return fieldDescriptionResourceMgrList; }
        }

        public static List<ResourceManager> FieldCategoryResourceMgrList
        {
            get { return fieldCategoryResourceMgrList; }
        }

        public static List<ResourceManager> FieldNameResourceMgrList
        {
            get { return fieldNameResourceMgrList; }
        }

        public static ResourceManager LocalizedDescriptionResourceManager
        {
            get { return descriptionResourceMgr; }
        }

        public static ResourceManager LocalizedDisplayNameResourceManager
        {
            get { return displayNameResourceMgr; }
        }

        public static ResourceManager LocalizedEnumsResourceManager
        {
            get { return enumsResourceMgr; }
        }
    }
}

/*
 * Lists the user-defined fields of an Outlook folder in two ways. One reads the folder's field
 * definitions; the other scans every item and collects the user properties actually set on them.
 * Formula and combination fields are excluded in both cases.
 */
using OutlookSyncDb.Outlook;
using OutlookSyncDb.SynchronizeProfile;
using Redemption;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace OutlookSyncDb.Rdo
{
    internal class UserPropertyStructureAnalyser
    {
        RDOFolder2 _folder;

        public UserPropertyStructureAnalyser(RDOFolder2 folder)
        {
            this._folder = folder;
        }

        object oMissing = Missing.Value;

        public List<UserFieldProperties> GetFolderFields()
        {
            RDOFolderFields fields = _folder.FolderFields;
            var userFields = new List<UserFieldProperties>();

            // Keeps each folder field definition in the order returned, except formula and
            // combination types.
            foreach (RDOFolderField field in fields)
            {
                if (field.Type != rdoUserPropertyType.olFormula
                    && field.Type != rdoUserPropertyType.olCombination)
                {
                    userFields.Add(new UserFieldProperties()
                    {
                        Name = field.Name,
                        Type = (UserPropertyType)field.Type,
                        DisplayFormat = field.DisplayFormat
                    });
                }
            }

            return userFields;
        }

        public List<UserFieldProperties> GetItemsFields()
        {
            var userFields = new List<UserFieldProperties>();
            // Visits every item in the folder, so the cost grows with folder size. DoEvents keeps
            // a Windows Forms UI responsive during long scans.
            foreach (RDOMail rItem in _folder.Items)
            {
                var subject = rItem.Subject;
                Application.DoEvents();

                var props = rItem.UserProperties;
                // UserProperties is indexed from 1, so the loop runs from 1 to Count inclusive.
                // Count is read once before the loop starts.
                for (int i = 1, count = props.Count; i <= count; i++)
                {
                    var prop = props[i];
                    var userField = new UserFieldProperties() { Name = prop.Name, Type = (UserPropertyType)prop.Type };

                    // Contains compares with UserFieldProperties' own equality, so a property
                    // repeated across items is added only once, in first-seen order.
                    if (!userFields.Contains(userField) &&
                        userField.Type != UserPropertyType.olCombination &&
                        userField.Type != UserPropertyType.olFormula)
                    {
                        userFields.Add(userField);
                    }
                    // Each COM wrapper is released right after use, so a large folder does not
                    // keep thousands of RCWs alive until garbage collection.
                    if (Marshal.IsComObject(prop)) Marshal.ReleaseComObject(prop);
                }
                if (Marshal.IsComObject(props)) Marshal.ReleaseComObject(props);
                if (Marshal.IsComObject(rItem)) Marshal.ReleaseComObject(rItem);
            }

            return userFields;
        }
    }
}

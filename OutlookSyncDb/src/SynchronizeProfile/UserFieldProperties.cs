/*
 * A value type naming one user-defined Outlook property by name, property type and display format.
 * As a struct it is copied on every assignment, so changing a copy leaves the relation that holds
 * it unchanged.
 */
using System;
using OutlookSyncDb.Outlook;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Stores the information for a user-defined Outlook field.
    /// </summary>
    public struct UserFieldProperties
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public UserPropertyType Type { get; set; }

        /// <summary>
        /// Gets or sets the display format of the associated UserProperty object.
        /// </summary>
        public int DisplayFormat { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // A DisplayFormat of 0 leaves the format out, so Budget prints as Budget followed by
            // its type in parentheses, while a DisplayFormat of 3 adds a comma and 3 inside those
            // parentheses.
            if (DisplayFormat == 0)
                return String.Format("{0} ({1})", Name, Type);
            else
                return String.Format("{0} ({1}, {2})", Name, Type, DisplayFormat);
        }
    }
}

using System;
using TelteZa.SharedDb;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Represents the properties and configuration required to handle primary key logic in database operations.
    /// </summary>
    /// <remarks>This class is used to define the behavior and structure of primary key handling, inlcuding scenarios
    /// where temporary keys are used. It provides options for configuring auto-generated values and specifying field
    /// properties for both temporary and primary keys.
    /// </remarks>
    public class PrimaryKeyProperties
    {
        /// <summary>
        /// Gets or sets a value indicating whether the primary key is an auto value.
        /// </summary>
        public bool PkIsAutoValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a dummy auto value should be set.
        /// </summary>
        public bool SetDummyAutoValue { get; set; }

        /// <summary>
        /// Gets or sets the properties of the temporary database key field.
        /// </summary>
        public DbFieldProperties TempKeyField { get; set; }

        /// <summary>
        /// Gets or sets the properties of the primary key field in the database.
        /// </summary>
        public DbFieldProperties PrimaryKeyField { get; set; }

        /// <summary>
        /// Indicates whether the temporary key fields has been set.
        /// </summary>
        public bool HasTempKeyField()
        {
            // A field object with a null or empty Name counts as unset, so clearing only the name
            // is enough to switch the temporary key off.
            return TempKeyField != null && !String.IsNullOrEmpty(TempKeyField.Name);
        }

        /// <summary>
        /// Indicates whether the primary key field has been set.
        /// </summary>
        public bool HasPrimaryKeyField()
        {
            // Same rule as for the temporary key: both a missing object and an empty name mean no
            // primary key field.
            return PrimaryKeyField != null && !String.IsNullOrEmpty(PrimaryKeyField.Name);
        }

        /// <summary>
        /// Returns a string that represents the primary key field.
        /// </summary>
        public override string ToString()
        {
            // Requires PrimaryKeyField to be set, so check HasPrimaryKeyField first when it may be
            // missing; the text itself comes from DbFieldProperties.ToString.
            return PrimaryKeyField.ToString();
        }
    }
}

/*
 * Collects a new email address for one keyed slot of an EWS contact and writes it to the item only
 * when it differs. SetAddress, SetName and SetRoutingType fill a pending EmailAddress, and
 * SetAddress also marks that an update was requested. UpdateIfNeeded then either stores the
 * pending address, or, when the address given was empty, removes the slot's extended properties
 * from the item. Unless SetAddress was called first, UpdateIfNeeded changes nothing. The static
 * helpers map a slot to its five property definitions and read one part of the stored address.
 */
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews
{
    /// <summary>
    /// Handles setting the address parts of an Outlook item's email address entry record.
    /// </summary>
    public class EmailAddressUpdater
    {
        /// <summary>
        /// Becomes true only in SetAddress. Name or routing type alone never trigger a write.
        /// </summary>
        bool addressHasSet;
        readonly EmailAddressKey emailAddressKey;
        readonly Item item;
        /// <summary>
        /// Holds the values from the setters until UpdateIfNeeded copies them into the contact as
        /// one object.
        /// </summary>
        EmailAddress newEmailAddress = new EmailAddress();


        public EmailAddressUpdater(Item item, EmailAddressKey emailAddressKey)
        {
            this.item = item;
            this.emailAddressKey = emailAddressKey;
        }


        /// <summary>
        /// Returns five definitions in a fixed order: address, name, routing type, a binary count
        /// property and the address type. Any key other than EmailAddress2 or EmailAddress3 falls
        /// through to the EmailAddress1 set. The id numbers are used exactly as given here.
        /// </summary>
        public static ExtendedPropertyDefinition[] GetExtendedPropertyDefinitions(EmailAddressKey emailAddressKey)
        {
            ExtendedPropertyDefinition addressProperty;
            ExtendedPropertyDefinition nameProperty;
            ExtendedPropertyDefinition routingTypeProperty;
            ExtendedPropertyDefinition addressCountProperty;
            ExtendedPropertyDefinition addressTypeProperty;

            switch (emailAddressKey)
            {
                case EmailAddressKey.EmailAddress1:
                default:
                    addressProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8083, MapiPropertyType.StringArray);
                    nameProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8080, MapiPropertyType.StringArray);
                    routingTypeProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8084, MapiPropertyType.StringArray);
                    addressCountProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8085, MapiPropertyType.Binary);
                    addressTypeProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8082, MapiPropertyType.StringArray);
                    break;

                case EmailAddressKey.EmailAddress2:
                    addressProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8093, MapiPropertyType.StringArray);
                    nameProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8090, MapiPropertyType.StringArray);
                    routingTypeProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8094, MapiPropertyType.StringArray);
                    addressCountProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8095, MapiPropertyType.Binary);
                    addressTypeProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x8092, MapiPropertyType.StringArray);
                    break;

                case EmailAddressKey.EmailAddress3:
                    addressProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x80A3, MapiPropertyType.StringArray);
                    nameProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x80A0, MapiPropertyType.StringArray);
                    routingTypeProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x80A4, MapiPropertyType.StringArray);
                    addressCountProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x80A5, MapiPropertyType.Binary);
                    addressTypeProperty = new ExtendedPropertyDefinition(DefaultExtendedPropertySet.Address, 0x80A2, MapiPropertyType.StringArray);
                    break;
            }

            return new ExtendedPropertyDefinition[]{addressProperty, nameProperty, routingTypeProperty, addressCountProperty, addressTypeProperty};
        }


        /// <summary>
        /// Returns true when a non-empty address is pending, whether or not the item had to change.
        /// It returns false both when the slot was cleared and when SetAddress was never called.
        /// The comparison is exact, so a difference only in letter case still causes a write.
        /// </summary>
        public bool UpdateIfNeeded(Item item, string subject)
        {
            if (this.addressHasSet)
            {
                if (!string.IsNullOrEmpty(this.newEmailAddress.Address))
                {
                    EmailAddress existingEmailAddress = null;
                    bool hasEmailAddress = ((Contact)item).EmailAddresses.TryGetValue(this.emailAddressKey, out existingEmailAddress);

                    //set it if it is missing or if address, name or routingType are different
                    if ((hasEmailAddress && (existingEmailAddress.Address != newEmailAddress.Address || existingEmailAddress.Name != newEmailAddress.Name || existingEmailAddress.RoutingType != newEmailAddress.RoutingType)) || !hasEmailAddress) 
                    {
                        // The generated display name is stored in the pending address itself, so
                        // it stays set for any later call on this instance. For example, subject
                        // "Team" and address "X" give the name "Team (X)".
                        if (string.IsNullOrEmpty(this.newEmailAddress.Name))
                            this.newEmailAddress.Name = subject + " (" + newEmailAddress.Address + ")";

                        ((Contact)item).EmailAddresses[this.emailAddressKey] = this.newEmailAddress;
                    }

                    return true;
                }
                else
                {
                    // An empty address means clear the slot. Removing all five definitions also
                    // deletes the name, routing type and count values that belong to the slot.
                    ExtendedPropertyDefinition[] propertyDefinitions = GetExtendedPropertyDefinitions(this.emailAddressKey);

                    foreach (ExtendedPropertyDefinition propertyDefinition in propertyDefinitions)
                    {
                        item.RemoveExtendedProperty(propertyDefinition);
                    }

                    return false;
                }
            }

            return false;
        }


        public void SetAddress(string value)
        {
            // Null and empty are treated alike here, but whitespace is kept, unlike
            // AddressEntryUpdater, which turns whitespace-only values into null.
            this.newEmailAddress.Address = (!string.IsNullOrEmpty(value) ? value : null);
            this.addressHasSet = true;
        }


        public void SetRoutingType(string value)
        {
            this.newEmailAddress.RoutingType = (!string.IsNullOrEmpty(value) ? value : null);
        }


        public void SetName(string value)
        {
            this.newEmailAddress.Name = (!string.IsNullOrEmpty(value) ? value : null);
        }


        /// <summary>
        /// Returns null when the slot is absent or the fragment has no case. Nothing is added to
        /// the contact.
        /// </summary>
        public static string GetValue(Item item, EmailAddressKey emailAddressKey, EmailAddressFragment addressFragment)
        {
            EmailAddress existingEmailAddress = null;

            if (((Contact)item).EmailAddresses.TryGetValue(emailAddressKey, out existingEmailAddress))
            {
                switch (addressFragment)
                {
                    case EmailAddressFragment.Address:
                        return existingEmailAddress.Address;

                    case EmailAddressFragment.Name:
                        return existingEmailAddress.Name;

                    case EmailAddressFragment.RoutingType:
                        return existingEmailAddress.RoutingType;

                    default:
                        return null;
                }
            }
            return null;
        }
    }
}

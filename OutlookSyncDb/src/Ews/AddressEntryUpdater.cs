/*
 * Reads and writes the street, city, state, postal code and country parts of one keyed physical
 * address on an EWS contact. An instance is bound to an item and an address key, and its setters
 * share one cached entry. The first setter call finds or creates that entry, and later calls
 * change the same object in the contact's collection. The static GetValue reads a single part
 * without creating anything. Callers must pass an item that is a Contact, because every access
 * casts to it.
 */
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews
{
    /// <summary>
    /// Handles setting the address parts of an Outlook item's physical address entry record.
    /// </summary>
    public class AddressEntryUpdater
    {
        /// <summary>
        /// The item and key are fixed at construction, and every setter works on this pair.
        /// </summary>
        readonly Item item;
        readonly PhysicalAddressKey addressKey;
        /// <summary>
        /// Stays null until the first setter runs, and is then reused for the life of the updater.
        /// </summary>
        PhysicalAddressEntry physicalAddressEntry;

        public AddressEntryUpdater(Item item, PhysicalAddressKey addressKey)
        {
            this.item = item;
            this.addressKey = addressKey;
        }


        /// <summary>
        /// Looks up the entry only once, so repeated setter calls do not search the dictionary
        /// again. A contact with no entry under the key gets a new empty entry stored in its
        /// PhysicalAddresses. That means even SetCity(null) adds an address slot to the contact. A
        /// non-Contact item throws InvalidCastException at the cast.
        /// </summary>
        void GetPhysicalAddressEntry(Item item)
        {
            if (this.physicalAddressEntry == null)
            {
                PhysicalAddressEntry existingAddressEntry = null;

                if(((Contact)item).PhysicalAddresses.TryGetValue(this.addressKey, out existingAddressEntry))
                {
                    this.physicalAddressEntry = existingAddressEntry;
                }
                else
                {
                    // The new entry is stored in the contact before any part is set, so the
                    // setters' changes to the cached reference land on the item.
                    this.physicalAddressEntry = new PhysicalAddressEntry();
                    ((Contact)item).PhysicalAddresses[this.addressKey] = this.physicalAddressEntry;
                }
            }
        }


        public void SetCity(string value)
        {
            GetPhysicalAddressEntry(this.item);
            // Empty or whitespace-only input becomes null, which clears the part, while other text
            // is stored untrimmed. For example, "  " clears City and " Lyon" is kept with its
            // leading space. The other setters follow the same rule.
            this.physicalAddressEntry.City = (!string.IsNullOrWhiteSpace(value) ? value : null);
        }


        public void SetCountryOrRegion(string value)
        {
            GetPhysicalAddressEntry(this.item);
            this.physicalAddressEntry.CountryOrRegion = (!string.IsNullOrWhiteSpace(value) ? value : null);
        }


        public void SetPostalCode(string value)
        {
            GetPhysicalAddressEntry(this.item);
            this.physicalAddressEntry.PostalCode = (!string.IsNullOrWhiteSpace(value) ? value : null);
        }


        public void SetState(string value)
        {
            GetPhysicalAddressEntry(this.item);
            this.physicalAddressEntry.State = (!string.IsNullOrWhiteSpace(value) ? value : null);
        }


        public void SetStreet(string value)
        {
            GetPhysicalAddressEntry(this.item);
            this.physicalAddressEntry.Street = (!string.IsNullOrWhiteSpace(value) ? value : null);
        }


        /// <summary>
        /// Returns null both when the contact has no entry under the key and when the fragment has
        /// no case. Unlike the setters, it never adds an entry.
        /// </summary>
        public static string GetValue(Item item, PhysicalAddressKey physicalAddressKey, AddressFragment addressFragment)
        {
            PhysicalAddressEntry existingAddressEntry = null;

            if (((Contact)item).PhysicalAddresses.TryGetValue(physicalAddressKey, out existingAddressEntry))
            {
                switch(addressFragment)
                {
                    case AddressFragment.City:
                        return existingAddressEntry.City;

                    case AddressFragment.CountryOrRegion:
                        return existingAddressEntry.CountryOrRegion;

                    case AddressFragment.PostalCode:
                        return existingAddressEntry.PostalCode;

                    case AddressFragment.State:
                        return existingAddressEntry.State;

                    case AddressFragment.Street:
                        return existingAddressEntry.Street;

                    default:
                        return null;
                }
            }
            return null;
        }
    }
}

/*
 * Copies an EWS item's subject, ID, categories and creation time when constructed. These
 * properties must already be loaded on the item, because reading an unloaded EWS property throws.
 * MustKeep is the only settable value.
 */
using System;
using Microsoft.Exchange.WebServices.Data;

namespace OutlookSyncDb.Ews.DuplicateSearch
{
    public class DuplicateSearchResultItem
    {
        public DuplicateSearchResultItem(Item item)
        {
            Subject = item.Subject;
            Id = item.Id;
            Categories = item.Categories;
            DateTimeCreated = item.DateTimeCreated;
        }

        public string Subject { get; private set; }
        public ItemId Id { get; private set; }
        public StringList Categories { get; private set; }
        public DateTime DateTimeCreated { get; private set; }

        public bool MustKeep { get; set; }
    }
}

using System;
using OutlookSyncDb.Log;
using OutlookSyncDb.SynchronizeWorker;

namespace OutlookSyncDb
{
    /// <summary>
    /// Progress of a reader, the analyser or a worker: a description, how far it is and of what kind the message is.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(string description, int currentItem, int itemCount)
            : this(description, currentItem, itemCount, MessageType.Normal, null)
        {
        }

        public StateChangedEventArgs(string description, int currentItem, int itemCount, MessageType type)
            : this(description, currentItem, itemCount, type, null)
        {
        }

        public StateChangedEventArgs(string description, int currentItem, int itemCount, MessageType type, ItemInfo itemInfo)
        {
            Description = description;
            CurrentItem = currentItem;
            ItemCount = itemCount;
            Type = type;
            ItemInfo = itemInfo;
        }

        public string Description { get; }

        public int CurrentItem { get; }

        public int ItemCount { get; }

        /// <summary> 0..100; 0 when the count is not known. </summary>
        public int PercentComplete
        {
            get
            {
                if (ItemCount <= 0)
                    return 0;
                long percent = (long)CurrentItem * 100 / ItemCount;
                return (int)Math.Max(0, Math.Min(100, percent));
            }
        }

        public MessageType Type { get; }

        /// <summary> The item the message is about (for the log), or null. </summary>
        public ItemInfo ItemInfo { get; }
    }
}

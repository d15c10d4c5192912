/*
 * Bit flags for journal entry types; each member is a distinct power of two, so several can be
 * combined and tested with bitwise operators, and None is zero.
 */
using OutlookSyncDb.Localization;
using System;
using System.ComponentModel;

namespace OutlookSyncDb.SynchronizeProfile
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    [Flags]
    public enum JournalTypeFlag
    {
        None = 0,
        Conversation = 1,
        Document = 2,
        EmailMessage = 4,
        Fax = 8,
        Letter = 16,
        Meeting = 32,
        MeetingCancellation = 64,
        MeetingRequest = 128,
        MeetingResponse = 256,
        MicrosoftAccess = 512,
        MicrosoftExcel = 1024,
        MicrosoftPowerPoint = 2048,
        MicrosoftWord = 4096,
        Note = 8192,
        PhoneCall = 16384,
        RemoteSession = 32768,
        Task = 65536,
        TaskRequest = 131072,
        /// <summary>
        /// All nineteen non-zero bits together give 524287, which fits easily in the default int
        /// backing type.
        /// </summary>
        TaskResponse = 262144
    }
}

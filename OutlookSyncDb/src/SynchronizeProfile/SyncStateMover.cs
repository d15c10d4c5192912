/*
 * Moves a profile's synchronization state between the places it can be kept: a SQLite file beside the
 * profile (N.State.db), the common SQLite database of the profile folder (__Common.State.db), a SQL Server
 * database of its own or the common SQL Server database (Profile.GetSyncStateConnectionProperties). The
 * place a profile uses is given by its UseMdfSyncStateConnection and UseCommonSyncStateDb flags; the place
 * the application settings choose is AppSettings.Default.UseMdfForSyncState and UseCommonSyncStateDb. A
 * move copies every state row of the profile (items, parameters, occurrences, ICS inserts, attachments,
 * error items) through the EF Core state context, then removes them at the old place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using OutlookSyncDb.Common;
using OutlookSyncDb.Log;
using OutlookSyncDb.Properties;
using OutlookSyncDb.SynchronizeAnalysis;

namespace OutlookSyncDb.SynchronizeProfile
{
    /// <summary>
    /// Counts of a move of several profiles' states, with a text for the user.
    /// </summary>
    public class SyncStateDbMoveCountResult
    {
        /// <summary>Profiles whose state was moved.</summary>
        public int MovedCount { get; set; }

        /// <summary>Profiles that already used the chosen place (or had no state and only got the new place).</summary>
        public int UnchangedCount { get; set; }

        /// <summary>Profiles whose move failed (each written to the event log).</summary>
        public List<string> FailedProfiles { get; } = new List<string>();

        public string ResultText
        {
            get
            {
                string text = $"Synchronization states moved: {MovedCount}\r\nAlready in place: {UnchangedCount}";
                if (FailedProfiles.Count > 0)
                {
                    text += $"\r\nFailed ({FailedProfiles.Count}): {string.Join(", ", FailedProfiles)}\r\nSee the log for the errors.";
                }
                return text;
            }
        }
    }

    public static class SyncStateMover
    {
        /// <summary>
        /// Moves the state of each profile to the place the application settings choose and saves each
        /// profile with its new place. A failure of one profile is logged and the others go on.
        /// </summary>
        public static SyncStateDbMoveCountResult MoveSyncStateDbs(List<Profile> profiles)
        {
            var result = new SyncStateDbMoveCountResult();
            foreach (Profile profile in profiles)
            {
                try
                {
                    bool changedPlace = profile.UseMdfSyncStateConnection != AppSettings.Default.UseMdfForSyncState
                        || profile.UseCommonSyncStateDb != AppSettings.Default.UseCommonSyncStateDb;
                    bool moved = moveSyncStateDb(profile);
                    if (changedPlace)
                    {
                        profile.SaveToFile(false, false);
                    }
                    if (moved)
                    {
                        result.MovedCount++;
                    }
                    else
                    {
                        result.UnchangedCount++;
                    }
                }
                catch (Exception ex)
                {
                    result.FailedProfiles.Add(profile.ProfileName);
                    profile.LogWriter.WriteWithRef(Resources.ErrorMigrateStateDb, ex, EventIdType.ErrorMoveStateDb);
                }
            }
            return result;
        }

        /// <summary>
        /// Moves the profile's state to the place the application settings choose and sets the
        /// profile's flags to it; the caller saves the profile.
        /// </summary>
        public static void MoveSyncStateDb(Profile profile)
        {
            moveSyncStateDb(profile);
        }

        private static bool moveSyncStateDb(Profile profile)
        {
            bool targetUseMdf = AppSettings.Default.UseMdfForSyncState;
            bool targetUseCommon = AppSettings.Default.UseCommonSyncStateDb;
            if (profile.UseMdfSyncStateConnection == targetUseMdf && profile.UseCommonSyncStateDb == targetUseCommon)
            {
                return false;
            }

            bool moved = false;
            SyncStateConnectionProperties source = profile.GetSyncStateConnectionProperties();
            if (profile.StateDbExists())
            {
                SyncStateConnectionProperties target = profile.GetSyncStateConnectionProperties(targetUseMdf, targetUseCommon);
                using (var sourceContext = new SyncStateDataContext(source))
                using (var targetContext = new SyncStateDataContext(target))
                {
                    targetContext.Database.Migrate();
                    removeState(targetContext, profile.Uid);
                    copyState(sourceContext, profile.Uid, targetContext, profile.Uid);
                    targetContext.SaveChanges();

                    removeState(sourceContext, profile.Uid);
                    sourceContext.SaveChanges();
                }
                moved = true;

                // A state file of the profile's own holds nothing else: it goes with the move.
                if (!profile.UseMdfSyncStateConnection && !profile.UseCommonSyncStateDb && File.Exists(profile.SqlStateSqliteFilePath))
                {
                    File.Delete(profile.SqlStateSqliteFilePath);
                }
            }

            profile.UseMdfSyncStateConnection = targetUseMdf;
            profile.UseCommonSyncStateDb = targetUseCommon;
            return moved;
        }

        /// <summary>
        /// Takes over into this profile the synchronization state that its state database holds for
        /// another profile that no longer exists: e.g. the state of a profile that was imported with a
        /// new ID, or copied with its state file. Of several such states the one synchronized last is
        /// taken. The profile's own state is replaced; the other profile's rows get this profile's ID.
        /// </summary>
        public static void MigrateStateFromOtherProfile(Profile profile)
        {
            if (profile == null)
            {
                throw new ArgumentNullException(nameof(profile));
            }
            if (!profile.StateDbExists())
            {
                throw new Exception(Resources.NoStateCopiedHint);
            }

            // IDs of the profiles that are still there: their states are not up for taking.
            var existingIds = new HashSet<Guid>(Profile.GetProfileList(false, false, true).Select(x => x.Uid));
            existingIds.Add(profile.Uid);

            using (var context = new SyncStateDataContext(profile.GetSyncStateConnectionProperties()))
            {
                var candidates = context.SyncItems.Select(x => x.ProfileId).Distinct().ToList()
                    .Union(context.SyncParameters.Select(x => x.ProfileId).Distinct().ToList())
                    .Where(x => !existingIds.Contains(x))
                    .ToList();
                if (candidates.Count == 0)
                {
                    throw new Exception(Resources.NoStateCopiedHint);
                }

                Guid otherUid = candidates
                    .OrderByDescending(uid => lastSyncDate(context, uid))
                    .ThenByDescending(uid => context.SyncItems.Count(x => x.ProfileId == uid))
                    .First();

                removeState(context, profile.Uid);
                context.SaveChanges();

                foreach (var x in context.SyncItems.Where(x => x.ProfileId == otherUid)) x.ProfileId = profile.Uid;
                foreach (var x in context.SyncParameters.Where(x => x.ProfileId == otherUid).ToList())
                {
                    // The parameter's key includes the profile ID, so it is added anew.
                    context.SyncParameters.Remove(x);
                    context.SyncParameters.Add(new SyncParameter { Id = x.Id, ValueText = x.ValueText, ProfileId = profile.Uid });
                }
                foreach (var x in context.DeletedOccurrenceItems.Where(x => x.ProfileId == otherUid)) x.ProfileId = profile.Uid;
                foreach (var x in context.InsertedIcsItems.Where(x => x.ProfileId == otherUid)) x.ProfileId = profile.Uid;
                foreach (var x in context.ModifiedOccurrenceItems.Where(x => x.ProfileId == otherUid)) x.ProfileId = profile.Uid;
                foreach (var x in context.PagedAttachments.Where(x => x.ProfileId == otherUid)) x.ProfileId = profile.Uid;
                foreach (var x in context.SyncErrorItems.Where(x => x.ProfileId == otherUid)) x.ProfileId = profile.Uid;
                context.SaveChanges();
            }
        }

        private static DateTime lastSyncDate(SyncStateDataContext context, Guid uid)
        {
            string text = context.SyncParameters.Where(x => x.ProfileId == uid && x.Id == "LastSyncDate").Select(x => x.ValueText).FirstOrDefault();
            return DateTime.TryParse(text, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date)
                ? date : DateTime.MinValue;
        }

        /// <summary>Marks every state row of the profile for removal.</summary>
        private static void removeState(SyncStateDataContext context, Guid uid)
        {
            context.DeletedOccurrenceItems.RemoveRange(context.DeletedOccurrenceItems.Where(x => x.ProfileId == uid));
            context.InsertedIcsItems.RemoveRange(context.InsertedIcsItems.Where(x => x.ProfileId == uid));
            context.ModifiedOccurrenceItems.RemoveRange(context.ModifiedOccurrenceItems.Where(x => x.ProfileId == uid));
            context.PagedAttachments.RemoveRange(context.PagedAttachments.Where(x => x.ProfileId == uid));
            context.SyncItems.RemoveRange(context.SyncItems.Where(x => x.ProfileId == uid));
            context.SyncParameters.RemoveRange(context.SyncParameters.Where(x => x.ProfileId == uid));
            context.SyncErrorItems.RemoveRange(context.SyncErrorItems.Where(x => x.ProfileId == uid));
        }

        /// <summary>
        /// Adds to the target a copy of every state row the source holds for a profile, under the target
        /// profile ID; the rows get new keys from the target database.
        /// </summary>
        private static void copyState(SyncStateDataContext source, Guid sourceUid, SyncStateDataContext target, Guid targetUid)
        {
            target.DeletedOccurrenceItems.AddRange(source.DeletedOccurrenceItems.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.Id = 0; x.ProfileId = targetUid; return x; }));
            target.InsertedIcsItems.AddRange(source.InsertedIcsItems.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.Id = 0; x.ProfileId = targetUid; return x; }));
            target.ModifiedOccurrenceItems.AddRange(source.ModifiedOccurrenceItems.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.Id = 0; x.ProfileId = targetUid; return x; }));
            target.PagedAttachments.AddRange(source.PagedAttachments.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.Id = 0; x.ProfileId = targetUid; return x; }));
            target.SyncItems.AddRange(source.SyncItems.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.Id = 0; x.ProfileId = targetUid; return x; }));
            target.SyncParameters.AddRange(source.SyncParameters.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.ProfileId = targetUid; return x; }));
            target.SyncErrorItems.AddRange(source.SyncErrorItems.AsNoTracking().Where(x => x.ProfileId == sourceUid).ToList()
                .Select(x => { x.Id = 0; x.ProfileId = targetUid; return x; }));
        }
    }
}

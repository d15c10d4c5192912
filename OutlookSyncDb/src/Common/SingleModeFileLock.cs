/*
 * Implements a cross-process lock as a JSON file at a fixed shared path that records the owner's
 * process id. LockIO does the file I/O and turns read outcomes into marker subclasses:
 * MissingFileLockContent for a file that is absent or cannot be parsed, and
 * OtherProcessOwnsFileLockContent for an I/O error such as a sharing violation, which every check
 * treats as held by another process. A recorded PID that no running process of this executable's
 * name has is treated as stale, and the lock may be taken over. Instances come only from Create,
 * which sets the path.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using OutlookSyncDb.Shared;

namespace OutlookSyncDb.Common
{
  public class SingleModeFileLock
  {
    private string lockFilePath { get; set; }

    private SingleModeFileLock()
    {
    }

    /// <summary>
    /// True only when the file names this process's id; a missing-content marker carries PID 0.
    /// </summary>
    public bool ThisProcessOwnsLock()
    {
      if (LockIO.LockExists(lockFilePath))
      {
        var lockContent = LockIO.ReadLock(lockFilePath);

        if (lockContent.GetType() == typeof(OtherProcessOwnsFileLockContent))
        {
          return false;
        }

        if (lockContent.PID == Process.GetCurrentProcess().Id)
        {
          return true;
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Any PID other than ours counts as another owner, including the 0 of a file that could not be
    /// parsed.
    /// </summary>
    public bool OtherProcessOwnsLock()
    {
      if (LockIO.LockExists(lockFilePath))
      {
        var lockContent = LockIO.ReadLock(lockFilePath);

        if (lockContent.GetType() == typeof(OtherProcessOwnsFileLockContent))
        {
          return true;
        }

        if (lockContent.PID != Process.GetCurrentProcess().Id)
        {
          return true;
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Takes the lock when there is no file, when its content could not be read, when it already
    /// names this process, or when no running process of this executable's name has the recorded
    /// PID. Only an I/O error or a live owner blocks it, and taking it rewrites the file with the
    /// current PID.
    /// </summary>
    public bool TryAcquireLock()
    {
      if (LockIO.LockExists(lockFilePath))
      {
        var lockContent = LockIO.ReadLock(lockFilePath);

        if (lockContent.GetType() == typeof(OtherProcessOwnsFileLockContent))
        {
          return false;
        }

        if (lockContent.GetType() == typeof(MissingFileLockContent))
        {
          return AcquireLock();
        }

        if (lockContent.PID == Process.GetCurrentProcess().Id)
        {
          return AcquireLock();
        }

        // Matching is by process name, so a recorded PID now used by an unrelated program still
        // counts as stale.
        return !Process.GetProcessesByName(
          Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location))
                       .Select(x => x.Id).Contains(lockContent.PID) && AcquireLock();
      }

      return AcquireLock();
    }

    /// <summary>
    /// Deletes the file only after TryAcquireLock succeeds, so a lock held by a live process is
    /// left alone; TryAcquireLock rewrites the file just before the delete. Returns true in every
    /// case.
    /// </summary>
    public bool ReleaseLock()
    {
      if (LockIO.LockExists(lockFilePath))
      {
        if (TryAcquireLock())
        {
          LockIO.DeleteLock(lockFilePath);
        }
      }

      return true;
    }

    protected FileLockContent CreateLockContent()
    {
      var process = Process.GetCurrentProcess();

      return new FileLockContent {PID = process.Id};
    }

    /// <summary>
    /// Returns false instead of throwing when the directory or file cannot be written.
    /// </summary>
    private bool AcquireLock()
    {
      return LockIO.WriteLock(lockFilePath, CreateLockContent());
    }

    public static SingleModeFileLock Create()
    {
      return new SingleModeFileLock {lockFilePath = SharedConstants.SingleModeLockFilePath};
    }
  }

  [DataContract]
  public class FileLockContent
  {
    [DataMember]
    public int PID { get; set; }
  }

  public class MissingFileLockContent : FileLockContent
  {
  }

  public class OtherProcessOwnsFileLockContent : FileLockContent
  {
  }

  internal static class LockIO
  {
    #region Static Fields

    /// <summary>
    /// Serializer for the base type only; the marker subclasses exist in memory to report read
    /// outcomes.
    /// </summary>
    private static readonly DataContractJsonSerializer JsonSerializer =
      new DataContractJsonSerializer(typeof(FileLockContent), new[] { typeof(FileLockContent) });

    #endregion

    #region Static Methods

    public static bool LockExists(string lockFilePath)
    {
      return File.Exists(lockFilePath);
    }

    /// <summary>
    /// FileNotFoundException must be caught before IOException, its base class, so a file deleted
    /// between the existence check and the open reads as missing rather than as held. Any other
    /// failure, such as malformed JSON, also reads as missing, which lets TryAcquireLock overwrite
    /// the file.
    /// </summary>
    public static FileLockContent ReadLock(string lockFilePath)
    {
      try
      {
        using (var reader = File.OpenRead(lockFilePath))
        {
          return (FileLockContent)JsonSerializer.ReadObject(reader) ?? new MissingFileLockContent();
        }
      }
      catch (FileNotFoundException)
      {
        return new MissingFileLockContent();
      }
      catch (IOException)
      {
        return new OtherProcessOwnsFileLockContent();
      }
      catch (Exception)
      {
        return new MissingFileLockContent();
      }
    }

    /// <summary>
    /// File.Create truncates an existing file, so the new PID replaces the old content completely.
    /// </summary>
    public static bool WriteLock(string lockFilePath, FileLockContent lockContent)
    {
      try
      {
        if (!Directory.Exists(Path.GetDirectoryName(lockFilePath)))
        {
          Directory.CreateDirectory(Path.GetDirectoryName(lockFilePath));
        }

        using (var writer = File.Create(lockFilePath))
        {
          JsonSerializer.WriteObject(writer, lockContent);
        }

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Delete failures are swallowed, so ReleaseLock does not throw from here.
    /// </summary>
    public static void DeleteLock(string lockFilePath)
    {
      try
      {
        File.Delete(lockFilePath);
      }
      catch (Exception)
      {
        return;
      }
    }
    #endregion
  }
}

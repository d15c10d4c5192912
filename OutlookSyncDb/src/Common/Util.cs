/*
 * Holds file helpers and a skin selector. MoveProfileAndStateFiles moves sync profile and state
 * database files into a folder. It parks any file already there in a timestamped backup subfolder
 * and lets each moved file inherit the target folder's permissions. CreateThumbnailBitmap saves a
 * contact picture either as is or scaled to the configured maximum size, and
 * RemoveInvalidCharsFromFileName makes a string usable as a file name. SkinMgrOld picks a seasonal
 * skin on certain dates when asked, else the given skin.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32.TaskScheduler;
using OutlookSyncDb.Ews;

namespace OutlookSyncDb.Common;

public static class FileHelpers
{
    public static void MoveProfileAndStateFiles(string fromPath, string toPath)
    {
        // One backup folder per call, named from the current time in yy-MM-dd HH-mm-ss form; it is
        // created only when a name collision occurs.
        var dateToBackupFolder = Path.Combine(toPath, DateTime.Now.ToString("yy-MM-dd HH-mm-ss"));

        var profileFiles = Directory.GetFiles(fromPath, $"*.SyncProfile");
        var sdfStateFiles = Directory.GetFiles(fromPath, $"*.SyncState.sdf");
        var stateDbFiles = Directory.GetFiles(fromPath, $"*.State.db");
        var managementDbFiles = Directory.GetFiles(fromPath, $"*.Management.db");


        var toMoveFiles = profileFiles.Union(sdfStateFiles).Union(stateDbFiles).Union(managementDbFiles).ToArray();
        foreach (var fileToMove in toMoveFiles)
        {
            var destFile = Path.Combine(toPath, Path.GetFileName(fileToMove));

            // The existing file is moved aside first because File.Move throws when the destination
            // already exists.
            if (File.Exists(destFile))
            {
                if (!Directory.Exists(dateToBackupFolder))
                    Directory.CreateDirectory(dateToBackupFolder);

                File.Move(destFile, Path.Combine(dateToBackupFolder, Path.GetFileName(destFile)));
            }


            File.Move(fileToMove, destFile);

            try
            {
                var fileSecurity = File.GetAccessControl(destFile);
                // Turning protection off lets the file inherit its new folder's permissions; the
                // second argument is ignored when protection is off.
                fileSecurity.SetAccessRuleProtection(false, false);
                File.SetAccessControl(destFile, fileSecurity);
            }
            catch (PlatformNotSupportedException)
            {
                // Mono can't read or set a file's access-control list; the moved file keeps the one it has.
            }
        }
    }


    public static void CreateThumbnailBitmap(Bitmap image, string filePath)
    {
        if (AppSettings.Default.ResizeContactPicture)
        {
            var newHeight = AppSettings.Default.MaxContactPictureHeight;
            var newWidth = AppSettings.Default.MaxContactPictureWidth;
            // Compares aspect ratios by cross-multiplying: a relatively taller image keeps the
            // maximum height and scales its width, and any other image keeps the maximum width.
            // For a 400x200 image and a 100x100 limit, 200*100 is not above 400*100, so the height
            // becomes 100/400*200 = 50 and the size is 100x50. Smaller images are scaled up the
            // same way.
            if (image.Height * AppSettings.Default.MaxContactPictureWidth >
                image.Width * AppSettings.Default.MaxContactPictureHeight)
                newWidth = Convert.ToInt32(
                    Convert.ToDecimal(AppSettings.Default.MaxContactPictureHeight) / Convert.ToDecimal(image.Height) *
                    Convert.ToDecimal(image.Width));
            else
                newHeight = Convert.ToInt32(
                    Convert.ToDecimal(AppSettings.Default.MaxContactPictureWidth) / Convert.ToDecimal(image.Width) *
                    Convert.ToDecimal(image.Height));


            using (Image thumbnail = new Bitmap(newWidth, newHeight))
            {
                using (var g = Graphics.FromImage(thumbnail))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.DrawImage(image, 0, 0, newWidth, newHeight);
                }

                var info = ImageCodecInfo.GetImageEncoders();
                var encoderParameters = new EncoderParameters(1);
                encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 100L);
                // The encoder is taken by its position in the installed encoder list, not by file
                // extension, at quality 100.
                thumbnail.Save(filePath, info[1], encoderParameters);
            }
        }
        else
        {
            image.Save(filePath);
        }
    }

    public static string RemoveInvalidCharsFromFileName(string fileName)
    {
        var cleanedFileName = fileName;
        // A name starting with a quote is cut to the text between that quote and the last quote
        // followed by a dot, so "Report".pdf becomes Report; with no such match it becomes empty.
        if (cleanedFileName.StartsWith("\""))
            cleanedFileName = Regex.Match(cleanedFileName, @"(?<=\"").+(?=\""\.)").Value;

        // Each invalid file name character becomes a hyphen, so a:b becomes a-b.
        foreach (var c in Path.GetInvalidFileNameChars()) cleanedFileName = cleanedFileName.Replace(c, '-');
        return cleanedFileName;
    }
}

public static class SkinMgrOld
{
    private const string Xmas = "Xmas 2008 Blue";
    private const string Valentine = "Valentine";
    private const string Pumpkin = "Pumpkin";
    private const string Summer = "Summer 2008";
    private const string McSkin = "McSkin";
    private const string Spring = "Springtime";

    public static void SetSkinStyle(bool autoskin, string skinname)
    {
        string Skin;
        Skin = string.Empty;

        if (autoskin)
        {
            var XmasWeek = new DateTime();
            int i;
            // Finds the last Sunday on or before 24 December and sets the start 28 days before it.
            for (i = 24; i >= 1; i--)
                if (new DateTime(DateTime.Now.Year, 12, i).DayOfWeek == DayOfWeek.Sunday)
                {
                    XmasWeek = new DateTime(DateTime.Now.Year, 12, i).AddDays(-28);
                    break;
                }

            // && binds tighter than ||, so this matches Sundays from that start up to 26 December,
            // or any moment from 24 December up to the midnight that begins 26 December. A later
            // matching date check overwrites the choice.
            if (DateTime.Now >= XmasWeek && DateTime.Now <= new DateTime(DateTime.Now.Year, 12, 26) &&
                DateTime.Now.DayOfWeek == DayOfWeek.Sunday ||
                DateTime.Now <= new DateTime(DateTime.Now.Year, 12, 26) &&
                DateTime.Now >= new DateTime(DateTime.Now.Year, 12, 24)) Skin = Xmas;

            if (DateTime.Now.Month == 2 && DateTime.Now.Day == 14) Skin = Valentine;

            if (DateTime.Now.Month == 10 && DateTime.Now.Day == 31) Skin = Pumpkin;

            if (DateTime.Now.Month == 3 && DateTime.Now.Day == 20) Skin = Spring;

            if (DateTime.Now.Month == 6 && DateTime.Now.Day == 21) Skin = Summer;

            if (DateTime.Now.Month == 2 && DateTime.Now.Day == 24) Skin = McSkin;
        }

        if (string.IsNullOrEmpty(Skin))
            UserLookAndFeel.Default.SetSkinStyle(skinname);
        else
            UserLookAndFeel.Default.SetSkinStyle(Skin);
    }
}

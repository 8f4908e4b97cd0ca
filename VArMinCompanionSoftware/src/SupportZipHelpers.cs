using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace VAr_Min_Companion_Software
{
    internal static class SupportZipHelpers
    {
        /// <summary>
        /// Help > Save Support File: writes the zip at outputPath with the open log, both
        /// databases and the settings file. Exceptions go to the caller, which reports them.
        /// </summary>
        internal static void WriteSupportZip(string outputPath)
        {
            // Ensure target directory (if any) exists
            string targetDir = Path.GetDirectoryName(outputPath);
            // The dialog can return a path in a folder that does not exist yet, so it is
            // created before the zip is opened.
            if (!Directory.Exists(targetDir))
            {
                Directory.CreateDirectory(targetDir);
            }

            using (ZipArchive zip = ZipFile.Open(outputPath, ZipArchiveMode.Create))
            {
                // Log file (best-effort, with retry)
                string logPath = Helper.GetLogFileNameAndPath("RollingFileAppender");
                if (File.Exists(logPath))
                {
                    // The current log file is still held open by the running logger, so it
                    // goes through the helper with three attempts instead of
                    // CreateEntryFromFile.
                    SupportZipHelpers.SafeAddOpenLogFileToZip(zip, logPath, Path.GetFileName(logPath), 3);
                }

                // Databases
                string startup = Application.StartupPath;
                string varminMain = Path.Combine(startup, "varmin.accdb");
                string varminTrend = Path.Combine(startup, "vartrend.accdb");

                // Each item is added only if it exists, so a missing file just leaves it
                // out. An exception while adding a file ends the whole bundle in the caller's
                // catch.
                if (File.Exists(varminMain))
                {
                    zip.CreateEntryFromFile(varminMain, "varmin.accdb");
                }

                if (File.Exists(varminTrend))
                {
                    zip.CreateEntryFromFile(varminTrend, "vartrend.accdb");
                }

                // Settings.settings from user AppData
                string settingsPath = Path.Combine(Application.UserAppDataPath, "Settings.settings");
                if (File.Exists(settingsPath))
                {
                    zip.CreateEntryFromFile(settingsPath, "Settings.settings");
                }
            }
        }

        /// <summary>
        /// Only IOException, which includes a missing file, is retried, after waits of 100 ms and
        /// then 200 ms; other exceptions leave the method. A maxRetries of 0 or less goes straight
        /// to the copy fallback.
        /// </summary>
        internal static void SafeAddOpenLogFileToZip(System.IO.Compression.ZipArchive zip, string sourcePath, string entryName, int maxRetries = 3)
        {
            // 1) Try normal retries: open with FileShare.ReadWrite so we can read while app still has it open.
            for (int attempt = 1; attempt <= maxRetries; attempt++)
            {
                try
                {
                    using (var src = new System.IO.FileStream(sourcePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                    using (var entryStream = zip.CreateEntry(entryName, System.IO.Compression.CompressionLevel.Optimal).Open())
                    {
                        src.CopyTo(entryStream);
                    }
                    return; // success
                }
                catch (System.IO.IOException)
                {
                    if (attempt < maxRetries)
                        System.Threading.Thread.Sleep(100 * attempt);
                    // retry
                    continue;
                }
            }

            // 2) Fallback: copy to temp file then zip the temp copy (temp copy will be fully flushed).
            try
            {
                // Any failure here is swallowed, so one unreadable log leaves its entry out
                // without stopping the archive.
                string temp = System.IO.Path.GetTempFileName();
                System.IO.File.Copy(sourcePath, temp, true);
                using (var entryStream = zip.CreateEntry(entryName, System.IO.Compression.CompressionLevel.Optimal).Open())
                using (var src = new System.IO.FileStream(temp, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                {
                    src.CopyTo(entryStream);
                }
                System.IO.File.Delete(temp);
            }
            catch
            {
                // If everything fails, just skip adding this log file so support zip creation continues.
            }
        }
    }
}

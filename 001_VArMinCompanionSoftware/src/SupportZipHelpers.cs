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

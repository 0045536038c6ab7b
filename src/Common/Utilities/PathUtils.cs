using System;
using System.IO;

namespace Elnerex.UsageLog.Common.Utilities
{
    /// <summary>
    /// Folder helpers for the log folder upkeep.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Returns the size of the files in a folder, in whole megabytes.
        /// </summary>
        /// <param name="folderPath">The folder.</param>
        public static long GetFolderSizeInMegabytes(string folderPath)
        {
            long size = 0;
            foreach (FileInfo file in new DirectoryInfo(folderPath).GetFiles())
            {
                size += file.Length;
            }
            return size / (1024 * 1024);
        }

        /// <summary>
        /// Deletes the file of a folder with the oldest last write time.
        /// </summary>
        /// <param name="folderPath">The folder.</param>
        public static void DeleteOldestFile(string folderPath)
        {
            FileInfo oldest = null;
            foreach (FileInfo file in new DirectoryInfo(folderPath).GetFiles())
            {
                if (oldest == null || file.LastWriteTimeUtc < oldest.LastWriteTimeUtc)
                {
                    oldest = file;
                }
            }
            if (oldest != null)
            {
                oldest.Delete();
            }
        }
    }
}

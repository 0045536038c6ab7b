/*
 * Tests the buffered log writer. Entries are held until the buffer overflows, and passing the file
 * size limit moves the log into an archive. A failed move loses no later entries, and passing the
 * folder size limit removes one file. Each test calls TestLog.UseNewFolder with the limits it
 * needs before it creates a Logger.
 */
using System;
using System.IO;
using System.Linq;
using Elnerex.UsageLog.Common;
using Xunit;

namespace Elnerex.UsageLog.Client.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void EntriesWaitInTheBufferUntilOneMoreIsLogged()
        {
            TestLog.UseNewFolder(bufferSize: 3);
            using (Logger logger = new Logger("test", 3))
            {
                for (int i = 1; i <= 3; i++)
                {
                    logger.Log(TestLog.Entry("C" + i));
                }
                // With a buffer of 3, all three entries are still unwritten; the fourth writes the
                // first three and itself stays buffered.
                Assert.Empty(TestLog.ReadEvents());

                logger.Log(TestLog.Entry("C4"));
                Assert.Equal(new[] { "C1", "C2", "C3" }, TestLog.ReadEvents().Select(TestLog.CommandID));
            }
        }

        [Fact]
        public void PassingTheFileSizeLimitArchivesTheFile()
        {
            // One fragment fits under the limit, two do not.
            string folder = TestLog.UseNewFolder(bufferSize: 1, fileSizeLimit: 1000);
            using (Logger logger = new Logger("test", 1))
            {
                logger.Log(TestLog.Entry("First"));
                logger.Log(TestLog.Entry("Second"));
            }

            string logFile = SettingsManager.GetSettings().GetLogFilePath();
            // The archive is the one file in the folder that is not the current log file; it must
            // hold First alone, while Second starts the new log.
            string archive = Directory.GetFiles(folder).Single(f => f != logFile);
            Assert.Equal(new[] { "First" }, TestLog.ReadEvents(archive).Select(TestLog.CommandID));
            Assert.Equal("Second", TestLog.CommandID(TestLog.ReadEvents().First()));
        }

        [Fact]
        public void AFailedArchiveKeepsTheEntriesAndTheLoggerWorking()
        {
            // The move fails because the log file is gone when the limit is passed.
            string folder = TestLog.UseNewFolder(bufferSize: 1, fileSizeLimit: 1000);
            using (Logger logger = new Logger("test", 1))
            {
                logger.Log(TestLog.Entry("First"));
                logger.Log(TestLog.Entry("Second"));
                File.Delete(SettingsManager.GetSettings().GetLogFilePath());

                logger.Log(TestLog.Entry("Third"));
                logger.Log(TestLog.Entry("Fourth"));
            }

            // First was in the deleted file and is expected to be lost; the other three may lie in
            // any remaining file, so the events from all files are sorted before comparing.
            Assert.Equal(new[] { "Fourth", "Second", "Third" },
                Directory.GetFiles(folder).SelectMany(f => TestLog.ReadEvents(f)).Select(TestLog.CommandID).OrderBy(id => id));
        }

        [Fact]
        public void AnArchivePastTheFolderLimitDeletesOnlyTheOldestFile()
        {
            // A limit of 0 MB is passed by the 1 MiB file: 1048576 plus 5 bytes, divided by
            // 1048576 in GetFolderSizeInMegabytes, gives 1, which is above 0.
            string folder = TestLog.UseNewFolder(folderSizeLimit: 0);
            string oldest = Path.Combine(folder, "oldest.log");
            string older = Path.Combine(folder, "older.log");
            File.WriteAllBytes(oldest, new byte[1024 * 1024]);
            File.WriteAllText(older, "older");
            File.SetLastWriteTimeUtc(oldest, DateTime.UtcNow.AddDays(-2));
            File.SetLastWriteTimeUtc(older, DateTime.UtcNow.AddDays(-1));

            using (Logger logger = new Logger("test", 50))
            {
                logger.Log(TestLog.Entry("Archived"));
                logger.Archive();
            }

            Assert.False(File.Exists(oldest));
            Assert.True(File.Exists(older));
            Assert.Equal(3, Directory.GetFiles(folder).Length);
        }
    }
}

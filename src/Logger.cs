using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using Elnerex.UsageLog.Common;
using Elnerex.UsageLog.Common.Utilities;


namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Logs usage log entries to disk.
    /// </summary>
    internal class Logger : IDisposable
    { 
        #region Private Constants

        /// <summary>
        /// Must match the serializer's indent, because Flush uses it to keep the first entry's
        /// leading spaces when cutting away the list wrapper.
        /// </summary>
        private const string XmlIndentation = "  ";   

        #endregion

        #region Private Data Members
        
        private List<LogEntry> _entryList;
        private StreamWriter _logWriter;
        private long _logFileSize;

        #endregion

        #region Construction

        /// <summary>
        /// Destructs a logger object and releases the Xml writer.
        /// </summary>
        public void Dispose()
        {
            // Buffered entries are written before the writer closes. Reversing these two steps
            // would lose them.
            Flush();
            _entryList = null;
            _logWriter.Close();
            _logWriter = null;
        }

        /// <summary>
        /// Constructs a logger object.
        /// </summary>
        /// <param name="filename">The filename to log the information to.</param>
        internal Logger(string filename, int logBufferSize)
        {
            // The capacity doubles as the flush threshold, and Clear keeps it, so the threshold
            // stays fixed. A size of 0 lets the list grow to its default capacity, which then
            // becomes the threshold.
            _entryList = new List<LogEntry>(logBufferSize);

            DirectoryInfo dirInfo = new DirectoryInfo(SettingsManager.GetSettings().GetLogFolderPath());
            if ( !dirInfo.Exists )
            {
                // StreamWriter does not create folders, so the folder must exist before the file
                // is opened.
                dirInfo.Create();
            }

            string logFilePath = SettingsManager.GetSettings().GetLogFilePath();
            _logWriter = new StreamWriter(logFilePath, true);

            // Read after the writer opens in append mode, so the file exists and a new file starts
            // at 0.
            _logFileSize = new FileInfo(logFilePath).Length;
        }

        #endregion

        #region Logger Methods

        /// <summary>
        /// Logs an entry to the usage log buffer.
        /// </summary>
        /// <param name="entry">The entry to log.</param>
        internal void Log(LogEntry entry)
        {
            // With a size of 50, 50 entries wait in memory. The 51st call writes them out and then
            // buffers itself.
            if (_entryList.Count == _entryList.Capacity)
            {
                Flush();
            }
            _entryList.Add(entry);
        }

        /// <summary>
        /// Flush the usage log buffer.
        /// </summary>
        internal void Flush()
        {
            if (_entryList.Count != 0)
            {
                // Serialize the log entry
                XmlSerializer serializer = new XmlSerializer(typeof(List<LogEntry>));
                StringBuilder stringBuilder = new StringBuilder();
                using (TextWriter textWriter = new StringWriter(stringBuilder))
                {
                    serializer.Serialize(textWriter, _entryList);
                    // Cleared before CheckLogSize, which may call Archive and so Flush again. An
                    // empty buffer makes that inner call do nothing instead of writing these
                    // entries twice.
                    _entryList.Clear();

                    // Format the xml fragments 
                    string xml = stringBuilder.ToString();

                    // Drops the XML declaration and the list's start tag but keeps the indent
                    // before the first entry. The file holds a run of entry fragments with no
                    // single root.
                    xml = xml.Remove(0, xml.IndexOf("<LogEntry>") - XmlIndentation.Length); // <-  remove the list and indentation stuf
                    xml = xml.Remove(xml.LastIndexOf("</LogEntry>") + "</LogEntry>".Length ); // <- remove the list stuff.

                    // Must run before the write, so a fragment that would cross the limit goes
                    // into the new file after archiving.
                    CheckLogSize( xml );

                    // Write out the xml fragment.
                    _logWriter.WriteLine(xml);
                    _logWriter.Flush();
                }
                    
            }
        }
       
        #endregion

        #region Helper Methods

        /// <summary>
        /// Archives the log file.
        /// </summary>
        internal void Archive()
        {
            string archiveFileName = SettingsManager.GetSettings().GetLogArchiveFilename();
            string archiveFilePath = Path.Combine(SettingsManager.GetSettings().GetLogFolderPath(), archiveFileName );
 
            // Pending entries go into the file being archived before it is closed and moved.
            Flush();
            _logWriter.Close();

            string sourceFilePath = SettingsManager.GetSettings().GetLogFilePath();

            try
            {
                File.Move( sourceFilePath, archiveFilePath );

                CheckLogFolderSize();
            }
            catch (IOException)
            {
                // A file held by another process or a taken archive name must not stop logging.
                // The log file stays in place, and the next flush past the limit tries again.
            }

            // Reopened at the original path, which is gone after the move, so the new file starts
            // empty. After a failed move the writer appends to the file that stayed.
            _logWriter = new StreamWriter( sourceFilePath, true );
            _logFileSize = new FileInfo( sourceFilePath ).Length;
        }

        /// <summary>
        /// Checks the current log fille size and archives the log if it has exceeded
        /// the maximum size.
        /// </summary>
        /// <param name="xml">The xml fragment to be logged.</param>
        private void CheckLogSize( string xml )
        {
            // For example, 9,900 already logged plus a 200-character fragment against a 10,000
            // limit archives first, then counts 200 for the new file.
            if( _logFileSize + xml.Length > SettingsManager.GetSettings().GetLogFileSizeLimit() )
            {
                Archive();
            }
            _logFileSize += xml.Length; //including the xml we are about to log.
        }

        /// <summary>
        /// Checks the size of the log folder and deletes the oldest
        /// log file if it has exceeded the limit.
        /// </summary>
        private void CheckLogFolderSize()
        {
            string folderPath = SettingsManager.GetSettings().GetLogFolderPath();
            Int64 maxSize = SettingsManager.GetSettings().GetLogFolderSizeLimit();

            // At most one oldest file is deleted per archive, even if the folder stays above the
            // limit.
            if( PathUtils.GetFolderSizeInMegabytes( folderPath ) > maxSize )
            {
                PathUtils.DeleteOldestFile(folderPath);
            }
        }

        #endregion
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Common
{
    /// <summary>
    /// Holds the usage log settings. There is one settings object per process, read from
    /// Settings.xml in the user's local application data.
    /// </summary>
    [XmlRoot(ElementName = "Settings")]
    public class SettingsManager
    {
        #region Private Constants

        private const string SettingsFileName = "Settings.xml";
        private const string LogFileExtension = ".log";

        #endregion

        #region Private Data Members

        private static SettingsManager _settings;

        private Guid _userGuid;
        private int _logBufferSize;
        private string _logFolderPath;
        private long _logFileSizeLimit;
        private long _logFolderSizeLimit;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a settings object holding the defaults and a new user Guid.
        /// </summary>
        public SettingsManager()
        {
            _userGuid = Guid.NewGuid();
            _logBufferSize = 50;
            // The settings file stays outside the log folder, where no log upkeep deletes it.
            _logFolderPath = Path.Combine(SettingsFolderPath, "Logs");
            _logFileSizeLimit = 1048576;
            _logFolderSizeLimit = 10;
        }

        #endregion

        #region Settings Methods

        /// <summary>
        /// Returns the settings of this process, reading them on first use.
        /// </summary>
        public static SettingsManager GetSettings()
        {
            if (_settings == null)
            {
                _settings = Load();
            }
            return _settings;
        }

        /// <summary>
        /// Returns the user Guid.
        /// </summary>
        public Guid GetUserGuid()
        {
            return _userGuid;
        }

        /// <summary>
        /// Returns the number of entries buffered before they are written.
        /// </summary>
        public int GetLogBufferSize()
        {
            return _logBufferSize;
        }

        /// <summary>
        /// Returns the path of the log folder.
        /// </summary>
        public string GetLogFolderPath()
        {
            return _logFolderPath;
        }

        /// <summary>
        /// Returns the path of the log file, named after the user Guid.
        /// </summary>
        public string GetLogFilePath()
        {
            return Path.Combine(_logFolderPath, _userGuid.ToString() + LogFileExtension);
        }

        /// <summary>
        /// Returns a new archive file name, without folder, that sorts by age.
        /// </summary>
        public string GetLogArchiveFilename()
        {
            string timestamp = DateTime.UtcNow.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            string filename = timestamp + LogFileExtension;
            // A second archive in the same millisecond gets a counter.
            for (int count = 1; File.Exists(Path.Combine(_logFolderPath, filename)); count++)
            {
                filename = string.Format("{0}_{1}{2}", timestamp, count, LogFileExtension);
            }
            return filename;
        }

        /// <summary>
        /// Returns the log file size, in characters, above which the file is archived.
        /// </summary>
        public long GetLogFileSizeLimit()
        {
            return _logFileSizeLimit;
        }

        /// <summary>
        /// Returns the log folder size, in megabytes, above which the oldest file is deleted.
        /// </summary>
        public long GetLogFolderSizeLimit()
        {
            return _logFolderSizeLimit;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The folder holding the settings file.
        /// </summary>
        private static string SettingsFolderPath
        {
            get
            {
                return Path.Combine(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Elnerex"), "UsageLog");
            }
        }

        /// <summary>
        /// Reads the settings file. A missing or unreadable file gives the defaults, which are
        /// written back so that the user Guid stays the same in later sessions.
        /// </summary>
        private static SettingsManager Load()
        {
            string settingsFilePath = Path.Combine(SettingsFolderPath, SettingsFileName);
            XmlSerializer serializer = new XmlSerializer(typeof(SettingsManager));
            try
            {
                using (StreamReader reader = new StreamReader(settingsFilePath))
                {
                    return (SettingsManager)serializer.Deserialize(reader);
                }
            }
            catch
            {
                SettingsManager settings = new SettingsManager();
                try
                {
                    Directory.CreateDirectory(SettingsFolderPath);
                    using (StreamWriter writer = new StreamWriter(settingsFilePath))
                    {
                        serializer.Serialize(writer, settings);
                    }
                }
                catch
                {
                    // The usage log constructor reads the settings, so nothing is thrown to the
                    // host; the defaults hold for this session.
                }
                return settings;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the user Guid.
        /// </summary>
        [XmlElement(ElementName = "UserGuid")]
        public Guid UserGuid
        {
            get { return _userGuid; }
            set { _userGuid = value; }
        }

        /// <summary>
        /// Returns / updates the log buffer size.
        /// </summary>
        [XmlElement(ElementName = "LogBufferSize")]
        public int LogBufferSize
        {
            get { return _logBufferSize; }
            set { _logBufferSize = value; }
        }

        /// <summary>
        /// Returns / updates the log folder path.
        /// </summary>
        [XmlElement(ElementName = "LogFolderPath")]
        public string LogFolderPath
        {
            get { return _logFolderPath; }
            set { _logFolderPath = value; }
        }

        /// <summary>
        /// Returns / updates the log file size limit in characters.
        /// </summary>
        [XmlElement(ElementName = "LogFileSizeLimit")]
        public long LogFileSizeLimit
        {
            get { return _logFileSizeLimit; }
            set { _logFileSizeLimit = value; }
        }

        /// <summary>
        /// Returns / updates the log folder size limit in megabytes.
        /// </summary>
        [XmlElement(ElementName = "LogFolderSizeLimit")]
        public long LogFolderSizeLimit
        {
            get { return _logFolderSizeLimit; }
            set { _logFolderSizeLimit = value; }
        }

        #endregion
    }
}

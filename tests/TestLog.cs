using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elnerex.UsageLog.Client;
using Elnerex.UsageLog.Common;
using Xunit;

// The settings object is shared by the whole process, so tests that change it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elnerex.UsageLog.Client.Tests
{
    /// <summary>
    /// Points the settings at a test's own log folder and reads back the log it writes.
    /// </summary>
    internal static class TestLog
    {
        internal static readonly XNamespace Ns = GlobalConstants.LogNamespace;

        internal static string UseNewFolder(int bufferSize = 50, long fileSizeLimit = 1048576, long folderSizeLimit = 10)
        {
            SettingsManager settings = SettingsManager.GetSettings();
            settings.LogFolderPath = Path.Combine(Path.GetTempPath(), "UsageLogTests", Guid.NewGuid().ToString());
            settings.LogBufferSize = bufferSize;
            settings.LogFileSizeLimit = fileSizeLimit;
            settings.LogFolderSizeLimit = folderSizeLimit;
            Directory.CreateDirectory(settings.LogFolderPath);
            return settings.LogFolderPath;
        }

        /// <summary>
        /// The EventInfo elements of a log file, by default the current one.
        /// </summary>
        internal static List<XElement> ReadEvents(string path = null)
        {
            path = path ?? SettingsManager.GetSettings().GetLogFilePath();
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(stream))
            {
                XElement log = XElement.Parse("<Log>" + reader.ReadToEnd() + "</Log>");
                return log.Elements("LogEntry").Select(entry => entry.Element(Ns + "EventInfo")).ToList();
            }
        }

        internal static string CommandID(XElement eventInfo)
        {
            return (string)eventInfo.Element(Ns + "Command")?.Element(Ns + "ID");
        }

        internal static LogEntry Entry(string commandID)
        {
            return new LogEntry(Guid.NewGuid(), Guid.NewGuid(),
                new EventInfo(EventType.General, new CommandInfo(commandID, null, null, null, null, false)));
        }
    }
}

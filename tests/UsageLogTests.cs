/*
 * Tests UsageLog end to end through the log file it writes. Each logging test points the shared
 * settings at a fresh folder with TestLog.UseNewFolder, creates a UsageLog, starts it, logs, and
 * then parses the file with TestLog.ReadEvents. Files are read only after Dispose or ShutDown, so
 * the assertions see what the logger has written by then. The service test works on the Windows
 * service instead of the log file.
 */
using System.Linq;
using System.ServiceProcess;
using System.Xml.Linq;
using Elnerex.UsageLog.Client.Environment;
using Elnerex.UsageLog.Common.Utilities;
using Xunit;

namespace Elnerex.UsageLog.Client.Tests
{
    public class UsageLogTests
    {
        /// <summary>
        /// Element names are looked up in the log namespace, while attributes such as Type and
        /// State are read without it.
        /// </summary>
        private static readonly XNamespace Ns = TestLog.Ns;

        [Fact]
        public void LogCommandEventWritesTheCommandAndItsRibbonTab()
        {
            // A new folder means ReadEvents, which reads the current settings' log path, sees only
            // this test's entries.
            TestLog.UseNewFolder();
            UsageLog usageLog = new UsageLog();
            // The same object is used as ILogger so Start and LogCommandEvent are called through
            // the interface.
            ILogger logger = usageLog;
            logger.Start();
            // The arguments map to the XML as traced below: "Save" becomes Command/ID, "Save Map"
            // becomes Name, "FileGroup" becomes SourceID, "File" becomes SourceName, RibbonButton
            // becomes Context/UserInterface, "TabHome" and "urn:tabs:home" become RibbonTab/TabID
            // and TabUri, and true becomes KeyBoardModifier.
            logger.LogCommandEvent("Save", "Save Map", "FileGroup", "File", CommandContextUI.RibbonButton,
                                   "TabHome", "urn:tabs:home", true);
            usageLog.Dispose();

            // Single fails if no entry, or more than one, has the command ID "Save"; entries
            // without a Command element give a null ID and are skipped.
            XElement command = TestLog.ReadEvents().Single(e => TestLog.CommandID(e) == "Save").Element(Ns + "Command");
            Assert.Equal("Save Map", (string)command.Element(Ns + "Name"));
            Assert.Equal("FileGroup", (string)command.Element(Ns + "SourceID"));
            Assert.Equal("File", (string)command.Element(Ns + "SourceName"));
            // The flag is expected in XML boolean form, lowercase "true".
            Assert.Equal("true", (string)command.Element(Ns + "KeyBoardModifier"));
            XElement context = command.Element(Ns + "Context");
            Assert.Equal("RibbonButton", (string)context.Element(Ns + "UserInterface"));
            Assert.Equal("TabHome", (string)context.Element(Ns + "RibbonTab").Element(Ns + "TabID"));
            Assert.Equal("urn:tabs:home", (string)context.Element(Ns + "RibbonTab").Element(Ns + "TabUri"));
        }

        [Fact]
        public void LogEventWritesGeneralEventsAndDropsCommandEvents()
        {
            TestLog.UseNewFolder();
            UsageLog usageLog = new UsageLog();
            usageLog.Start();
            usageLog.LogEvent(EventType.General, new CommandInfo("Idle", "Idle", null, null, null, false));
            // A Command-type event passed to LogEvent is expected not to reach the file at all.
            usageLog.LogEvent(EventType.Command, new CommandInfo("Dropped", "Dropped", null, null, null, false));
            usageLog.Dispose();

            var events = TestLog.ReadEvents();
            Assert.Equal("General", (string)events.Single(e => TestLog.CommandID(e) == "Idle").Attribute("Type"));
            Assert.DoesNotContain(events, e => TestLog.CommandID(e) == "Dropped");
        }

        [Fact]
        public void LogEnvironmentWritesThePartsTheHostSet()
        {
            TestLog.UseNewFolder();
            UsageLog usageLog = new UsageLog();
            usageLog.Start();
            // Only the window, toolbar, ribbon, pan-and-zoom and task pane parts are set; the
            // others stay null.
            IEnvironmentInfo info = new EnvironmentInfo();
            WindowInfo mmWindow = new WindowInfo(), wmWindow = new WindowInfo();
            mmWindow.SetState(WindowState.Maximized);
            wmWindow.SetState(WindowState.Minimized);
            QatInfo qat = new QatInfo();
            qat.SetContents(new[] { "Save", "Undo" });
            RibbonInfo ribbon = new RibbonInfo();
            ribbon.SetState(WindowState.Minimized);
            PanAndZoomInfo panAndZoom = new PanAndZoomInfo();
            panAndZoom.Visible = true;
            TaskPaneInfo taskPane = new TaskPaneInfo();
            taskPane.SetActivePane("Library");
            info.MindManagerWindow = mmWindow;
            info.WorkspaceManagerWindow = wmWindow;
            info.MindManagerQat = qat;
            info.WorkspaceManagerRibbon = ribbon;
            info.PanAndZoom = panAndZoom;
            info.TaskPane = taskPane;
            usageLog.LogEnvironment(info);
            // A second implementation of IEnvironmentInfo that is not EnvironmentInfo, checked at
            // the end of the test.
            usageLog.LogEnvironment(new OtherEnvironmentInfo());
            usageLog.Dispose();

            var events = TestLog.ReadEvents();
            // The two LogEnvironment calls are expected to be the last two entries, so this
            // indexing relies on Dispose adding none after them.
            XElement environment = events[events.Count - 2].Element(Ns + "Environment");
            Assert.Equal("Maximized", (string)environment.Element(Ns + "MindManagerWindow").Attribute("State"));
            Assert.Equal("Minimized", (string)environment.Element(Ns + "WorkspaceManagerWindow").Attribute("State"));
            // The toolbar contents are compared in order, one Contents element per item.
            Assert.Equal(new[] { "Save", "Undo" },
                         environment.Element(Ns + "MindManagerQuickAccessToolbar").Elements(Ns + "Contents").Select(c => c.Value));
            Assert.Equal("Minimized", (string)environment.Element(Ns + "WorkspaceManagerRibbon").Attribute("State"));
            Assert.Equal("true", (string)environment.Element(Ns + "PanAndZoom").Element(Ns + "Visible"));
            Assert.Equal("Library", (string)environment.Element(Ns + "TaskPane").Attribute("ActivePane"));
            // OperatingSystem was never set, so no element is expected for it.
            Assert.Null(environment.Element(Ns + "OperatingSystem"));

            XElement other = events[events.Count - 1];
            Assert.Equal("Environment", (string)other.Attribute("Type"));
            // The entry is still typed Environment but carries no Environment element.
            Assert.Null(other.Element(Ns + "Environment"));
        }

        [Fact]
        public void ShutDownWritesTheSessionAndNothingIsLoggedBeforeStart()
        {
            TestLog.UseNewFolder();
            UsageLog usageLog = new UsageLog();
            ILogger logger = usageLog;
            // Logged before Start, so it must not appear among the command IDs read below.
            logger.LogCommandEvent("Early", "Early", null, null, CommandContextUI.Unknown, null, null, false);
            logger.Start();
            logger.ShutDown();

            // Entries without a command give null IDs and are filtered out, leaving exactly
            // Startup then Shutdown.
            var commandIDs = TestLog.ReadEvents().Select(TestLog.CommandID).Where(id => id != null);
            Assert.Equal(new[] { "Startup", "Shutdown" }, commandIDs);
            usageLog.Dispose();
        }

        [Fact]
        public void LogServiceStartsAndStops()
        {
            ILogger logger = new UsageLog();
            // Needs the service named by Utils.LogSenderServiceName to be installed, since
            // ServiceController fails on reading Status otherwise.
            ServiceController service = new ServiceController(Utils.LogSenderServiceName);
            logger.StartLogService();
            Assert.Equal(ServiceControllerStatus.Running, service.Status);
            logger.StopLogService();
            Assert.Equal(ServiceControllerStatus.Stopped, service.Status);
        }

        /// <summary>
        /// An IEnvironmentInfo that is not EnvironmentInfo.
        /// </summary>
        private class OtherEnvironmentInfo : IEnvironmentInfo
        {
            /// <summary>
            /// Initialize does nothing and every property stays null unless set, so the class
            /// carries no environment data; the test needs only its type to differ from
            /// EnvironmentInfo.
            /// </summary>
            public void Initialize() { }
            public OperatingSystemInfo OperatingSystem { get; set; }
            public PhysicalMemoryInfo PhysicalMemory { get; set; }
            public HardDiskInfo HardDisk { get; set; }
            public VideoInfo Video { get; set; }
            public MindManagerInfo MindManager { get; set; }
            public WindowInfo MindManagerWindow { get; set; }
            public WindowInfo WorkspaceManagerWindow { get; set; }
            public QatInfo MindManagerQat { get; set; }
            public QatInfo WorkspaceManagerQat { get; set; }
            public RibbonInfo MindManagerRibbon { get; set; }
            public RibbonInfo WorkspaceManagerRibbon { get; set; }
            public PanAndZoomInfo PanAndZoom { get; set; }
            public TaskPaneInfo TaskPane { get; set; }
        }
    }
}

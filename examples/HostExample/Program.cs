/*
 * Drives the usage logger the way a host would, through the ILogger view of one UsageLog. It
 * starts the logger and logs one ribbon command per command-line argument, then a general Idle
 * event. It then fills an environment snapshot with window, toolbar, ribbon, pan-and-zoom and task
 * pane states and logs it. Last, it starts and stops the log service, shuts down, disposes and
 * prints the log file path from the process settings.
 */
using System;
using Elnerex.UsageLog.Client;
using Elnerex.UsageLog.Client.Environment;
using Elnerex.UsageLog.Common;

namespace HostExample
{
    /// <summary>
    /// Does the host application's part: drives the usage logger through ILogger, as the host
    /// does after creating MmUsageLogger.1.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Kept as UsageLog for the Dispose call at the end; every other call goes through
            // ILogger.
            UsageLog usageLog = new UsageLog();
            ILogger logger = usageLog;
            logger.Start();

            // Each command id on the command line, as a ribbon button on the Home tab.
            foreach (string commandID in args)
            {
                // An argument such as Open is logged with the label "Open command"; with no
                // arguments only the Idle event below is logged.
                logger.LogCommandEvent(commandID, commandID + " command", "HomeGroup", "Home",
                                       CommandContextUI.RibbonButton, "TabHome", "urn:tabs:home", false);
            }
            logger.LogEvent(EventType.General, new CommandInfo("Idle", "Idle", null, null, null, false));

            IEnvironmentInfo environmentInfo = new EnvironmentInfo();
            WindowInfo mmWindow = new WindowInfo();
            mmWindow.SetState(WindowState.Maximized);
            environmentInfo.MindManagerWindow = mmWindow;
            WindowInfo wmWindow = new WindowInfo();
            wmWindow.SetState(WindowState.Minimized);
            environmentInfo.WorkspaceManagerWindow = wmWindow;
            QatInfo qat = new QatInfo();
            qat.SetContents(new string[] { "Save", "Undo" });
            environmentInfo.MindManagerQat = qat;
            RibbonInfo ribbon = new RibbonInfo();
            ribbon.SetState(WindowState.Minimized);
            environmentInfo.MindManagerRibbon = ribbon;
            PanAndZoomInfo panAndZoom = new PanAndZoomInfo();
            panAndZoom.Visible = true;
            environmentInfo.PanAndZoom = panAndZoom;
            TaskPaneInfo taskPane = new TaskPaneInfo();
            taskPane.SetActivePane("Library");
            environmentInfo.TaskPane = taskPane;
            logger.LogEnvironment(environmentInfo);

            logger.StartLogService();
            logger.StopLogService();
            logger.ShutDown();
            usageLog.Dispose();

            // GetSettings reads Settings.xml on first use, or writes defaults with a new user
            // Guid, so the printed path is the log folder joined with that Guid and .log.
            Console.WriteLine(SettingsManager.GetSettings().GetLogFilePath());
        }
    }
}

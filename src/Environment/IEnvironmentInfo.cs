using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Interface implimented by the environment info object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "1A85C66F-5A2B-46a4-9253-E2B0F12E7DA3" )]
    public interface IEnvironmentInfo
    {
        /// <summary>
        /// Initializes the environment information.
        /// </summary>
        void Initialize();

        /// <summary>
        /// The operating system information.
        /// </summary>
        OperatingSystemInfo OperatingSystem { get; set; }

        /// <summary>
        /// The physical memory information.
        /// </summary>
        PhysicalMemoryInfo PhysicalMemory { get; set; }

        /// <summary>
        /// The hard disk information.
        /// </summary>
        HardDiskInfo HardDisk { get; set; }

        /// <summary>
        /// The video information.
        /// </summary>
        VideoInfo Video { get; set; }

        /// <summary>
        /// The MindManager information.
        /// </summary>
        MindManagerInfo MindManager { get; set; }

        /// <summary>
        /// The MindManager window information.
        /// </summary>
        WindowInfo MindManagerWindow { get; set; }

        /// <summary>
        /// The Elnerex Workspace Manager window information.
        /// </summary>
        WindowInfo WorkspaceManagerWindow { get; set; }

        /// <summary>
        /// The MindManager Qat information.
        /// </summary>
        QatInfo MindManagerQat { get; set; }

        /// <summary>
        /// The Elnerex Workspace Manager Qat information.
        /// </summary>
        QatInfo WorkspaceManagerQat { get; set; }

        /// <summary>
        /// The MindManager ribbon information.
        /// </summary>
        RibbonInfo MindManagerRibbon { get; set; }

        /// <summary>
        /// The Elnerex Workspace Manager ribbon information.
        /// </summary>
        RibbonInfo WorkspaceManagerRibbon { get; set; }

        /// <summary>
        /// The pan and zoom information.
        /// </summary>
        PanAndZoomInfo PanAndZoom { get; set; }

        /// <summary>
        /// The task pane information.
        /// </summary>
        TaskPaneInfo TaskPane { get; set; }
    }
}

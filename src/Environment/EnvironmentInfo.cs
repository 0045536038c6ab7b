using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about the environment.
    /// </summary>
    [Guid("1DE8A066-7832-4af0-BA23-6F77E84022AC")]
    [ProgId("Elnerex.Libraries.EnvironmentInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlRootAttribute(ElementName = "Environment", Namespace = GlobalConstants.LogNamespace)]
    public class EnvironmentInfo : IEnvironmentInfo
    {
        #region Private Data Members
        
        /// <summary>
        /// COM clients reach this only through IEnvironmentInfo, and UsageLog.LogEnvironment
        /// accepts it only when the object is this class. Initialize fills the machine parts; the
        /// window, toolbar, ribbon, pan-and-zoom and task pane parts are set only by the caller.
        /// Any part left null is omitted from the XML.
        /// </summary>
        private OperatingSystemInfo _operatingSystemInfo;
        private PhysicalMemoryInfo _physicalMemoryInfo;
        private HardDiskInfo _hardDiskInfo;
        private VideoInfo _videoInfo;
        private MindManagerInfo _mindManagerInfo;
        /// <summary>
        /// The mm fields describe MindManager and the wm fields describe the Workspace Manager, as
        /// the property element names show.
        /// </summary>
        private WindowInfo _mmWindowInfo;
        private WindowInfo _wmWindowInfo;
        private QatInfo _mmQatInfo;
        private QatInfo _wmQatInfo;
        private RibbonInfo _mmRibbonInfo;
        private RibbonInfo _wmRibbonInfo;
        private PanAndZoomInfo _panAndZoomInfo;
        private TaskPaneInfo _taskPaneInfo;
   
        #endregion

        #region Construction

        /// <summary>
        /// Constructs an environment info object.
        /// </summary>
        public EnvironmentInfo()
            :
            this( null, 
                  null, 
                  null,
                  null,
                  null,
                  null,
                  null,
                  null,
                  null,
                  null,
                  null,
                  null,
                  null)
        {
        }

        /// <summary>
        /// Constructs an environment info object.
        /// </summary>
        /// <param name="osInfo">The operating systen information.</param>
        /// <param name="memoryInfo">The memory information.</param>
        /// <param name="hdInfo">The hard disk information.</param>
        /// <param name="videoInfo">The video information.</param>
        /// <param name="mmInfo">The MindMnager information.</param>
        /// <param name="mmWindowInfo">The MindManager window information.</param>
        /// <param name="wmWindowInfo">The Workspace Manager window information.</param>
        public EnvironmentInfo(OperatingSystemInfo osInfo, 
                               PhysicalMemoryInfo memoryInfo, 
                               HardDiskInfo hdInfo,
                               VideoInfo videoInfo, 
                               MindManagerInfo mmInfo, 
                               WindowInfo mmWindowInfo,
                               WindowInfo wmWindowInfo,
                               QatInfo mmQatInfo,
                               QatInfo wmQatInfo,
                               RibbonInfo mmRibbonInfo,
                               RibbonInfo wmRibbonInfo,
                               PanAndZoomInfo panAndZoomInfo,
                               TaskPaneInfo taskPaneInfo)
        {
            // All parts are stored by reference. An entry is serialized only when the log buffer
            // is flushed, so later changes to these objects reach the log.
            _operatingSystemInfo = osInfo;
            _physicalMemoryInfo = memoryInfo;
            _hardDiskInfo = hdInfo;
            _videoInfo = videoInfo;
            _mindManagerInfo = mmInfo;
            _mmWindowInfo = mmWindowInfo;
            _wmWindowInfo = wmWindowInfo;
			_mmQatInfo = mmQatInfo;
            _wmQatInfo = wmQatInfo;
			_mmRibbonInfo = mmRibbonInfo;
            _wmRibbonInfo = wmRibbonInfo;
            _panAndZoomInfo = panAndZoomInfo;
            _taskPaneInfo = taskPaneInfo;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Initializes the environment information.
        /// </summary>
        public void Initialize()
        {
            // Each part is replaced with a new object, so earlier values are discarded rather than
            // merged.
            _operatingSystemInfo = new OperatingSystemInfo();
            _operatingSystemInfo.Initialize();
            // Memory and disk are read through WMI, and only access denial is absorbed inside
            // them. Other WMI failures stop Initialize here and leave the later parts unchanged.
            _physicalMemoryInfo = new PhysicalMemoryInfo();
            _physicalMemoryInfo.Initialize();
            _hardDiskInfo = new HardDiskInfo();
            _hardDiskInfo.Initialize();
            _videoInfo = new VideoInfo();
            // The display list is taken at this moment, so monitors attached later are not
            // reflected.
            _videoInfo.Initialize();
            _mindManagerInfo = new MindManagerInfo();
            // Registry failures are absorbed inside this call, so it does not stop Initialize.
            _mindManagerInfo.Initialize();
        }


        #endregion

        #region IEnvironmentInfo Implimentation
        /// <summary>
        /// Returns the operating system information.
        /// </summary>
        [XmlElementAttribute(ElementName = "OperatingSystem")]
        public OperatingSystemInfo OperatingSystem
        {
            get { return _operatingSystemInfo; }
            set { _operatingSystemInfo = value; }
        }

        /// <summary>
        /// Returns the physical memory information.
        /// </summary>
        [XmlElementAttribute(ElementName = "PhysicalMemory")]
        public PhysicalMemoryInfo PhysicalMemory
        {
            get { return _physicalMemoryInfo; }
            set { _physicalMemoryInfo = value; }
        }

        /// <summary>
        /// Returns the hard disk information.
        /// </summary>
        [XmlElementAttribute(ElementName = "HardDisk")]
        public HardDiskInfo HardDisk
        {
            get { return _hardDiskInfo; }
            set { _hardDiskInfo = value; }
        }

        /// <summary>
        /// Returns the video information.
        /// </summary>
        [XmlElementAttribute(ElementName = "Video")]
        public VideoInfo Video
        {
            // Written as the Video element even though VideoInfo's own root name is Videos,
            // because the property attribute decides the name here.
            get { return _videoInfo; }
            set { _videoInfo = value; }
        }

        /// <summary>
        /// Returns the MM information.
        /// </summary>
        [XmlElementAttribute(ElementName = "MindManager")]
        public MindManagerInfo MindManager
        {
            get { return _mindManagerInfo; }
            set { _mindManagerInfo = value; }
        }

        /// <summary>
        /// Returns and updates the MindManager window information.
        /// </summary>
        [XmlElementAttribute(ElementName = "MindManagerWindow")]
        public WindowInfo MindManagerWindow
        {
            get { return _mmWindowInfo; }
            set { _mmWindowInfo = value; }
        }

        /// <summary>
        /// Returns and updates the Elnerex Workspace Manager window information.
        /// </summary>
        [XmlElementAttribute(ElementName = "WorkspaceManagerWindow")]
        public WindowInfo WorkspaceManagerWindow
        {
            get { return _wmWindowInfo; }
            set { _wmWindowInfo = value; }
        }

        /// <summary>
        /// Returns and updates the MindManager Qat information.
        /// </summary>
        [XmlElementAttribute(ElementName = "MindManagerQuickAccessToolbar")]
        public QatInfo MindManagerQat
        {
            get { return _mmQatInfo; }
            set { _mmQatInfo = value; }
        }

        /// <summary>
        /// Returns and updates the Elnerex Workspace Manager Qat information.
        /// </summary>
        [XmlElementAttribute(ElementName = "WorkspaceManagerQuickAccessToolbar")]
        public QatInfo WorkspaceManagerQat
        {
            get { return _wmQatInfo; }
            set { _wmQatInfo = value; }
        }

        /// <summary>
        /// Returns and updates the MindManager ribbon information.
        /// </summary>
        [XmlElementAttribute(ElementName = "MindManagerRibbon")]
        public RibbonInfo MindManagerRibbon
        {
            // Both ribbons use the same RibbonInfo type, and only the element name tells them
            // apart.
            get { return _mmRibbonInfo; }
            set { _mmRibbonInfo = value; }
        }

        /// <summary>
        /// Returns and updates the Elnerex Workspace Manager ribbon information.
        /// </summary>
        [XmlElementAttribute(ElementName = "WorkspaceManagerRibbon")]
        public RibbonInfo WorkspaceManagerRibbon
        {
            get { return _wmRibbonInfo; }
            set { _wmRibbonInfo = value; }
        }

        /// <summary>
        /// Returns and updates the pan and zoom information.
        /// </summary>
        [XmlElementAttribute(ElementName = "PanAndZoom")]
        public PanAndZoomInfo PanAndZoom
        {
            get { return _panAndZoomInfo; }
            set { _panAndZoomInfo = value; }
        }

        /// <summary>
        /// Returns and updates the task pane information.
        /// </summary>
        [XmlElementAttribute(ElementName = "TaskPane")]
        public TaskPaneInfo TaskPane
        {
            get { return _taskPaneInfo; }
            set { _taskPaneInfo = value; }
        }


        #endregion

    }
}

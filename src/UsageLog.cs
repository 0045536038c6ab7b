using System;
using System.Runtime.InteropServices;
using Elnerex.UsageLog.Client.Environment;
using Elnerex.UsageLog.Common;
using Elnerex.UsageLog.Common.Utilities;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// The usage log object.
    /// </summary>
    [ProgId("MmUsageLogger.1")]
    [Guid("4DFC7C6B-F298-4289-85CE-236476F1C72A")]
    [ClassInterface( ClassInterfaceType.AutoDispatch)]
	[ComVisible( true )]
    public class UsageLog : IDisposable, ILogger
    {
        #region Constants
        private const string Startup = "Startup";
        private const string Shutdown = "Shutdown";
        private const string Application = "Application";
        private const string ApplicationStartup = "Application Startup";
        private const string ApplicationShutdown = "Application Shutdown";
        #endregion

        #region Private Data Members
        private Logger _logger;
        private int _logBufferSize;
        private bool _isInitialized;
        # endregion

        #region Static Persistent Data Memebers
        /// <summary>
        /// Shared by every instance in the process. The user Guid comes from settings, and a new
        /// session Guid is made once per load of this class.
        /// </summary>
        static internal Guid UserGuid { get; private set;}
        static internal Guid SessionGuid { get; private set; }
        #endregion

        #region Construction
        /// <summary>
        /// Constructs the usage log object.
        /// </summary>
        public UsageLog()
        {
            _logger = null;
            _logBufferSize = 0;
            _isInitialized = false;
        }

        /// <summary>
        /// Static usage log constructor.
        /// </summary>
        static UsageLog()
        {
            // Runs once, before first use, so all entries from this process share one session
            // Guid.
            InitializeGuids();
        }

        /// <summary>
        /// The usage log destructor.
        /// </summary>
        public void Dispose()
        {
            // Logger.Dispose writes buffered entries before closing the file. Without Dispose,
            // entries still in the buffer are never written.
            if (_logger != null)
            {
                _logger.Dispose();
            }
            _logger = null;
        }
        #endregion

        #region Interface Properties

        #endregion

        #region Interface Methods

        /// <summary>
        /// Called when the usage logger should start.
        /// </summary>
        public void Start()
        {
            // The order matters. Log silently drops entries until initialization succeeds, so the
            // logger must exist first, and the startup command is written ahead of the environment
            // snapshot.
            Initialize();
            LogStartupCommandInformation();
            LogStartupEnvironmentInformation();
        }

        /// <summary>
        /// Called when the usage logger should shutdown.
        /// </summary>
        public void ShutDown()
        {
            // The shutdown entry and everything buffered before it are written out here, since a
            // host that holds only ILogger never calls Dispose.
            LogShutdownCommandInformation();
            if (_logger != null)
            {
                _logger.Flush();
            }
        }

        /// <summary>
        /// Called to log an event.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="commandInfo">The command information for the event.</param>
        public void LogEvent(EventType eventType, 
                             CommandInfo commandInfo)
        {
            // Command events are dropped here. They are logged only through LogCommandEvent.
            if ( eventType == EventType.Command )
            {
                return;
            }

            EventInfo info = new EventInfo(eventType, commandInfo);
            Log(info);
        }

        /// <summary>
        /// Called to log a command event.
        /// </summary>
        /// <param name="commandID">The id of the command.</param>
        /// <param name="commandName">The name of the command.</param>
        /// <param name="sourceID">The id of the source including the command.</param>
        /// <param name="sourceDesc">The name of the source in context of the UI.</param>
        /// <param name="contextUI">The command context.</param>
        /// <param name="RibbonTabID">The id of the ribbon tab if one exists.</param>
        /// <param name="RibbonTabURI">The URI of the ribbon tab if one exists.</param>
        /// <param name="keyBoardUsed">Whether or not a keyboard was used to invoke the command.</param>
        public void LogCommandEvent(string commandID,
                                    string commandName,
                                    string sourceID,
                                    string sourceDesc,
                                    CommandContextUI contextUI,
                                    string RibbonTabID,
                                    string RibbonTabURI,
                                    bool keyBoardUsed)
        {
            // The tab URI comes before the tab ID in the CommandContext constructor.
            CommandContext context = new CommandContext(contextUI, RibbonTabURI, RibbonTabID );
            CommandInfo info = new CommandInfo( commandID, commandName, sourceID, sourceDesc, context, keyBoardUsed ); 
            EventInfo eventInfo = new EventInfo(EventType.Command, info); 
            Log(eventInfo);  
        }

        /// <summary>
        /// Called to log an environment event.
        /// </summary>
        /// <param name="environmentInfo">The environment information.</param>
        public void LogEnvironment(IEnvironmentInfo environmentInfo)
        {
            // Any implementation other than EnvironmentInfo becomes null under this cast, and the
            // entry is written without an Environment element.
            EventInfo eventInfo = new EventInfo(EventType.Environment, environmentInfo as EnvironmentInfo);  
            Log(eventInfo); 
        }

        /// <summary>
        /// Called to start the log file delivery service.
        /// </summary>
        public void StartLogService()
        {
            try
            {
                // Failures are swallowed, so the caller gets no sign of whether the service
                // started.
                Utils.StartLogSenderService();
            }
            catch
            {}
         }

        /// <summary>
        /// Called to stop the log file delivery service.
        /// </summary>
        public void StopLogService()
        {
           try
           {
               Utils.StopLogSenderService();
           }
           catch
           {}
        }
        
        #endregion

        #region Helper Methods
        
        /// <summary>
        /// Archives the log file (for testing).
        /// </summary>
        internal void Archive()
        {
            // Needs a prior successful Start, because the logger is null before that.
            _logger.Archive();
        }

        /// <summary>
        /// Initilializes the usage logging object.
        /// </summary>
        private void Initialize()
        {
            InitializeLogger();
        }

        /// <summary>
        /// Logs an event.
        /// </summary>
        /// <param name="info">The event information.</param>
        private void Log( EventInfo info )
        {
            // Before Start, or after a failed start, every event is discarded without error.
            if (!_isInitialized)
            {
                return;
            }
            _logger.Log( new LogEntry( UserGuid, SessionGuid, info ) );
        }

        /// <summary>
        /// Initializes the user and session guids.
        /// </summary>
        private static void InitializeGuids()
        {
            UserGuid = SettingsManager.GetSettings().GetUserGuid();
            SessionGuid = System.Guid.NewGuid();           
        }

        /// <summary>
        /// Initializes the usage logger.
        /// </summary>
        private void InitializeLogger()
        {
           try
           {
                _logBufferSize = SettingsManager.GetSettings().GetLogBufferSize();
                // A second Start reuses the existing logger, so the buffer size read here takes
                // effect only for the first one.
                if (_logger == null)
                {
                    _logger = new Logger(UserGuid.ToString(), _logBufferSize);
                }
                _isInitialized = true;
            }
            catch
            {
                // Any failure reading settings or opening the log file leaves logging disabled
                // instead of throwing to the host.
                _isInitialized = false;
            }
        }

        /// <summary>
        /// Logs the startup command information.
        /// </summary>
        private void LogStartupCommandInformation()
        {
            CommandContext context = new CommandContext(CommandContextUI.Application, null, null );
            CommandInfo info = new CommandInfo(Startup, ApplicationStartup, null, Application, context, false);
            EventInfo eventInfo = new EventInfo(EventType.Command, info);           
            Log( eventInfo );
        }

        /// <summary>
        /// Logs the shutdown command information.
        /// </summary>
        private void LogShutdownCommandInformation()
        {
            CommandContext context = new CommandContext( CommandContextUI.Application, null, null );
            CommandInfo info = new CommandInfo(Shutdown, ApplicationShutdown, null, Application, context, false);
            EventInfo eventInfo = new EventInfo(EventType.Command, info);
            Log(eventInfo);
        }

        /// <summary>
        /// Logs the startup environment information.
        /// </summary>
        private void LogStartupEnvironmentInformation()
        {
            EnvironmentInfo info = new EnvironmentInfo();
            // Gathers machine details only. The window, toolbar, ribbon, pan-and-zoom and task
            // pane parts stay null in this entry.
            info.Initialize();
            EventInfo eventInfo = new EventInfo(EventType.Environment, info);
            Log(eventInfo);
        }

        #endregion
    }
}

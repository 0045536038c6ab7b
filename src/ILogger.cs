using System;
using System.Runtime.InteropServices;
using Elnerex.UsageLog.Client.Environment;

namespace Elnerex.UsageLog.Client
{      
    /// <summary>
    /// Interface implimented by the logger object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "493338C0-CEA4-4ac1-AC85-85086B974CFF" )]
    public interface ILogger
    {

        #region Public Methods

        /// <summary>
        /// Called when the usage logger should start.
        /// </summary>
        void Start();

        /// <summary>
        /// Called when the usage logger should shutdown.
        /// </summary>
        void ShutDown();

        /// <summary>
        /// Called to log a usage log event.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="info">The command information.</param>
        void LogEvent( EventType eventType, CommandInfo info );

        /// <summary>
        /// Called to log a command event.
        /// </summary>
        /// <param name="commandID">The id of the command.</param>
        /// <param name="commandName">The name of the command.</param>
        /// <param name="sourceID">The id of the source including the command.</param>
        /// <param name="sourceName">The name of the source in context of the UI.</param>
        /// <param name="contextUI">The command context.</param>
        /// <param name="RibbonTabID">The id of the ribbon tab if one exists.</param>
        /// <param name="RibbonTabURI">The URI of the ribbon tab if one exists.</param>
        /// <param name="keyBoardUsed">Whether or not a keyboard was used to invoke the command.</param>
        void LogCommandEvent( string commandID, 
                              string commandName,
                              string sourceID, 
                              string sourceName,              
                              CommandContextUI contextUI,
                              string RibbonTabID,
                              string RibbonTabURI,
                              bool keyBoardUsed );

        /// <summary>
        /// Called to log an environment event.
        /// </summary>
        /// <param name="info">The environment information.</param>
        void LogEnvironment( IEnvironmentInfo info );

        /// <summary>
        /// Called to start the Elnerex Workspace Manager log service.
        /// </summary>
        void StartLogService();

        /// <summary>
        /// Called to stop the Elnerex Workspace Manager log service.
        /// </summary>
        void StopLogService();

        #endregion

    }
}

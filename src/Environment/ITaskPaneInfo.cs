using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Interface implimented by the task pane info object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "470A976B-3AD6-482c-AB11-D8CF4470F3F0" )]
    public interface ITaskPaneInfo
    {
        /// <summary>
        /// Called to indicate the active task pane.
        /// </summary>
        /// <param name="activePane">The active task pane.</param>
        void SetActivePane( string activePane );
    }
}

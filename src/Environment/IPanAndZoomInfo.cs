using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Interface implimented by the pan and zoom info object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "FA64B395-FB43-4452-8FC7-A5F3CFECD34A" )]
    public interface IPanAndZoomInfo
    {
        /// <summary>
        /// Whether or not the pan and zoom window is visible.
        /// </summary>
        bool Visible { get; set; }
    }
}

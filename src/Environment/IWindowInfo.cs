using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Interface implimented by the window info object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "35D12C96-74CC-48de-812B-FCA1E8762BF6" )]
    public interface IWindowInfo
    {
        /// <summary>
        /// Called to update the window state.
        /// </summary>
        /// <param name="state">The state of the window.</param>
        void SetState( WindowState state );
    }
}

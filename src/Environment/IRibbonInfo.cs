using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Interface implimented by the ribbon info object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "6922AC13-0F68-4ce2-8C23-C51A1C1E4421" )]
    public interface IRibbonInfo
    {
        /// <summary>
        /// Called to indicate the state of the ribbon window.
        /// </summary>
        /// <param name="state">The state of the ribbon window.</param>
        void SetState( WindowState state );
    }
}

using System;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Describes the state of a window.
    /// </summary>
    [Serializable]
    public enum WindowState
    {
        /// <summary>
        /// The window is restored.
        /// </summary>
        Normal,

        /// <summary>
        /// The window is minimized.
        /// </summary>
        Minimized,

        /// <summary>
        /// The window is maximized.
        /// </summary>
        Maximized
    }
}

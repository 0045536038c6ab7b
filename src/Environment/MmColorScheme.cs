using System;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Describes the MindManager color scheme, as kept in the registry.
    /// </summary>
    [Serializable]
    public enum MmColorScheme
    {
        /// <summary>
        /// The blue color scheme.
        /// </summary>
        Blue = 0,

        /// <summary>
        /// The silver color scheme.
        /// </summary>
        Silver = 1,

        /// <summary>
        /// The black color scheme.
        /// </summary>
        Black = 2,

        /// <summary>
        /// The color scheme could not be read.
        /// </summary>
        Unknown
    }
}

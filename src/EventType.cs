using System;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Describes the usage log event type.
    /// </summary>
    [Serializable]
    public enum  EventType
    {
        /// <summary>
        /// A command executed.
        /// </summary>
        Command,

        /// <summary>
        /// Gathers the enviroment information.
        /// </summary>
        Environment,

        /// <summary>
        /// A general event.
        /// </summary>
        General
    }
}

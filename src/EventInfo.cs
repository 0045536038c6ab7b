using System;
using System.Xml.Serialization;
using Elnerex.UsageLog.Client.Environment;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Holds information about a usage log event.
    /// </summary>
    [XmlRootAttribute(ElementName = "Event", Namespace = GlobalConstants.LogNamespace)]
    public class EventInfo
    {

        #region Private Data Members

        /// <summary>
        /// Each constructor fills at most one of the command and environment parts. The other stays
        /// null and its element is left out, so an entry carries a single payload.
        /// </summary>
        private EventType _eventType;
        private CommandInfo _commandInfo;
        private EnvironmentInfo _environmentInfo;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs an event info object.
        /// </summary>
        public EventInfo()
        {
            // General is the default, and it is also what an entry read back without a Type
            // attribute ends up with.
            _eventType = EventType.General;
            _commandInfo = null;
            _environmentInfo = null;
        }

        /// <summary>
        /// Constructs an event info object.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="commandInfo">The command information.</param>
        public EventInfo(EventType eventType, CommandInfo commandInfo)
        {
            _eventType = eventType;
            // Held by reference, not copied. The entry is serialized only when the buffer is
            // flushed, so later changes to this object reach the log.
            _commandInfo = commandInfo;
            _environmentInfo = null;
        }

        /// <summary>
        /// Constructs an event info object.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="environmentInfo">The environment information.</param>
        public EventInfo(EventType eventType, EnvironmentInfo environmentInfo)
        {
            _eventType = eventType;
            _commandInfo = null;
            // Passed through unchecked. A null here gives an Environment event with no Environment
            // element.
            _environmentInfo = environmentInfo;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the event type.
        /// </summary>
        [XmlAttribute(AttributeName = "Type")]
        public EventType EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// Returns the command information.
        /// </summary>
        [XmlElementAttribute(ElementName = "Command")]
        public CommandInfo CommandInformation
        {
            get { return _commandInfo; }
            set { _commandInfo = value; }
        }

        /// <summary>
        /// Returns the environment information.
        /// </summary>
        [XmlElementAttribute(ElementName = "Environment")]
        public EnvironmentInfo EnvironmentInformation
        {
            get { return _environmentInfo; }
            set { _environmentInfo = value; }
        }

        #endregion
    }
}

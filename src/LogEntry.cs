using System;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Holds a usage log entry.
    /// </summary>
    [XmlRootAttribute(ElementName = "LogEntry", Namespace = GlobalConstants.LogNamespace)]
    public class LogEntry
    {
        #region Private Data Members

        /// <summary>
        /// The Guids are kept as strings so that an unset one can be null and left out of the XML.
        /// The parameterless constructor used by XmlSerializer still makes a new entry Guid and
        /// timestamp, which reading back replaces when they are present.
        /// </summary>
        private string _userGuid;
        private string _sessionGuid;
        private Guid _entryGuid;
        private DateTime _timestamp;
        private EventInfo _eventInfo;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs and empty log entry object.
        /// </summary>
        public LogEntry() 
            : 
            this( System.Guid.Empty, System.Guid.Empty, null)
        {}

        /// <summary>
        /// Constructs a log entry object.
        /// </summary>
        /// <param name="userGuid">The user Guid.</param>
        /// <param name="sessionGuid">The session Guid.</param>
        /// <param name="eventInfo">The event information.</param>
        public LogEntry( Guid userGuid, Guid sessionGuid, EventInfo eventInfo )
        {
            // An unset user Guid leaves ClientGuid out of the entry, and an unset session Guid
            // leaves SessionGuid out.
            if (userGuid != Guid.Empty)
            {
                _userGuid = userGuid.ToString();
            }
            else
            {
                _userGuid = null;
            }

            if (sessionGuid != Guid.Empty)
            {
                _sessionGuid = sessionGuid.ToString();
            }
            else
            {
                _sessionGuid = null;
            }

            // Each entry gets its own Guid and a UTC timestamp taken at construction, that is when
            // it is logged, not when it is flushed.
            _entryGuid = System.Guid.NewGuid();
            _timestamp = System.DateTime.UtcNow;
            _eventInfo = eventInfo;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the client Guid.
        /// </summary>
        [XmlElementAttribute(ElementName = "ClientGuid")]
        public string ClientGuid
        {
            get { return _userGuid; }
            set { _userGuid = value; }
        }

        /// <summary>
        /// Returns / updates the session Guid.
        /// </summary>
        [XmlElementAttribute(ElementName = "SessionGuid")]
        public string SessionGuid
        {
            get { return _sessionGuid; }
            set { _sessionGuid = value; }
        }

        /// <summary>
        /// Returns / updates the entry Guid.
        /// </summary>
        [XmlElementAttribute(ElementName = "EntryGuid")]
        public Guid EntryGuid
        {
            get { return _entryGuid; }
            set { _entryGuid = value; }
        }

        /// <summary>
        /// Returns / updates the timestamp.
        /// </summary>
        [XmlElementAttribute(ElementName = "Timestamp")]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// Returns / updates the entry event information.
        /// </summary>
        [XmlElementAttribute(ElementName = "EventInfo")]
        public EventInfo EntryInformation
        {
            get { return _eventInfo; }
            set { _eventInfo = value; }
        }

        #endregion
    }
}

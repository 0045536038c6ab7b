using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Holds information about a MindManager command instance.
    /// </summary>
    [XmlRootAttribute(ElementName = "Command", Namespace = GlobalConstants.LogNamespace)]
    public class CommandInfo
    {
        #region Private Data Members

        private string _id;
        /// <summary>
        /// Name, source and context are optional. A null value leaves its element out of the XML.
        /// </summary>
        private string _name;
        private string _sourceID;
        private string _sourceName;
        private CommandContext _commandContext;
        private bool _keyBoardUsed;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a command info object.
        /// </summary>
        public CommandInfo()
            :
            this(null, null, null, null, null, false)
        {
        }

        /// <summary>
        /// Constructs a command info object.
        /// </summary>
        /// <param name="id">The command id.</param>
        /// <param name="name">The name of the command.</param>
        /// <param name="sourceID">The source id containing the command.</param>
        /// <param name="sourceName">The source name containing the command.</param>
        /// <param name="context">The command context.</param>
        /// <param name="keyboardUsed">Whether or not the keyboard was used to invoke the command.</param>
        public CommandInfo( string id, string name, string sourceID, string sourceName, CommandContext context, bool keyboardUsed )
        {
            // Nothing is validated. The startup and shutdown entries pass a null source id.
            _id = id;
            _name = name;
            _sourceID = sourceID;
            _sourceName = sourceName;
            // The context is held by reference. Entries are serialized at flush time, so changing
            // it afterwards changes what is logged.
            _commandContext = context;
            _keyBoardUsed = keyboardUsed;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The id of the command.
        /// </summary>
        [XmlElementAttribute(ElementName = "ID")]
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The name of the command.
        /// </summary>
        [XmlElementAttribute(ElementName = "Name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The id of the source containing the command.
        /// </summary>
        [XmlElementAttribute(ElementName = "SourceID")]
        public string SourceID
        {
            get { return _sourceID; }
            set { _sourceID = value; }
        }

        /// <summary>
        /// The name of the source containing the command.
        /// </summary>
        [XmlElementAttribute(ElementName = "SourceName")]
        public string SourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }        

        /// <summary>
        /// The context of the command.
        /// </summary>
        [XmlElementAttribute(ElementName = "Context")]
        public CommandContext CommandContext
        {
            get { return _commandContext; }
            set { _commandContext = value; }
        }

        /// <summary>
        /// Indicates whether or not the command was invoked using the keyboard.
        /// </summary>
        [XmlElementAttribute(ElementName = "KeyBoardModifier")]
        public bool KeyBoardUsed
        {
            // A bool is always written, so false appears explicitly rather than being left out.
            get { return _keyBoardUsed; }
            set { _keyBoardUsed = value; }
        }

        #endregion
    }
}

using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Holds information about a command context.
    /// </summary>
    [XmlRootAttribute(ElementName = "CommandContext", Namespace = GlobalConstants.LogNamespace)]
    public class CommandContext
    {
        #region Private Data Members

        /// <summary>
        /// A null ribbon tab leaves the RibbonTab element out. This happens whenever neither tab
        /// value was given.
        /// </summary>
        private CommandContextUI _commandContextUI;
        private RibbonTab _ribbonTab;

        #endregion

        #region Construction
        /// <summary>
        /// Constructs a command context object.
        /// </summary>
        public CommandContext()
            :
            this( CommandContextUI.Unknown, null, null )
        {
        }

        /// <summary>
        /// Constructs a command context object.
        /// </summary>
        /// <param name="contextUI">The context UI.</param>
        /// <param name="ribbonTabURI">The URI of the ribbon tab.</param>
        /// <param name="ribbonTabID">The id of the ribbon tab.</param>
        public CommandContext(CommandContextUI contextUI,
                              string ribbonTabURI, 
                              string ribbonTabID)
        {
            _commandContextUI = contextUI;
            // The argument order is URI then ID, the reverse of the RibbonTab constructor;
            // swapping them here would swap TabID and TabUri in the log. A tab is created when
            // either value is non-empty, so one of its fields may still be null.
            if ( !string.IsNullOrEmpty( ribbonTabID ) || !string.IsNullOrEmpty( ribbonTabURI ))
            {
                _ribbonTab = new RibbonTab( ribbonTabID, ribbonTabURI );
            }
            else
            {
                _ribbonTab = null;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets / sets the command context UI.
        /// </summary>
        [XmlElementAttribute(ElementName = "UserInterface")]
        public CommandContextUI CommandContextUI
        {
            get { return _commandContextUI; }
            set { _commandContextUI = value; }
        }

        /// <summary>
        /// Gets / sets the ribbon tab of the command context.
        /// </summary>
		[XmlElement(ElementName = "RibbonTab")]
        public RibbonTab RibbonTab
        {
            get { return _ribbonTab; }
            set { _ribbonTab = value; }
        }

        #endregion



    }
}

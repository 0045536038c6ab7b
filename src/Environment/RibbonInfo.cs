using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds the information about the Elnerex Workspace
    /// Manager Ribbon.
    /// </summary>
    [Guid("F95D57F5-E131-4ef8-8A9A-42AB1E29AE7F")]
    [ProgId("Elnerex.Library.RibbonInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlRoot(ElementName="RibbonInfo", Namespace=GlobalConstants.LogNamespace)]
    public class RibbonInfo : IRibbonInfo
    {

        #region Private Data Members

        /// <summary>
        /// Exposed to COM with no class interface, so COM callers set the state only through
        /// IRibbonInfo. The value is written as the State attribute.
        /// </summary>
        private WindowState _state;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs an ribbon info object.
        /// </summary>
        public RibbonInfo()
            :
            this(WindowState.Normal)
        {
        }

        /// <summary>
        /// Constructs an ribbon info object.
        /// </summary>
        /// <param name="state">The state of the ribbon window.</param>
        public RibbonInfo(WindowState state)
        {
            // Normal is recorded when nothing else is reported.
            _state = state;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Called to indicate the state of the
        /// Elnerex Workspace Manager ribbon window.
        /// </summary>
        /// <param name="state">The state of the ribbon window.</param>
        public void SetState( WindowState state )
        {
            // Same effect as the State setter. The value held when the entry is flushed is what
            // gets logged.
            _state = state;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the Workspace Manager ribbon state.
        /// </summary>
        [XmlAttribute(AttributeName = "State")]
        public WindowState State
        {
            get { return _state; }
            set { _state = value; }
        }

        #endregion
    }
}

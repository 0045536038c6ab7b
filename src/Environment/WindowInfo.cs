using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds the information about the Elnerex Workspace
    /// Manager window.
    /// </summary>
    [Guid("88CE9FA0-E106-4c67-8168-1463241A3DFA")]
    [ProgId("Elnerex.Library.WindowInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlRoot(ElementName="WindowInfo", Namespace=GlobalConstants.LogNamespace)]
    public class WindowInfo : IWindowInfo
    {

        #region Private Data Members

        /// <summary>
        /// Exposed to COM through IWindowInfo only, with the state written as the State attribute.
        /// The same type records both the MindManager and the Workspace Manager window.
        /// </summary>
        private WindowState _state;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs an window info object.
        /// </summary>
        public WindowInfo()
            :
            this( WindowState.Normal )
        {
        }

        /// <summary>
        /// Constructs an window info object.
        /// </summary>
        /// <param name="state">The state of the window.</param>
        public WindowInfo( WindowState state )
        {
            _state = state;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Called to updates the Elnerex Workspace
        /// Manager window state.
        /// </summary>
        /// <param name="state">The state of the window.</param>
        public void SetState( WindowState state )
        {
            // Same effect as the State setter. The value held at flush time is what gets logged.
            _state = state;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns and updates the Workspace Manager window state.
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

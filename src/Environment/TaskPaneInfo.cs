using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds the information about the active task pane.
    /// </summary>
    [Guid("414B5A53-054E-4801-B20F-E9A55986C724")]
    [ProgId("Elnerex.Library.TaskPaneInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlRoot(ElementName="TaskPaneInfo", Namespace=GlobalConstants.LogNamespace)]
    public class TaskPaneInfo : ITaskPaneInfo
    {

        #region Private Data Members

        /// <summary>
        /// Exposed to COM with no class interface, so callers reach it only through ITaskPaneInfo.
        /// The pane is written as the ActivePane attribute and left out when null.
        /// </summary>
        private string _activePane;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a task pane info object.
        /// </summary>
        public TaskPaneInfo()
            :
            this(null)
        {
        }

        /// <summary>
        /// Constructs a task pane info object.
        /// </summary>
        /// <param name="activePane">The active task pane.</param>
        public TaskPaneInfo( string activePane)
        {
            _activePane = activePane;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Called to indicate the active task pane.
        /// </summary>
        /// <param name="activePane">The active task pane.</param>
        public void SetActivePane( string activePane )
        {
            // Same effect as the ActivePane setter. The value held when the entry is flushed is
            // what gets written.
            _activePane = activePane;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns and updates the active task pane.
        /// </summary>
         [XmlAttribute(AttributeName = "ActivePane")]
        public string ActivePane
        {
            get { return _activePane; }
            set { _activePane = value; }
        }

        #endregion
    }
}

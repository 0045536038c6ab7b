using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds the information about the pan and zoom window.
    /// </summary>
    [Guid("09F312C6-9B0F-457e-B523-C39B81B3C36D")]
    [ProgId("Elnerex.Library.PanAndZoomInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PanAndZoomInfo : IPanAndZoomInfo
    {

        #region Private Data Members

        /// <summary>
        /// There is no XmlRoot here, but as a property of EnvironmentInfo it is still written, with
        /// Visible as an element named after the property.
        /// </summary>
        private bool _visible;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a pan and zoom info object.
        /// </summary>
        public PanAndZoomInfo()
            :
            this(false)
        {
        }

        /// <summary>
        /// Constructs a pan and zoom info object.
        /// </summary>
        /// <param name="visible">Whether or not the pan and zoom window is visible.</param>
        public PanAndZoomInfo(bool visible)
        {
            // False is recorded when visibility was never reported.
            _visible = visible;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns and updates whether or not the pan and zoom window is visible.
        /// </summary>
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        #endregion
    }
}

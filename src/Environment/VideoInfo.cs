/*
 * Records the bounds, colour depth and primary flag of each screen for the usage log. The
 * parameterless constructor leaves the list null. Initialize rebuilds it with one Display per
 * Screen.AllScreens entry, keeping that order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Elnerex.UsageLog.Common.Utilities;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about the display(s).
    /// </summary>
    [XmlRootAttribute(ElementName = "Videos", Namespace = GlobalConstants.LogNamespace)]
    public class VideoInfo
    {
        #region Private Data Members

        private List<Display> _displays;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a video info object.
        /// </summary>
        public VideoInfo()
        {
            _displays = null;
        }

        /// <summary>
        /// Constructs a video info object.
        /// </summary>
        /// <param name="displays">The displays.</param>
        public VideoInfo(List<Display> displays)
        {
            // The caller's list is copied, so later changes to it do not reach this object. A null
            // argument throws ArgumentNullException from the List constructor.
            _displays = new List<Display>(displays);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Initializes the video info.
        /// </summary>
        public void Initialize()
        {
            _displays = new List<Display>();
            foreach( Screen screen in Screen.AllScreens )
            {
                Rectangle rect = screen.Bounds;
                // Screen.Bounds covers the whole screen in pixels, including any taskbar. X and Y
                // are relative to the primary screen, so they can be negative for a screen placed
                // left of or above it.
                BoundsInfo info = new BoundsInfo( rect.X,
                                                  rect.Y,
                                                  rect.Width,
                                                  rect.Height );
                _displays.Add( new Display( info, 
                                            screen.BitsPerPixel, 
                                            screen.Primary ) );
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the displays.
        /// </summary>
        [XmlArray("Displays")]
        [XmlArrayItem("Display", typeof(Display))]
        public List<Display> Displays
        {
            get { return _displays; }
            set { _displays = value; }
        }

        #endregion
    }
}

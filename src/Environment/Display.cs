using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about a display.
    /// </summary>
    [XmlRootAttribute(ElementName = "Display", Namespace = GlobalConstants.LogNamespace)]
    public class Display
    {
        #region Private Data Members

        /// <summary>
        /// Null bounds leave the Bounds element out. The parameterless constructor exists for
        /// XmlSerializer.
        /// </summary>
        private BoundsInfo _boundsInfo;
        private int _bitsPerPixel;
        /// <summary>
        /// Primary marks the main screen. The other screens' bounds are given relative to its
        /// top-left corner at 0,0.
        /// </summary>
        private bool _primary;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a display object.
        /// </summary>
        public Display()
            :
            this(null, 0, false)
        {
        }

        /// <summary>
        /// Constructs a display object.
        /// </summary>
        /// <param name="bounds">The display bounds.</param>
        /// <param name="bitsPerPixel">The display bits per pixels.</param>
        /// <param name="primary">Indicates if the display is the primary display.</param>
        public Display( BoundsInfo bounds, int bitsPerPixel, bool primary )
        {
            _boundsInfo = bounds;
            // Bits per pixel as Screen reports them, for example 32.
            _bitsPerPixel = bitsPerPixel;
            _primary = primary;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Returns / updates the display bounds.
        /// </summary>
        [XmlElementAttribute(ElementName = "Bounds")]
        public BoundsInfo Bounds
        {
            get { return _boundsInfo; }
            set { _boundsInfo = value; }
        }

        /// <summary>
        /// Returns / updates the display bits per pixel.
        /// </summary>
        [XmlElementAttribute(ElementName = "BitsPerPixel")]
        public int BitsPerPixel
        {
            get { return _bitsPerPixel; }
            set { _bitsPerPixel = value; }
        }

        /// <summary>
        /// Returns / updates whether or not the display is the
        /// primary display on the computer.
        /// </summary>
        [XmlElementAttribute(ElementName = "Primary")]
        public bool Primary
        {
            get { return _primary; }
            set { _primary = value; }
        }

        #endregion
    }
}

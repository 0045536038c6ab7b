using System;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds bounds info.
    /// </summary>
    [XmlRootAttribute(ElementName = "Bounds", Namespace = GlobalConstants.LogNamespace)]
    public class BoundsInfo
    {
        #region Private Data Members

        /// <summary>
        /// Pixel values as taken from Screen.Bounds. X and Y are virtual-screen coordinates and can
        /// be negative, for example X = -1920 for a 1920-wide monitor placed left of the primary
        /// one.
        /// </summary>
        private int _x;
        private int _y;
        private int _width;
        private int _height;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a bounds info object.
        /// </summary>
        public BoundsInfo()
            :
            this( 0, 0, 0, 0 )
        {
        }

        /// <summary>
        /// Constructs a bounds info object.
        /// </summary>
        /// <param name="x">The x in pixels.</param>
        /// <param name="y">The y in pixels.</param>
        /// <param name="width">The width in pixels.</param>
        /// <param name="height">The height in pixels.</param>
        public BoundsInfo( int x, int y, int width, int height)
        {
            // Width and height are not checked. The parameterless constructor gives an empty box,
            // which XmlSerializer fills in afterwards.
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Returns / updates the x position in pixels.
        /// </summary>
        [XmlElementAttribute(ElementName = "X")]
        public int X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Returns / updates the y position in pixels.
        /// </summary>
        [XmlElementAttribute(ElementName = "Y")]
        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        /// <summary>
        /// Returns / updates the width in pixels.
        /// </summary>
        [XmlElementAttribute(ElementName = "Width")]
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Returns / updates the height in pixels.
        /// </summary>
        [XmlElementAttribute(ElementName = "Height")]
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        #endregion
    }
}

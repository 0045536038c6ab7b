using System;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about the windows operating system on the computer.
    /// </summary>
    [XmlRootAttribute(ElementName = "OperatingSystem", Namespace = GlobalConstants.LogNamespace)]
    public class OperatingSystemInfo
    {
        #region Private Data Members

        /// <summary>
        /// Null until Initialize runs, which leaves the Version element out of the XML.
        /// </summary>
        private string _version;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a operating system info object.
        /// </summary>
        public OperatingSystemInfo()
            :
            this( null )
        {
        }

        /// <summary>
        /// Constructs a operating system info object.
        /// </summary>
        /// <param name="version">The operating system version.</param>
        public OperatingSystemInfo(string version)
        {
            _version = version;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Initializes the operating system info.
        /// </summary>
        public void Initialize()
        {
            // This is the full display string, with platform, version number and service pack, not
            // just the number. It reflects the version Windows exposes to this process.
            _version = System.Environment.OSVersion.VersionString;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the version of the operating system.
        /// </summary>
        [XmlElementAttribute( ElementName="Version" )]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion

    }
}

/*
 * Gathers facts about a MindManager installation for the XML usage log: version, installation
 * date, color scheme and trial state. The parameterless constructor starts from empty values,
 * which XmlSerializer also relies on when reading entries back. Initialize then refills each value
 * in its own try block. A failed read leaves only that value as it was, and the remaining reads
 * still run. The properties are plain get/set pairs, so the serializer writes whatever Initialize
 * or a caller last stored.
 */
using System;
using Elnerex.UsageLog.Common.Utilities;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about a MindManager installation.
    /// </summary>
    [XmlRootAttribute(ElementName = "MindManager", Namespace = GlobalConstants.LogNamespace)]
    public class MindManagerInfo
    {
        #region Private Data Members

        private string _version;
        /// <summary>
        /// DateTime.MinValue from the parameterless constructor stays in place when the install
        /// time cannot be read or parsed, so the log shows that value rather than a real date.
        /// </summary>
        private DateTime _installationDate;
        private MmColorScheme _colorScheme;
        private TrialInfo _trialInfo;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a MindManager info object.
        /// </summary>
        public MindManagerInfo()
            :
            this(null,
                 DateTime.MinValue,
                 MmColorScheme.Unknown,
                 null)
        {
        }

        /// <summary>
        /// Constructs a MindManager info object.
        /// </summary>
        /// <param name="version">The MindManager version.</param>
        /// <param name="installationDate">The installation date.</param>
        /// <param name="colorScheme">The color scheme.</param>
        /// <param name="trialInfo">The trial information.</param>
        public MindManagerInfo(string version, 
                               DateTime installationDate, 
                               MmColorScheme colorScheme, 
                               TrialInfo trialInfo)
        {
            _version = version;
            _installationDate = installationDate;
            _colorScheme = colorScheme;
            _trialInfo = trialInfo;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Initializes the MindManager information.
        /// </summary>
        public void Initialize()
        {
            // All three version parts share one try block. If any read throws, the string.Format
            // is skipped as well, so _version never holds a partial string such as "1.2.".
            try
            {
                // A missing value throws, which leaves the version null. Values 1, 2 and 345
                // give "1.2.345".
                string versionMajor = Convert.ToString(RegistryUtils.ReadHklmRegistryValue(
                           "Software\\Elnerex\\MindManager\\8\\Settings\\",
                           "ProductVersionMajor"));
                string versionMinor = Convert.ToString( RegistryUtils.ReadHklmRegistryValue(
                           "Software\\Elnerex\\MindManager\\8\\Settings\\",
                           "ProductVersionMinor"));
                string versionBuild = Convert.ToString( RegistryUtils.ReadHklmRegistryValue(
                           "Software\\Elnerex\\MindManager\\8\\Settings\\",
                           "ProductVersionBuild"));
                _version = string.Format("{0}.{1}.{2}", versionMajor, versionMinor, versionBuild ); 
            }
            catch
            {}

            try
            {
                // The cast expects the registry value to be a string. Any other stored type throws
                // InvalidCastException, the empty catch swallows it, and the installation date
                // keeps its earlier value.
                string installTime = (string)RegistryUtils.ReadHklmRegistryValue(
                    "Software\\Elnerex\\MindManager\\8\\Installer\\",
                    "InstallTime");
                _installationDate = Utils.ParseMmRegistryDateTime( installTime );                
            }
            catch
            { }

            try
            {
                // The boxed registry value is unboxed straight into the enum. This works only when
                // the stored value is an integer of the enum's underlying type. A number with no
                // matching name is kept as is, and any other type throws, leaving the scheme as
                // before, which is Unknown after the parameterless constructor.
                _colorScheme = (MmColorScheme)RegistryUtils.ReadHkcuRegistryValue(
                    "Software\\Elnerex\\MindManager\\8\\Settings\\",
                    "ColorScheme" );
            }
            catch
            { }

            try
            {
                // A fresh TrialInfo replaces any earlier one before its Initialize runs. If
                // reading fails inside, the log still gets a trial with Expired false and 0 days
                // remaining. TrialInfo reads InstallTime again itself rather than reusing
                // _installationDate.
                _trialInfo = new TrialInfo();
                _trialInfo.Initialize();
            }
            catch
            { }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the version of the MindManager
        /// installation.
        /// </summary>
        [XmlElementAttribute(ElementName = "Version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Returns / updates the installtion date.
        /// </summary>
        [XmlElementAttribute(ElementName = "InstallationDate")]
        public DateTime InstallationDate
        {
            get { return _installationDate; }
            set { _installationDate = value; }
        }

        /// <summary>
        /// Returns / updates the color scheme.
        /// </summary>
        [XmlElementAttribute(ElementName = "ColorScheme")]
        public MmColorScheme ColorScheme
        {
            get { return _colorScheme; }
            set { _colorScheme = value; }
        }

        /// <summary>
        /// Returns / updates the trial information.
        /// </summary>
        [XmlElementAttribute(ElementName = "Trial")]
        public TrialInfo Trial
        {
            get { return _trialInfo; }
            set { _trialInfo = value; }
        }

        #endregion
    }
}

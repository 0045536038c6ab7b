using System;
using Elnerex.UsageLog.Common.Utilities;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about a MindManager installations trial (if any ).
    /// </summary>
    [XmlRootAttribute(ElementName = "Trial", Namespace = GlobalConstants.LogNamespace)]
    public class TrialInfo
    {
        #region Private Data Members

        /// <summary>
        /// The defaults of not expired and zero days stay when the install time cannot be read or
        /// parsed.
        /// </summary>
        private bool _expired;
        private int _daysRemaining;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a trial info object.
        /// </summary>
        public TrialInfo()
            :
            this( false, 0 )
        {
        }

        /// <summary>
        /// Constructs a trial info object.
        /// </summary>
        /// <param name="expired">Whether or not the trial has expired.</param>
        /// <param name="daysRemaining">The number of days remaining in the trial (if any).</param>
        public TrialInfo( bool expired, int daysRemaining )
        {
            _expired = expired;
            _daysRemaining = daysRemaining;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Initializes the trial information.
        /// </summary>
        public void Initialize()
        {
            try
            {
                string installTime = (string)RegistryUtils.ReadHklmRegistryValue(
                    "Software\\Elnerex\\MindManager\\8\\Installer\\",
                    "InstallTime");
                DateTime installDateTime = Utils.ParseMmRegistryDateTime(installTime);
                
                // The trial is a fixed 30 days from the install time. Installed 10 days 6 hours
                // ago leaves 19 days 18 hours, so 19 days remain; installed 30 days 2 hours ago
                // leaves minus 2 hours, so the trial has expired.
                TimeSpan trialLength = new TimeSpan(30, 0, 0, 0);
                TimeSpan usageTime = DateTime.UtcNow - installDateTime;
                TimeSpan remainingTime = trialLength - usageTime;
                // Days counts whole days only, so less than one full day left already counts as
                // expired.
                _expired = remainingTime.Days <= 0;
                _daysRemaining = _expired ? 0 : remainingTime.Days;
            }
            catch
            { }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates whether or not the trial has expired.
        /// </summary>
        [XmlElementAttribute(ElementName="Expired")]
        public bool Expired
        {
            get { return _expired; }
            set { _expired = value; }
        }

        /// <summary>
        /// Returns / updates the number of days remaining in the trial (if any).
        /// </summary>
        [XmlElementAttribute(ElementName="DaysRemaining")]
        public int DaysRemaining
        {
            get { return _daysRemaining; }
            set { _daysRemaining = value; }
        }

        #endregion

    }
}

using System;
using System.Globalization;
using System.ServiceProcess;

namespace Elnerex.UsageLog.Common.Utilities
{
    /// <summary>
    /// General helpers.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// The name of the Windows service that delivers the archived logs.
        /// </summary>
        internal const string LogSenderServiceName = "ElnerexLogSender";

        /// <summary>
        /// Parses an installer time from the registry, written in UTC as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        /// <param name="dateTime">The registry text.</param>
        public static DateTime ParseMmRegistryDateTime(string dateTime)
        {
            return DateTime.ParseExact(dateTime,
                                       "yyyy-MM-dd HH:mm:ss",
                                       CultureInfo.InvariantCulture,
                                       DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        /// <summary>
        /// Starts the log sender service when it is stopped.
        /// </summary>
        public static void StartLogSenderService()
        {
            ServiceController controller = new ServiceController(LogSenderServiceName);
            if (controller.Status == ServiceControllerStatus.Stopped)
            {
                controller.Start();
            }
        }

        /// <summary>
        /// Stops the log sender service when it is running.
        /// </summary>
        public static void StopLogSenderService()
        {
            ServiceController controller = new ServiceController(LogSenderServiceName);
            if (controller.Status == ServiceControllerStatus.Running)
            {
                controller.Stop();
            }
        }
    }
}

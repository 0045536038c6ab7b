namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Constants shared by the usage log classes.
    /// </summary>
    public static class GlobalConstants
    {
        /// <summary>
        /// The XML namespace of the usage log.
        /// </summary>
        public const string LogNamespace = "urn:elnerex:usagelog";
    }
}

using System;
using System.Management;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about the physical memory on the computer.
    /// </summary>
    [XmlRootAttribute(ElementName = "PhysicalMemory", Namespace = GlobalConstants.LogNamespace)]
    public class PhysicalMemoryInfo
    {
        #region Private Data Members

        private ulong _total;
        private ulong _free;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a physical memory info object.
        /// </summary>
        public PhysicalMemoryInfo()
            :
            this( 0, 0 )
        {}

        /// <summary>
        /// Constructs a physical memory info object.
        /// </summary>
        /// <param name="total">The total physical memory on the computer.</param>
        /// <param name="free">The free physical memory on the computer.</param>
        public PhysicalMemoryInfo(ulong total, ulong free)
        {
            _total = total;
            _free = free;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Initializes the physical memory information.
        /// </summary>
        public void Initialize()
        {
            // Reset first so that a second Initialize does not add to earlier values.
            _total = 0;
            _free = 0;
            try
            {
                ObjectQuery oq = new ObjectQuery("select * from CIM_OperatingSystem");
                using( ManagementObjectSearcher moSearch = new ManagementObjectSearcher( oq ) )
                {
                    using( ManagementObjectCollection moColl = moSearch.Get() )
                    {
                        foreach( ManagementObject mo in moColl )
                        {
                            // These properties are reported in kilobytes and summed across the
                            // returned instances.
                            _total += (ulong)mo.GetPropertyValue( "TotalVisibleMemorySize" );
                            _free += (ulong)mo.GetPropertyValue( "FreePhysicalMemory" );
                        }
                    }
                }
                // Converted to bytes once, after the loop. For example, 8388608 KB becomes
                // 8589934592 bytes.
                _total *= 1024;
                _free *= 1024;
            }
            catch (System.UnauthorizedAccessException)
            {
                // Only access denial is absorbed here, and partial values are dropped so that zero
                // means unknown. Other failures reach the caller.
                _total = 0;
                _free = 0;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the total physical memory on the computer.
        /// </summary>
        [XmlElementAttribute(ElementName = "Total")]
        public ulong Total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// Returns / updates the free physical memory on the computer.
        /// </summary>
        [XmlElementAttribute(ElementName = "Free")]
        public ulong Free
        {
            get { return _free; }
            set { _free = value; }
        }

        #endregion

    }
}

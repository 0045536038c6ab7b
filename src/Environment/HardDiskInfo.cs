using System;
using System.Management;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds information about the local hard disks on the computer.
    /// </summary>
    [XmlRootAttribute(ElementName = "HardDisk", Namespace = GlobalConstants.LogNamespace)]
    public class HardDiskInfo
    {
        #region Private Data Members

        private ulong _total;
        private ulong _free;

        #endregion

        #region Construction
        
        /// <summary>
        /// Constructs a hard disk object.
        /// </summary>
        public HardDiskInfo()
            :
            this( 0, 0 )
        {}

        /// <summary>
        ///  Constructs a hard disk object.
        /// </summary>
        /// <param name="total">The total hard disk space on the computer.</param>
        /// <param name="free">The free harddisk space on the computer.</param>
        public HardDiskInfo( ulong total, ulong free )
        {
            _total = total;
            _free = free;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Initializes the hard disk information.
        /// </summary>
        public void Initialize()
        {
            // Reset first so that a second Initialize does not add to earlier sums.
            _total = 0;
            _free = 0;
            try
            {
                // DriveType 3 limits the sum to local fixed disks. Removable, network and optical
                // drives are not counted.
                ObjectQuery oq = new ObjectQuery( "select * from Win32_LogicalDisk where DriveType=3" );
                using( ManagementObjectSearcher moSearch = new ManagementObjectSearcher( oq ) )
                {
                    using( ManagementObjectCollection moColl = moSearch.Get() )
                    {
                        foreach( ManagementObject mo in moColl )
                        {
                            // Sums are in bytes across all fixed disks. For example, 500 GB and
                            // 250 GB volumes give a Total of 750 GB.
                            _total += (ulong)mo.GetPropertyValue( "Size" );
                            _free += (ulong)mo.GetPropertyValue( "FreeSpace" );
                        }
                    }
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                // Only access denial is absorbed here, and partial sums are dropped so that zero
                // means unknown. Other WMI failures reach the caller.
                _total = 0;
                _free = 0;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns / updates the total space.
        /// </summary>
        [XmlElementAttribute(ElementName = "Total")]
        public ulong Total
        {
            get { return _total; }
            set { _total = value; }
        }

        /// <summary>
        /// Returns / updates the free space.
        /// </summary>
        [XmlElementAttribute(ElementName = "Free" )]
        public ulong Free
        {
            get { return _free; }
            set { _free = value; }
        }

        #endregion

    }
}

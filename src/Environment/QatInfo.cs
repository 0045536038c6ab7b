using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Holds the information about a Quick Access Toolbar.
    /// </summary>
    [Guid("B815DF48-B59D-4ba2-9DE2-5ECAC7754851")]
    [ProgId("Elnerex.Library.QatInfo")]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlRoot(ElementName="QatInfo", Namespace=GlobalConstants.LogNamespace)]
    public class QatInfo : IQatInfo
    {

        #region Private Data Members

        /// <summary>
        /// Exposed to COM through IQatInfo only. Each string is written as its own Contents element
        /// with no wrapper, and a null array writes none.
        /// </summary>
        private string[] _contents;

        #endregion

        #region Construction

        /// <summary>
        /// Constructs a Quick Access Toolbar info object.
        /// </summary>
        public QatInfo()
            :
            this( null )
        {
        }

        /// <summary>
        /// Constructs a Quick Access Toolbar info object.
        /// </summary>
        /// <param name="contents">The contents of the Quick Access Toolbar.</param>
        private QatInfo( string[] contents )
        {
            // Stored as given, not copied, so later changes to the array show up in any entry not
            // yet flushed.
            _contents = contents;
        }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Called to update the contents of the
        /// Quick Access Toolbar.
        /// </summary>
        /// <param name="contents">The contents of the Quick Access Toolbar.</param>
        public void SetContents( string[] contents )
        {
            _contents = contents;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns and updates the Quick Access Toolbar contents.
        /// </summary>
         [XmlElementAttribute(ElementName = "Contents" )]
        public string[] Contents
        {
            get { return _contents; }
            set { _contents = value; }
        }

        #endregion
    }
}

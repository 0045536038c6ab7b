using System;
using System.Xml.Serialization;

namespace Elnerex.UsageLog.Client
{
    /// <summary>
    /// Serialized as the RibbonTab element of a command context. The parameterless constructor is
    /// what XmlSerializer needs to read entries back.
    /// </summary>
    [XmlRoot(ElementName = "RibbonTab", Namespace = GlobalConstants.LogNamespace)]
    public class RibbonTab
    {
        #region Private Data Members

        private string _id;
        private string _uri;

        #endregion

        #region Construction
        /// <summary>
        /// Constructs an ribbon tab object.
        /// </summary>
        public RibbonTab()
        {
            _uri = null;
            _id = null;
        }

        /// <summary>
        /// Constructs an ribbon tab object.
        /// </summary>
        /// <param name="id">The id of the ribbon tab</param>
        /// <param name="uri">The uri of the ribbon tab</param>
        public RibbonTab(string id, string uri)
        {
            // Stored as given. A null ID or Uri leaves its TabID or TabUri element out of the XML.
            _uri = uri;
            _id = id ;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the id of the ribbon tab.
        /// </summary>
        [XmlElement(ElementName = "TabID")]
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Returns the uri of the ribbon tab.
        /// </summary>
        [XmlElement(ElementName = "TabUri")]
        public string Uri
        {
            get { return _uri; }
            set { _uri = value; }
        }

        #endregion

    }
}

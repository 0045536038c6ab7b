using System;
using System.Runtime.InteropServices;

namespace Elnerex.UsageLog.Client.Environment
{
    /// <summary>
    /// Interface implimented by the Quick Access Toolbar info object.
    /// </summary>
    [ComVisible( true )]
    [Guid( "F76E3A09-DB9D-4204-8747-5C69631A2FBD" )]
    public interface IQatInfo
    {
        /// <summary>
        /// Called to update the contents of the Quick Access Toolbar.
        /// </summary>
        /// <param name="contents">The contents of the Quick Access Toolbar.</param>
        void SetContents( string[] contents );
    }
}

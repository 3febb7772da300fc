using System.Windows.Forms;

using EvteTo.CustomControls;
using VpxClient.Common;
using VirtualInfrastructure;
using Vmomi;

namespace VpxClient.VMMigration
{
    /// <summary>
    /// Provides a simple UI for us to easily query datastore information
    /// </summary>
    /// <remarks>
    /// The control itself doesn't do anything by itself.
    /// </remarks>
    public class ListViewExDiskLocator : ListViewEx
    {
        /// <summary>
        /// This adds no behaviour of its own. All list features come from ListViewEx.
        /// </summary>
        public ListViewExDiskLocator()
        {
        }
    }//end class
}//end namespace 

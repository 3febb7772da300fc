using System;
using System.Windows.Forms;

namespace VpxClient.Common.Controls
{
    /// <summary>
    /// Summary description for CheckBoxTreeNode.
    /// </summary>
    internal class CheckBoxTreeNode : TreeNodeBase
    {
        /// <summary>
        /// Override so a derived treenode can change its checkbox UI
        /// </summary>
        public virtual void OnAfterCheck(TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Sets/Get whether or not the checkbox associated with this
        /// node is enabled
        /// </summary>
        public Boolean CheckEnabled
        {
            // Only stored here; nothing in this class draws the checkbox differently, so derived
            // nodes or the owning tree must act on it.
            set
            {
                mCheckEnabled = value;
            }
            get
            {
                return mCheckEnabled;
            }
        }

        /// <summary>
        /// Sets/Get whether or not the text associated with this node is enabled
        /// </summary>
        public Boolean TextEnabled
        {
            // Like CheckEnabled, this flag is only stored and has no visual effect in this class
            // itself.
            set
            {
                mTextEnabled = value;
            }
            get
            {
                return mTextEnabled;
            }
        }

        /// <summary>
        /// If true, enable the checkbox associated with this item. Otherwise
        /// disable the chckbox.
        /// </summary>
        private Boolean mCheckEnabled = true;

        /// <summary>
        /// If true, enable the text associated with this item. Otherwise disable
        /// the item.
        /// </summary>
        private Boolean mTextEnabled = true;

    }        
}

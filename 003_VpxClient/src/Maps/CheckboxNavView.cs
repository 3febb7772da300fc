#region Using directives

using System;
using System.Windows.Forms;

using VpxClientCommon;
using System.ComponentModel;
using EvteTo.CustomControls;

using VpxClient.Common;
#endregion

namespace VpxClient.Maps 
{
    /// <summary>
    /// Tree view of inventory nodes with tri-state checkboxes; reports check changes, removals and
    /// refreshes to subscribers and collects the managed objects whose nodes match a given check
    /// state.
    /// </summary>
    public class CheckboxNavView : NavView
    {
        #region delegates

        // Event which is fired when Node Check State is changed
        public delegate void CheckStateChanged(Object sender, TreeNode node,
            TreeViewEx.CheckBoxStateEx checkState);

        // Event which is fired when Node Is Removed
        public delegate void NodeDeleted(Object sender, VmomiSupport.InventoryTreeNode node);

        // Event which is fired to refresh the Tree
        public delegate void RefreshTreeEv();
        #endregion

        #region private variables
        private System.ComponentModel.Container components = null;

        // stores event handlers
        private CheckStateChanged mCheckStateChanged;
        private NodeDeleted mNodeDeleted;
        private RefreshTreeEv mRefreshTreeEv;
        #endregion

        // Event which is fired when Node Check State is changed

        public event CheckStateChanged NodeCheckStateChanged 
        {
            add
            {
                mCheckStateChanged += value;
            }
            remove
            {
                mCheckStateChanged -= value;
            }
        }
            
        // Event which is fired when Node Is Removed

        public event NodeDeleted NodeDeletedChange
        {
            add
            {
                mNodeDeleted += value;
            }
            remove
            {
                mNodeDeleted -= value;
            }
        }

        // Event which is fired to refresh the Tree

        public event RefreshTreeEv RefreshTreeEvent
        {
            add
            {
                mRefreshTreeEv += value;
            }
            remove
            {
                mRefreshTreeEv -= value;
            }
        }
      
        /// <summary>
        /// constructor of class CheckboxNavView
        /// </summary>
        /// @pre None
        public CheckboxNavView() : base()
        {                        
            /// Initialize Nav View Component
            InitializeComponent();

            TreeStyle = TreeStyles.XP;
            
            // Checking a child does not change its parent unless a caller turns this on through
            // PropagateUp.
            mTree.PropagateUp = false;
            mTree.CheckBoxesEx = true;
            mTree.AfterCheck += new TreeViewEventHandler(mTree_AfterCheck);

            // NodeAdded is off by default on the tree; without this OnNodeAdded never runs and new
            // nodes get no initial check state.
            mTree.FireNodeAddedEvent = true;
            mTree.NodeAdded += new NodeAddedEventHandler(OnNodeAdded);
        }

        /// <summary>
        /// A new node takes its parent's state: checked only when the parent is fully Checked, so a
        /// parent in any other state, or no parent at all, gives an unchecked child.
        /// </summary>
        private void OnNodeAdded(object sender, NodeAddedEventArgs e)
        {
            // There is a subtle issue here:
            // The NodeAdded event is fired only on nodes which are added via 
            // Add(), Insert(), AddRange(), or other Itemsized functions.  
            // It is not fired when we add child nodes by calling 
            // node.Nodes[indexOrKey].Add() since the Nodes themselves are
            // subcollections of nodes.  As an implication, this means that the 
            // check state must be set for every node in the tree.
            bool lParentNodeChecked = false;
            // Root nodes have no parent and always start unchecked.
            if (e.Node.Parent != null)
            {
                lParentNodeChecked = mTree.GetCheckBoxStateEx(e.Node.Parent) ==
                    TreeViewEx.CheckBoxStateEx.Checked;
            }
            mTree.SetNodeCheckedState(  e.Node, lParentNodeChecked);
        }

        /// <summary>
        /// Write-only; it forwards to the tree and overrides the false set in the constructor.
        /// </summary>
        public bool PropagateUp
        {
            set
            {
                mTree.PropagateUp = value;
            }
        }
        /// <summary>
        /// Initialize the CheckBoxNavView
        /// </summary>
        /// @pre none
        /// @post none
        public void Initialize()
        {
            // A service set beforehand is kept; the global one is used only when none is set yet.
            if(this.Service == null)
                // initialize Inventory object with service
                this.Service = (VmomiSupport.Service)Globals.Vmomi.Service;

            // initialize Inventory Tree
            InitTree( null);
            
        }
        /// <summary>
        /// Refreshes the tree to check for any changes to the Inventory
        /// </summary>
        /// @pre None
        /// @post None
        public override void RefreshTree()
        {
            // The tree is rebuilt before subscribers are told, so handlers see the new nodes.
            Initialize();

            if(mRefreshTreeEv != null)
                mRefreshTreeEv();
        }

        /// <summary>
        /// Removes a node from the tree and calls the delete handleer 
        /// to do additional cleanup operations if any
        /// </summary>
        /// @param iTreeNode The Node to Remove
        /// @pre iTreeNode != null
        /// @post None
        public override void RemoveNode(VmomiSupport.InventoryTreeNode iTreeNode )
        {
            // Handlers run before the base removal, while the node is still in the tree and can be
            // inspected.
            if(mNodeDeleted != null)
                mNodeDeleted(this, iTreeNode);
            
            base.RemoveNode(iTreeNode);
        }

        /// <summary>
        /// Checks if a given node is checked in the CheckBoxNavView
        /// </summary>
        /// @param node The Node to Check
        /// @pre node != null
        /// @post True if node is checked
        public bool IsNodeChecked(TreeNode node)
        {
            // Only the full Checked state counts; any other state returns false.
            if( TreeViewEx.CheckBoxStateEx.Checked  == this.mTree.GetCheckBoxStateEx(node))
                return true;
            else
                return false;                
        }

        /// <summary>
        /// Get Checked ManagedObjects 
        /// </summary>
        /// @pre none
        /// @post none
        public VirtualInfrastructure.ManagedObjectArray GetCheckedManagedObjects()
        {
            // Only fully Checked nodes are returned, starting at the first root node.
            return GetCheckedManagedObjects( TreeViewEx.CheckBoxStateEx.Checked,
                null);
        }

        /// <summary>
        /// Get Checked ManagedObjects 
        /// </summary>
        /// @param checkState CheckBoxStateEx of the Object to Retrieve
        /// @param node Node to Start from, pass NULL to get everything from the root
        /// @pre none
        /// @post none
        public VirtualInfrastructure.ManagedObjectArray GetCheckedManagedObjects(
             TreeViewEx.CheckBoxStateEx checkState, TreeNode node)
        {
            // With no start node only the first root and its subtree are walked; other roots are
            // never visited.
            if(node == null)
            {
                // An empty tree leaves node null, and the walk then returns an empty array.
                if(0 < mTree.Nodes.Count)
                    node = mTree.Nodes[0];
                else
                    node = null;
            }
                
            VirtualInfrastructure.ManagedObjectArray moArray = 
                new VirtualInfrastructure.ManagedObjectArray();

            GetCheckedManagedObjects(checkState, node, ref moArray);

            return moArray;        
        }

        /// <summary>
        /// Get Checked ManagedObjects 
        /// </summary>
        /// @param checkState CheckBoxStateEx of the Object to Retrieve
        /// @param node Node to Start from, pass NULL to get everything from the root
        /// @param moArray List of checked Managed Objects
        /// @pre none
        /// @post none

        private void GetCheckedManagedObjects( TreeViewEx.CheckBoxStateEx checkState,
            TreeNode node, ref VirtualInfrastructure.ManagedObjectArray moArray)
        {
            // A null node ends this branch, so an empty tree yields nothing.
            if(node != null)
            {                
                // Matching is by exact state, so a parent in a different state is skipped while
                // its children are still visited.
                if(mTree.GetCheckBoxStateEx(node) == checkState)
                {
                    // Every node's Tag must be a NodeInfo or the cast throws; nodes whose NodeInfo
                    // has no inventory node are skipped.
                    if(((NodeInfo)node.Tag).node != null)
                        moArray.Append( ((NodeInfo)node.Tag).node.ManagedObject);
                }
                
                // Children are walked whether or not the parent matched, giving a depth-first,
                // parent-before-children order.
                foreach(TreeNode childNode in node.Nodes)
                    GetCheckedManagedObjects( checkState, childNode, ref moArray);                
            } 
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {                
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region mTree_AfterCheck
        /// <summary>
        /// Handler for afterCheck Event
        /// </summary>
        /// <param name="sender">Object that fired the event</param>
        /// <param name="e">parameters passed along with the event</param>
        /// @pre None
        /// @post if ( mCheckStateChanged != null ) mCheckStateChanged raised
        private void mTree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Get the updated check state for node.
            TreeViewEx.CheckBoxStateEx lCheckState = mTree.GetCheckBoxStateEx(e.Node);

            // Sender is the tree control that raised AfterCheck, not this view.
            if(mCheckStateChanged != null)
                mCheckStateChanged(sender, e.Node, lCheckState);
        }
#endregion 
    }
}

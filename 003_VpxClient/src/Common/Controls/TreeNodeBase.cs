using System;
using System.Windows.Forms;

namespace VpxClient.Common.Controls
{
   /// <summary>
   /// Summary description for TreeNodeBase.
   /// </summary>
   internal class TreeNodeBase : TreeNode
   {
       /// <summary>
       /// Called when this node is removed
       /// </summary>
       public virtual void OnDeleteNode()
       {
           TreeNodeCollection nodes = null;
           if (this.Parent != null)
           {
               nodes = this.Parent.Nodes;
           }
           else if(this.TreeView != null)
           {
               nodes = this.TreeView.Nodes;
           }

           // The Contains check makes a second call, or a call on a node already detached, do
           // nothing.
           if (nodes != null && nodes.Contains(this))
           {
               // Check if node is selected and update selected node if so
               TreeNode selectTo = this.NextNode;
               // Without a next sibling, selection moves to the parent's next sibling; it becomes
               // null when neither exists.
               if(selectTo == null && this.Parent != null)
               {
                  selectTo = this.Parent.NextNode;
               }
               // The selection is moved before Remove, so the tree never holds a selected node
               // that is gone.
               if(this.TreeView != null && this == this.TreeView.SelectedNode)
               {
                  this.TreeView.SelectedNode = selectTo;
               }
               nodes.Remove(this);
           }            
       }
   }
}

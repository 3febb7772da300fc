using System;
using System.Drawing;
using System.Windows.Forms;
using VmomiSupport;
using VpxClient.Common.Localization;

namespace VpxClient.Common.Controls
{
   /// <summary>
   /// A developer's browser of the inventory: the tree below an entity (or the root), showing
   /// only the folders and entities of one kind, from which one entity is picked.
   /// </summary>
   public class ManagedEntityBrowser : Form
   {
      /// <summary>Which part of the inventory the browser shows.</summary>
      public enum BrowseFilter
      {
         /// <summary>Folders, datacenters and the compute resources of host folders.</summary>
         ComputeResourceFolder,
         /// <summary>Folders, datacenters and the machines of virtual machine folders.</summary>
         VirtualMachineFolder,
      }

      #region Fields

      private TreeView mTree;
      private Button mOkButton;
      private Button mCancelButton;
      private BrowseFilter mFilter;

      #endregion

      public ManagedEntityBrowser()
      {
         InitializeComponent();
         Text = Resource.GetString("Common.Controls.ManagedEntityBrowser.Title");
         mOkButton.Text = Resource.GetString("Common.Controls.DialogBox.OK");
         mCancelButton.Text = Resource.GetString("Common.Controls.DialogBox.Cancel");
      }

      #region Component code

      private void InitializeComponent()
      {
         this.mTree = new TreeView();
         this.mOkButton = new Button();
         this.mCancelButton = new Button();
         this.SuspendLayout();
         //
         // mTree
         //
         this.mTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mTree.HideSelection = false;
         this.mTree.Location = new Point(12, 12);
         this.mTree.Name = "mTree";
         this.mTree.Size = new Size(336, 300);
         this.mTree.TabIndex = 0;
         //
         // mOkButton
         //
         this.mOkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mOkButton.DialogResult = DialogResult.OK;
         this.mOkButton.Location = new Point(192, 324);
         this.mOkButton.Name = "mOkButton";
         this.mOkButton.Size = new Size(75, 23);
         this.mOkButton.TabIndex = 1;
         //
         // mCancelButton
         //
         this.mCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mCancelButton.DialogResult = DialogResult.Cancel;
         this.mCancelButton.Location = new Point(273, 324);
         this.mCancelButton.Name = "mCancelButton";
         this.mCancelButton.Size = new Size(75, 23);
         this.mCancelButton.TabIndex = 2;
         //
         // ManagedEntityBrowser
         //
         this.AcceptButton = this.mOkButton;
         this.CancelButton = this.mCancelButton;
         this.ClientSize = new Size(360, 359);
         this.Controls.Add(this.mTree);
         this.Controls.Add(this.mOkButton);
         this.Controls.Add(this.mCancelButton);
         this.Name = "ManagedEntityBrowser";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ResumeLayout(false);
      }

      #endregion

      /// <summary>True when the node's entity belongs to the part the filter shows.</summary>
      private bool Shows(InventoryTreeNode node)
      {
         if (node is FolderNode)
         {
            Type kind = ((FolderNode)node).FolderType;
            return kind == null || kind == typeof(Vmomi.Datacenter)
               || kind == (mFilter == BrowseFilter.ComputeResourceFolder ? typeof(Vmomi.ComputeResource) : typeof(Vmomi.VirtualMachine));
         }
         if (node is DatacenterNode)
         {
            return true;
         }
         return mFilter == BrowseFilter.ComputeResourceFolder ? node is ComputeResourceNode : node is VirtualMachineNode;
      }

      private void AddNodes(TreeNodeCollection nodes, InventoryTreeNode node)
      {
         if (!Shows(node))
         {
            return;
         }
         TreeNode treeNode = new TreeNode(node.Name);
         treeNode.Tag = node.ManagedObject;
         nodes.Add(treeNode);
         foreach (InventoryTreeNode child in node.childNodes)
         {
            AddNodes(treeNode.Nodes, child);
         }
      }

      /// <summary>
      /// Shows the part of the inventory below the entity (the root when it is null) and returns
      /// the entity picked, or null when the browser is cancelled.
      /// </summary>
      public Vmomi.ManagedEntity Run(Vmomi.ManagedEntity entity, BrowseFilter filter)
      {
         mFilter = filter;
         InventoryData inventory = Globals.Vmomi.Service.Inventory;
         InventoryTreeNode start = entity == null ? inventory.Root : inventory.GetNode(entity) ?? inventory.Root;
         mTree.Nodes.Clear();
         AddNodes(mTree.Nodes, start);
         mTree.ExpandAll();
         if (ShowDialog(Globals.TheApp) != DialogResult.OK || mTree.SelectedNode == null)
         {
            return null;
         }
         return (Vmomi.ManagedEntity)mTree.SelectedNode.Tag;
      }
   }
}

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.Admin
{
   /// <summary>
   /// The server's privileges as a tree of check boxes: a node for each privilege group (the
   /// dotted prefix of a privilege id, "Host.Config" under "Host") and a leaf for each privilege.
   /// Checking a group checks everything below it; a group shows checked when all below it are.
   /// PrivIds reads and sets the checked privileges. Read-only, no check box can be changed.
   /// </summary>
   public class RolePrivilegeControl : UserControl
   {
      #region Declarations
      private TreeView mPrivilegeTree;
      private Label mDescriptionLabel;
      private bool mReadOnly = true;
      /// <summary>True while the control sets check boxes itself, so the check events pass.</summary>
      private bool mUpdating = false;
      private Hashtable mPrivilegeNodes = new Hashtable();
      #endregion

      #region Constructor
      public RolePrivilegeControl()
      {
         InitializeComponent();
      }
      #endregion

      #region Public
      /// <summary>When true the check boxes can't be changed.</summary>
      public bool ReadOnly
      {
         get { return mReadOnly; }
         set { mReadOnly = value; }
      }

      /// <summary>Builds the tree from the server's privilege list, nothing checked.</summary>
      public void Init()
      {
         mPrivilegeTree.BeginUpdate();
         try
         {
            mPrivilegeTree.Nodes.Clear();
            mPrivilegeNodes.Clear();
            Hashtable groupNodes = new Hashtable();
            foreach (Vmomi.AuthorizationManager.Privilege privilege in Globals.Vmomi.GetPrivileges())
            {
               TreeNodeCollection parentNodes = GroupNode(groupNodes, privilege.PrivGroupName).Nodes;
               TreeNode node = new TreeNode(PrivilegeLabel(privilege.PrivId, privilege.Name));
               node.Tag = privilege.PrivId;
               parentNodes.Add(node);
               mPrivilegeNodes[privilege.PrivId] = node;
            }
         }
         finally
         {
            mPrivilegeTree.EndUpdate();
         }
      }

      /// <summary>The ids of the checked privileges; setting it checks those privileges only.</summary>
      public StringArray PrivIds
      {
         get
         {
            StringArray privIds = new StringArray();
            foreach (DictionaryEntry entry in mPrivilegeNodes)
            {
               if (((TreeNode)entry.Value).Checked)
               {
                  privIds.Append((string)entry.Key);
               }
            }
            return privIds;
         }
         set
         {
            mUpdating = true;
            try
            {
               foreach (TreeNode node in mPrivilegeNodes.Values)
               {
                  node.Checked = false;
               }
               if (value != null)
               {
                  foreach (string privId in value)
                  {
                     TreeNode node = mPrivilegeNodes[privId] as TreeNode;
                     if (node != null)
                     {
                        node.Checked = true;
                     }
                  }
               }
               foreach (TreeNode root in mPrivilegeTree.Nodes)
               {
                  UpdateGroupChecks(root);
               }
            }
            finally
            {
               mUpdating = false;
            }
         }
      }
      #endregion

      #region Implementation
      /// <summary>The node of a privilege group, made with the groups above it when first asked.</summary>
      private TreeNode GroupNode(Hashtable groupNodes, string groupId)
      {
         TreeNode node = groupNodes[groupId] as TreeNode;
         if (node == null)
         {
            int dot = groupId.LastIndexOf('.');
            TreeNodeCollection parentNodes = dot < 0
               ? mPrivilegeTree.Nodes
               : GroupNode(groupNodes, groupId.Substring(0, dot)).Nodes;
            node = new TreeNode(PrivilegeLabel(groupId, groupId.Substring(dot + 1)));
            parentNodes.Add(node);
            groupNodes[groupId] = node;
         }
         return node;
      }

      /// <summary>The label the server gives the privilege or group, or its name when it gives none.</summary>
      private static string PrivilegeLabel(string id, string name)
      {
         string label = Globals.Vmomi.GetPrivLabel(id);
         return (label == null || label.StartsWith("**")) ? name : label;
      }

      /// <summary>Checks a group when everything below it is checked; returns the node's state.</summary>
      private static bool UpdateGroupChecks(TreeNode node)
      {
         if (node.Nodes.Count == 0)
         {
            return node.Checked;
         }
         bool all = true;
         foreach (TreeNode child in node.Nodes)
         {
            all &= UpdateGroupChecks(child);
         }
         node.Checked = all;
         return all;
      }

      private static void SetChecked(TreeNode node, bool check)
      {
         foreach (TreeNode child in node.Nodes)
         {
            child.Checked = check;
            SetChecked(child, check);
         }
      }

      private void mPrivilegeTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
      {
         if (!mUpdating && mReadOnly)
         {
            e.Cancel = true;
         }
      }

      private void mPrivilegeTree_AfterCheck(object sender, TreeViewEventArgs e)
      {
         if (mUpdating)
         {
            return;
         }
         mUpdating = true;
         try
         {
            // A group passes its state down to all it holds; the groups above follow their contents.
            SetChecked(e.Node, e.Node.Checked);
            TreeNode root = e.Node;
            while (root.Parent != null)
            {
               root = root.Parent;
            }
            UpdateGroupChecks(root);
         }
         finally
         {
            mUpdating = false;
         }
      }

      private void mPrivilegeTree_AfterSelect(object sender, TreeViewEventArgs e)
      {
         string privId = e.Node.Tag as string;
         mDescriptionLabel.Text = privId != null
            ? String.Format(Resource.GetString("Admin.RolePrivilegeControl.Description"), Globals.Vmomi.GetPrivSummary(privId))
            : String.Empty;
      }

      private void InitializeComponent()
      {
         this.mPrivilegeTree = new TreeView();
         this.mDescriptionLabel = new Label();
         this.SuspendLayout();
         // 
         // mPrivilegeTree
         // 
         this.mPrivilegeTree.CheckBoxes = true;
         this.mPrivilegeTree.Dock = DockStyle.Fill;
         this.mPrivilegeTree.HideSelection = false;
         this.mPrivilegeTree.Name = "mPrivilegeTree";
         this.mPrivilegeTree.TabIndex = 0;
         this.mPrivilegeTree.BeforeCheck += new TreeViewCancelEventHandler(this.mPrivilegeTree_BeforeCheck);
         this.mPrivilegeTree.AfterCheck += new TreeViewEventHandler(this.mPrivilegeTree_AfterCheck);
         this.mPrivilegeTree.AfterSelect += new TreeViewEventHandler(this.mPrivilegeTree_AfterSelect);
         // 
         // mDescriptionLabel
         // 
         this.mDescriptionLabel.Dock = DockStyle.Bottom;
         this.mDescriptionLabel.Height = 32;
         this.mDescriptionLabel.Name = "mDescriptionLabel";
         this.mDescriptionLabel.AutoEllipsis = true;
         // 
         // RolePrivilegeControl
         // 
         this.Controls.Add(this.mPrivilegeTree);
         this.Controls.Add(this.mDescriptionLabel);
         this.Name = "RolePrivilegeControl";
         this.Size = new Size(300, 260);
         this.ResumeLayout(false);
      }
      #endregion
   }
}

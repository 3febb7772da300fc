// Stand-in for the outside control library, written from its callers: the tree view with three-state check boxes and a context-menu event.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>
   /// Tree whose check boxes know a mixed state (CheckedEx: some descendants checked), pass
   /// checks down to children and, with PropagateUp, up to parents; it reports added nodes and
   /// context-menu requests.
   /// </summary>
   public class TreeViewEx : TreeView
   {
      /// <summary>Check state of a node including its descendants.</summary>
      public enum CheckBoxStateEx
      {
         Unchecked = 0,
         Checked = 1,
         /// <summary>The node is not checked but some of its descendants are.</summary>
         CheckedEx = 2,
      }

      private readonly HashSet<TreeNode> mKnownNodes = new HashSet<TreeNode>();
      private bool mPropagating;
      private bool mAntiAliasedText;

      public TreeViewEx()
      {
         DisplayMessage = string.Empty;
         MaxLengthInlineEditing = 80;
         HideSelection = false;
      }

      public bool AntiAliasedText
      {
         get { return mAntiAliasedText; }
         set
         {
            mAntiAliasedText = value;
            Invalidate();
         }
      }

      /// <summary>Text shown while the tree is empty.</summary>
      public string DisplayMessage { get; set; }

      /// <summary>Longest label an edit accepts.</summary>
      public int MaxLengthInlineEditing { get; set; }

      /// <summary>Checking a node updates its parents.</summary>
      public bool PropagateUp { get; set; }

      /// <summary>NodeAdded is raised for new nodes.</summary>
      public bool FireNodeAddedEvent { get; set; }

      /// <summary>Nodes can only be selected: no label editing.</summary>
      public bool SelectionOnly { get; set; }

      /// <summary>Check boxes with the mixed state.</summary>
      public bool CheckBoxesEx
      {
         get { return CheckBoxes; }
         set { CheckBoxes = value; }
      }

      /// <summary>Node the last context menu was asked for, or null.</summary>
      public TreeNode ContextMenuNode { get; private set; }

      /// <summary>A node was added to the tree (with FireNodeAddedEvent).</summary>
      public event NodeAddedEventHandler NodeAdded;

      /// <summary>A context menu is about to be shown.</summary>
      public event TreeContextMenuEventHandler ShowingContextMenu;

      /// <summary>State of node including its descendants.</summary>
      public CheckBoxStateEx GetCheckBoxStateEx(TreeNode node)
      {
         if (node == null)
         {
            return CheckBoxStateEx.Unchecked;
         }
         if (node.Checked)
         {
            return CheckBoxStateEx.Checked;
         }
         return AnyChecked(node.Nodes) ? CheckBoxStateEx.CheckedEx : CheckBoxStateEx.Unchecked;
      }

      private static bool AnyChecked(TreeNodeCollection nodes)
      {
         foreach (TreeNode n in nodes)
         {
            if (n.Checked || AnyChecked(n.Nodes))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>Checks or unchecks node and its descendants (and updates parents with PropagateUp).</summary>
      public void SetNodeCheckedState(TreeNode node, bool check)
      {
         if (node == null)
         {
            return;
         }
         bool old = mPropagating;
         mPropagating = true;
         try
         {
            node.Checked = check;
            SetChildren(node.Nodes, check);
            if (PropagateUp)
            {
               UpdateParents(node.Parent);
            }
         }
         finally
         {
            mPropagating = old;
         }
         Invalidate();
      }

      private static void SetChildren(TreeNodeCollection nodes, bool check)
      {
         foreach (TreeNode n in nodes)
         {
            n.Checked = check;
            SetChildren(n.Nodes, check);
         }
      }

      private static void UpdateParents(TreeNode parent)
      {
         while (parent != null)
         {
            bool all = parent.Nodes.Count > 0;
            foreach (TreeNode n in parent.Nodes)
            {
               if (!n.Checked)
               {
                  all = false;
                  break;
               }
            }
            parent.Checked = all;
            parent = parent.Parent;
         }
      }

      protected override void OnAfterCheck(TreeViewEventArgs e)
      {
         if (!mPropagating && e.Node != null && e.Action != TreeViewAction.Unknown)
         {
            mPropagating = true;
            try
            {
               SetChildren(e.Node.Nodes, e.Node.Checked);
               if (PropagateUp)
               {
                  UpdateParents(e.Node.Parent);
               }
            }
            finally
            {
               mPropagating = false;
            }
         }
         base.OnAfterCheck(e);
      }

      protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
      {
         if (SelectionOnly)
         {
            e.CancelEdit = true;
         }
         base.OnBeforeLabelEdit(e);
      }

      protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
      {
         if (e.Label != null && MaxLengthInlineEditing > 0 && e.Label.Length > MaxLengthInlineEditing)
         {
            e.CancelEdit = true;
         }
         base.OnAfterLabelEdit(e);
      }

      protected override void OnMouseUp(MouseEventArgs e)
      {
         base.OnMouseUp(e);
         if (e.Button != MouseButtons.Right)
         {
            return;
         }
         TreeNode node = GetNodeAt(e.X, e.Y);
         ContextMenuNode = node;
         if (node != null && SelectedNode != node)
         {
            SelectedNode = node;
         }
         TreeContextMenuEventHandler handler = ShowingContextMenu;
         if (handler != null)
         {
            // The menus take a screen point (InventoryView turns it into the tree's own point).
            handler(this, new TreeContextMenuEventArgs(node, PointToScreen(e.Location)));
         }
      }

      /// <summary>Raises NodeAdded for nodes not seen before.</summary>
      public void CheckForNewNodes()
      {
         if (!FireNodeAddedEvent || NodeAdded == null)
         {
            return;
         }
         List<TreeNode> added = new List<TreeNode>();
         Collect(Nodes, added);
         foreach (TreeNode n in added)
         {
            NodeAdded(this, new NodeAddedEventArgs(n));
         }
      }

      private void Collect(TreeNodeCollection nodes, List<TreeNode> added)
      {
         foreach (TreeNode n in nodes)
         {
            if (mKnownNodes.Add(n))
            {
               added.Add(n);
            }
            Collect(n.Nodes, added);
         }
      }

      protected override void WndProc(ref Message m)
      {
         const int WM_PAINT = 0x000F;
         if (m.Msg == WM_PAINT)
         {
            CheckForNewNodes();
         }
         base.WndProc(ref m);
      }

      protected override void OnAfterExpand(TreeViewEventArgs e)
      {
         CheckForNewNodes();
         base.OnAfterExpand(e);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         if (mAntiAliasedText)
         {
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
         }
         base.OnPaint(e);
      }
   }
}

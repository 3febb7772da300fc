// Stand-in for the outside control library, written from its callers: event handlers and their arguments.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>Raised by a ListViewEx when an in-place edit ends or is validated.</summary>
   public delegate void ListViewEditEventHandler(object sender, LabelEditEventArgsEx e);

   /// <summary>Raised by a ListViewEx before the selection moves; the move can be cancelled.</summary>
   public delegate void ListViewCancelEventHandler(object sender, ListViewCancelEventArgs e);

   /// <summary>Raised by a ListViewEx before it shows a context menu.</summary>
   public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);

   /// <summary>Raised by a TreeViewEx before it shows a context menu.</summary>
   public delegate void TreeContextMenuEventHandler(object sender, TreeContextMenuEventArgs e);

   /// <summary>Raised by a ListViewEx when it has a message for the user.</summary>
   public delegate void DisplayMessageEventHandler(object sender, DisplayMessageEventArgs e);

   /// <summary>Raised by a TreeViewEx when a node is added.</summary>
   public delegate void NodeAddedEventHandler(object sender, NodeAddedEventArgs e);

   /// <summary>Raised when the image of an ImageObject cell is clicked.</summary>
   public delegate void ImageClickedEventHandler(object sender);

   /// <summary>Raised when a ButtonObject is clicked.</summary>
   public delegate void ClickEventHandler(object sender);

   /// <summary>Raised by a ViewEx when its content changes.</summary>
   public delegate void ContentChangedEventHandler(object sender, object reason);

   /// <summary>Raised by a ViewEx when its active child view changes.</summary>
   public delegate void ViewChangedEventHandler(object sender);

   /// <summary>Raised by a ViewEx before its sliding part closes.</summary>
   public delegate void ViewExBeforeClose();

   /// <summary>Raised by a ViewEx after its sliding part opens.</summary>
   public delegate void ViewExAfterOpen();

   /// <summary>Raised by a ListViewEx when its list is to be refreshed.</summary>
   public delegate void DoRefreshEventHandler(object obj);

   /// <summary>Raised by a ListViewEx when its horizontal scroll bar shows or hides.</summary>
   public delegate void HScrollBarVisibleChangedEventHandler();

   /// <summary>Raised by an input control when the user has finished typing a value.</summary>
   public delegate void OnInputCompleted(Control inputControl, InputCorrectness validity);

   /// <summary>Arguments of an in-place edit in a ListViewEx.</summary>
   public class LabelEditEventArgsEx : EventArgs
   {
      public LabelEditEventArgsEx(ListViewItem item, ListViewItem.ListViewSubItem subItem,
                                  string label, object tag)
      {
         Item = item;
         SubItem = subItem;
         Label = label;
         Tag = tag;
      }

      /// <summary>Row being edited.</summary>
      public ListViewItem Item { get; private set; }

      /// <summary>Cell being edited.</summary>
      public ListViewItem.ListViewSubItem SubItem { get; private set; }

      /// <summary>New text; a handler may change it.</summary>
      public string Label { get; set; }

      /// <summary>Tag the cell was added with.</summary>
      public object Tag { get; private set; }

      /// <summary>Set to keep the old text.</summary>
      public bool CancelEdit { get; set; }
   }

   /// <summary>Arguments of a cancellable selection change in a ListViewEx.</summary>
   public class ListViewCancelEventArgs : System.ComponentModel.CancelEventArgs
   {
      public ListViewCancelEventArgs(ListViewItem itemOld, ListViewItem itemNew)
      {
         ItemOld = itemOld;
         Item = itemNew;
      }

      /// <summary>Row selected before the change, or null.</summary>
      public ListViewItem ItemOld { get; private set; }

      /// <summary>Row about to be selected, or null.</summary>
      public ListViewItem Item { get; private set; }
   }

   /// <summary>Arguments of a selection change in a ListViewEx.</summary>
   public class ListViewEventArgs : EventArgs
   {
      public ListViewEventArgs(ListViewItem item)
      {
         Item = item;
      }

      /// <summary>Row now focused, or null.</summary>
      public ListViewItem Item { get; private set; }
   }

   /// <summary>Arguments of a context menu request in a ListViewEx.</summary>
   public class ContextMenuEventArgs : EventArgs
   {
      public ContextMenuEventArgs(ListViewItem item, Point location)
      {
         Item = item;
         Location = location;
      }

      /// <summary>Row under the mouse, or null for the empty area.</summary>
      public ListViewItem Item { get; private set; }

      /// <summary>Point on the screen.</summary>
      public Point Location { get; private set; }

      /// <summary>Set to show no menu.</summary>
      public bool Cancel { get; set; }
   }

   /// <summary>Arguments of a context menu request in a TreeViewEx.</summary>
   public class TreeContextMenuEventArgs : EventArgs
   {
      public TreeContextMenuEventArgs(TreeNode node, Point location)
      {
         Node = node;
         Location = location;
      }

      /// <summary>Node under the mouse, or null.</summary>
      public TreeNode Node { get; private set; }

      /// <summary>Point on the screen.</summary>
      public Point Location { get; private set; }

      /// <summary>Set to show no menu.</summary>
      public bool Cancel { get; set; }
   }

   /// <summary>Message a ListViewEx wants shown.</summary>
   public class DisplayMessageEventArgs : EventArgs
   {
      public DisplayMessageEventArgs(string text)
      {
         Text = text;
      }

      public string Text { get; private set; }

      /// <summary>Set by a handler that has shown the message itself.</summary>
      public bool Handled { get; set; }
   }

   /// <summary>Node added to a TreeViewEx.</summary>
   public class NodeAddedEventArgs : EventArgs
   {
      public NodeAddedEventArgs(TreeNode node)
      {
         Node = node;
      }

      public TreeNode Node { get; private set; }
   }

   /// <summary>Asked before a cell editor opens: whether it may open at all.</summary>
   public class BeforeInlineEditHintEventArgs : System.ComponentModel.CancelEventArgs
   {
      public BeforeInlineEditHintEventArgs(ListViewItem item, int index, object tag)
      {
         Item = item;
         Index = index;
         Tag = tag;
      }

      public ListViewItem Item { get; private set; }

      /// <summary>Column of the cell.</summary>
      public int Index { get; private set; }

      /// <summary>Tag the cell was added with.</summary>
      public object Tag { get; private set; }
   }

   /// <summary>Asked before a cell editor opens: which kind of editor to use.</summary>
   public class BeforeInlineEditHintTypeEventArgs : EventArgs
   {
      public BeforeInlineEditHintTypeEventArgs(ListViewItem item, int col, TextBoxType hintType)
      {
         Item = item;
         Col = col;
         HintType = hintType;
      }

      public ListViewItem Item { get; private set; }

      /// <summary>Column of the cell.</summary>
      public int Col { get; private set; }

      /// <summary>Editor to open; a handler may change it.</summary>
      public TextBoxType HintType { get; set; }
   }
}

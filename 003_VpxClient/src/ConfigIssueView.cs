/*
 * Shows a yellow list of configuration issues at the top of a parent control, each issue either a
 * plain string or a server event. The UpdateConfigIssues overloads detach the view, clear it and
 * re-attach it with new items. SetEvents refills the list and resizes the control to the list's
 * bottom edge. Layout is suspended during updates, and errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common;
using VirtualInfrastructure.Utils;
using Vmomi.Event;
using Vmomi;


namespace VpxClient {
   public class ConfigIssueView : System.Windows.Forms.UserControl {

      #region Designer Variables
      private EvteTo.CustomControls.ListViewEx mList;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnName;
      private Panel staticInternalPanel;
      private System.ComponentModel.IContainer components;
      private Label staticHeaderText;
      #endregion


      /// <summary>
      /// Starts one pixel high, so it takes no visible space until SetEvents sizes it.
      /// </summary>
      public ConfigIssueView() {         
         InitializeComponent();
         this.Location = new System.Drawing.Point(8, 8);
         this.Size = new System.Drawing.Size(712, 1);
      }

      /// <summary>
      /// Counts the rows now in the list, which excludes any event whose text could not be built.
      /// </summary>
      public int NumIssues {
         get {
            return mList.Items.Count;
         }
      }

      public EvteTo.CustomControls.ListViewEx List {
         get {
            return mList;
         }
      }

      #region Set Event
      public void SetEvents(EventArray issues) {      
         mList.BeginUpdate();
         mList.RemoveItems(false);
         
         if (issues != null) {
            foreach (Event issue in issues) {
              AddIssue(issue );
            }
         }
         mList.EndUpdate();
         // The height follows the list, plus four pixels below its bottom edge.
         this.Size = new System.Drawing.Size(this.Width, mList.Bottom + 4);
      }

      public void SetEvents(List<string> issues) {    
      
         mList.BeginUpdate();
         mList.RemoveItems(false);

         if (issues != null) {

            foreach (string issue in issues) {
               ListViewItem item = mList.AddItem(issue, 0);
               mList.Items.Add(item);
            }

         }
         mList.EndUpdate();
         this.Size = new System.Drawing.Size(this.Width, mList.Bottom + 4);
      }

      private void AddIssue(Vmomi.Event.Event issue) {
         string issueText = "";

         try {
            // Uses the server's event description when the formatted message is empty, otherwise
            // the text after the first "|": "abc|Disk low" gives "Disk low". Any failure is logged
            // and that issue is left out of the list.
            if (issue.FullFormattedMessage == null || issue.FullFormattedMessage == "") {
               EventDescription.EventDetail detail = Globals.Vmomi.GetEventDescription(issue);
               issueText = detail.FullFormat;
            } else {
               string summmaryIssue = issue.FullFormattedMessage;
               int pos = summmaryIssue.IndexOf("|");
               if (pos != -1) {
                  issueText = summmaryIssue.Substring(pos + 1, summmaryIssue.Length - pos - 1);
               } else {
                  issueText = summmaryIssue;
               }
            }

            ListViewItem item = mList.AddItem(issueText, 0);
            mList.SetItemTag(item, issue);
            mList.Items.Add(item);
         } catch (Exception ex) {
            Log.Trace(ex.Message);
            Log.Trace(ex.StackTrace);
         }

      }
      #endregion

      /// <summary>
      /// Call when summary view update. no need to show when the size is 0;      
      /// </summary>
      /// <param name="issues"></param>
      public void UpdateConfigIssues(Control parent, int width, List<string> issues) {
         // A null or empty list returns without changing what is shown, unlike the event overload.
         if (issues == null) {
            return;
         }

         try {
            this.SuspendLayout();
            if (issues != null && issues.Count > 0) {
               parent.Controls.Remove(this);

               foreach (ListViewItem item in mList.Items) {
                  mList.RemoveItem(item, true);
               }

               this.Width = width;

               parent.Controls.Add(this);

               this.Dock = DockStyle.Top;
               SetEvents(issues);
            }
         } catch (Exception ex) {
            Log.Trace(ex.Message);
            Log.Trace(ex.StackTrace);
         } finally {
            this.ResumeLayout();
         }

      }

      /// <summary>
      /// Existing issues are removed first, so an empty array hides the view, while a null one
      /// leaves it as it is. A non-empty array re-attaches the view at the parent's top-left corner
      /// with the given width.
      /// </summary>
      public void UpdateConfigIssues(Control parent, int width, EventArray issues) {
         if (issues == null) {
            return;
         }

         try {
            this.SuspendLayout();

            RemoveConfigIssuesIfAny();
            if (issues != null && issues.Count > 0) {
               if (this.Parent == null) {
                  this.Width = width;
                  parent.Controls.Add(this);

                  this.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                  this.Location = new System.Drawing.Point(0, 0);
               }
               SetEvents(issues);
            }
         } catch (Exception ex) {
            Log.Trace(ex.Message);
            Log.Trace(ex.StackTrace);
         } finally {
            this.ResumeLayout();
         }

      }

      /// <summary>
      /// Does nothing when the view has no parent; otherwise it detaches the view and then removes
      /// the list items.
      /// </summary>
      public void RemoveConfigIssuesIfAny() {
         if (this.Parent != null) {
            Control parent = this.Parent;
            
            parent.Controls.Remove(this);

            foreach (ListViewItem item in mList.Items) {
               mList.RemoveItem(item, true);
            }
         }
      }


      /// <summary>
      /// Disposes the designer's component container only on an explicit dispose.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }// Dispose


      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VpxClient.ConfigIssueView));
         this.mList = new EvteTo.CustomControls.ListViewEx();
         this.mColumnName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.staticInternalPanel = new System.Windows.Forms.Panel();
         this.staticHeaderText = new System.Windows.Forms.Label();
         this.staticInternalPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // mList
         // 
         this.mList.AntiAliasedText = false;
         this.mList.ApplyMultiSelectionChanges = false;
         this.mList.AutoResizeVertical = true;
         this.mList.AutoSizeLastCol = false;
         this.mList.BackColor = System.Drawing.Color.LightYellow;
         this.mList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mList.CacheFilteredItems = false;
         this.mList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mList.CenterDraw = true;
         this.mList.ChangeSelectionOnRightClick = true;
         this.mList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mColumnName});
         this.mList.ColumnsEx.Add(this.mColumnName);
         this.mList.DefaultFilterColumns = null;
         this.mList.DefaultImageColumn = 0;
         this.mList.DefaultImageColumnIndex = -1;
         this.mList.DefaultInlineEditColumnIndex = -1;
         this.mList.DefaultShowFiltering = false;
         this.mList.DesignProp = true;
         this.mList.DisplayMessage = "";
         this.mList.DoubleBuffer = true;
         this.mList.DrawGrid = false;
         this.mList.EnableContextMenu = true;
         this.mList.EnableDelete = false;
         this.mList.EnableDrag = true;
         this.mList.EnableRename = true;
         this.mList.EnableSetRedraw = true;
         this.mList.EnableShowInView = false;
         this.mList.EnableShowInViewColor = false;
         this.mList.EnableSubitemSelection = false;
         this.mList.EndDrag = false;
         this.mList.EndTrack = false;
         this.mList.EscapeEdit = false;
         this.mList.FullRowSelect = true;
         this.mList.HasEmbeddedControls = false;
         this.mList.HeaderColumnsWidthProp = "";
         this.mList.HeaderControlHeight = 0;
         this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.None;
         this.mList.InitialExpandState = true;
         this.mList.InsertItems = false;
         this.mList.IntegralHeight = false;
         this.mList.ItemHeight = 17;
         this.mList.Loading = false;
         resources.ApplyResources(this.mList, "mList");
         this.mList.MaxLengthInlineEditing = 80;
         this.mList.Name = "mList";
         this.mList.RemovingItems = false;
         this.mList.SavePropWhenDestroyed = false;
         this.mList.SavePropWhenModified = true;
         this.mList.ShowLines = false;
         this.mList.SortedColumnProp = "";
         this.mList.SubitemSelectionIndex = -1;
         this.mList.UseCompatibleStateImageBehavior = false;
         this.mList.UseHeaderFont = true;
         this.mList.View = System.Windows.Forms.View.Details;
         // 
         // mColumnName
         // 
         resources.ApplyResources(this.mColumnName, "mColumnName");
         this.mColumnName.CheckBoxImage = null;
         this.mColumnName.CollapseExpandImage = null;
         this.mColumnName.ColumnImage = null;
         this.mColumnName.ColumnImageEx = null;
         this.mColumnName.HasMultiLineText = true;
         this.mColumnName.HeaderImage = null;
         this.mColumnName.RadioButtonImage = null;
         // 
         // staticInternalPanel
         // 
         this.staticInternalPanel.BackColor = System.Drawing.Color.LightYellow;
         this.staticInternalPanel.Controls.Add(this.staticHeaderText);
         this.staticInternalPanel.Controls.Add(this.mList);
         resources.ApplyResources(this.staticInternalPanel, "staticInternalPanel");
         this.staticInternalPanel.Name = "staticInternalPanel";
         // 
         // staticHeaderText
         // 
         resources.ApplyResources(this.staticHeaderText, "staticHeaderText");
         this.staticHeaderText.Name = "staticHeaderText";
         // 
         // ConfigIssueView
         // 
         this.BackColor = System.Drawing.Color.Goldenrod;		 
         this.Controls.Add(this.staticInternalPanel);
         this.Name = "ConfigIssueView";
         resources.ApplyResources(this, "$this");
         this.staticInternalPanel.ResumeLayout(false);
         this.staticInternalPanel.PerformLayout();
         this.ResumeLayout(false);

      }
   }
}

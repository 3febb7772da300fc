/*
 * Modal dialog that collects which hosts to export diagnostic data from, whether to include the
 * server log, and an output folder. OnLoad restores the last accepted folder and clears a fully
 * checked root in the checkbox tree. okButton_Click then gathers hosts through EnumerateHosts and
 * FindCheckedEntities and validates the input, either keeping the dialog open with a warning or
 * letting the OK result close it. Callers read SelectedPath, IncludeVcLog and GetSelectedHosts
 * afterwards. The static sLastGoodPath is shared by every instance, so a folder accepted once is
 * offered again by later dialogs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.CommonUtils.Util;
using VpxClientCommon;
using VpxClientCommon.Util;
using static VpxClientCommon.NavView;
using VirtualInfrastructure;
using VmomiSupport;
using Vmomi;

namespace VpxClient.Admin
{
   ///<summary>
   /// Dialog used for selecting hosts and other data to write to a diagnostic zip file.
   ///</summary>
   public class SaveDiagnosticDataForm : Form
   {
      /// <summary>
      /// Written only after every check in okButton_Click passes, and read in OnLoad; it stays
      /// empty until the first successful OK.
      /// </summary>
      private static string sLastGoodPath = String.Empty;

      /// <summary>
      /// Replaced at each OK click before validation runs, so after a rejected click it holds that
      /// attempt's hosts.
      /// </summary>
      private HostSystemArray mSelectedHosts;
      private bool mIncludeVcLog;
      private string mSelectedPath = String.Empty;
      private System.Windows.Forms.GroupBox outputLocationGroupBox;
      private System.Windows.Forms.Button okButton;
      private System.Windows.Forms.Button cancelButton;
      private System.Windows.Forms.CheckBox mCheckBoxIncludeVcServer;
      private System.Windows.Forms.Button mButtonBrowse;
      private System.Windows.Forms.TextBox mTextBoxSelectedPath;
      private System.Windows.Forms.GroupBox mDataSelectGroupBox;
      private System.Windows.Forms.Label mDiagnosticDataLabel;
      private System.Windows.Forms.Label mSaveInstructionsLabel;
      private VpxClient.Maps.CheckboxNavView mCheckboxNavView;
      private EvteTo.CustomControls.ButtonEx buttonEx1;
      private EvteTo.CustomControls.PanelEx mContainerPanel;
      private System.Windows.Forms.Button mHelpButton;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public string SelectedPath
      {
         get { return mSelectedPath; }
         set { mSelectedPath = value; }
      }

      /// <summary>
      /// OnLoad sets it false, and only okButton_Click copies the checkbox into it; the checkbox
      /// itself starts checked.
      /// </summary>
      public bool IncludeVcLog { get { return mIncludeVcLog; } } //end IncludeVcLog

      public SaveDiagnosticDataForm()
      {
          InitializeComponent();
          mSelectedHosts = new HostSystemArray();
          // Replaces the designer's TreeFilter, so the tree lists only hosts, clusters and groups.
          mCheckboxNavView.ShowDomainSelector = false;
          mCheckboxNavView.TreeFilter = TreeFilters.HostsAndCluster | TreeFilters.Groups;
          mCheckboxNavView.PropagateUp = true;
      } //end constructor

      /// <summary>
      /// Hides the data selection group, moves the output group into its place, and shrinks panel
      /// and form by the same 254 pixels. The hidden server checkbox stays checked, so OK still
      /// passes the no-selection check.
      /// </summary>
      public void SetAppearanceForHostClient()
      {
         mDataSelectGroupBox.Visible = false;
         this.outputLocationGroupBox.Top = this.mDataSelectGroupBox.Top;
         this.mContainerPanel.Height -= 254;
         this.Height -= 254;
      } //end SetAppearanceForHostClient

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if( components != null )
               components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VpxClient.Admin.SaveDiagnosticDataForm));
          this.outputLocationGroupBox = new System.Windows.Forms.GroupBox();
          this.mSaveInstructionsLabel = new System.Windows.Forms.Label();
          this.mButtonBrowse = new System.Windows.Forms.Button();
          this.mTextBoxSelectedPath = new System.Windows.Forms.TextBox();
          this.mCheckBoxIncludeVcServer = new System.Windows.Forms.CheckBox();
          this.okButton = new System.Windows.Forms.Button();
          this.cancelButton = new System.Windows.Forms.Button();
          this.mDataSelectGroupBox = new System.Windows.Forms.GroupBox();
          this.mDiagnosticDataLabel = new System.Windows.Forms.Label();
          this.mCheckboxNavView = new VpxClient.Maps.CheckboxNavView();
          this.buttonEx1 = new EvteTo.CustomControls.ButtonEx();
          this.mContainerPanel = new EvteTo.CustomControls.PanelEx();
          this.mHelpButton = new System.Windows.Forms.Button();
          this.outputLocationGroupBox.SuspendLayout();
          this.mDataSelectGroupBox.SuspendLayout();
          this.mCheckboxNavView.SuspendLayout();
          this.mContainerPanel.SuspendLayout();
          this.SuspendLayout();
          // 
          // outputLocationGroupBox
          // 
          resources.ApplyResources(this.outputLocationGroupBox, "outputLocationGroupBox");
          this.outputLocationGroupBox.Controls.Add(this.mSaveInstructionsLabel);
          this.outputLocationGroupBox.Controls.Add(this.mButtonBrowse);
          this.outputLocationGroupBox.Controls.Add(this.mTextBoxSelectedPath);
          this.outputLocationGroupBox.Name = "outputLocationGroupBox";
          this.outputLocationGroupBox.TabStop = false;
          // 
          // mSaveInstructionsLabel
          // 
          resources.ApplyResources(this.mSaveInstructionsLabel, "mSaveInstructionsLabel");
          this.mSaveInstructionsLabel.Name = "mSaveInstructionsLabel";
          // 
          // mButtonBrowse
          // 
          resources.ApplyResources(this.mButtonBrowse, "mButtonBrowse");
          this.mButtonBrowse.ForeColor = System.Drawing.SystemColors.ControlText;
          this.mButtonBrowse.Name = "mButtonBrowse";
          this.mButtonBrowse.Click += new System.EventHandler(this.mButtonBrowse_Click);
          // 
          // mTextBoxSelectedPath
          // 
          resources.ApplyResources(this.mTextBoxSelectedPath, "mTextBoxSelectedPath");
          this.mTextBoxSelectedPath.ForeColor = System.Drawing.SystemColors.ControlText;
          this.mTextBoxSelectedPath.Name = "mTextBoxSelectedPath";
          this.mTextBoxSelectedPath.Leave += new System.EventHandler(this.mTextBoxSelectedPath_Leave);
          // 
          // mCheckBoxIncludeVcServer
          // 
          resources.ApplyResources(this.mCheckBoxIncludeVcServer, "mCheckBoxIncludeVcServer");
          this.mCheckBoxIncludeVcServer.Checked = true;
          this.mCheckBoxIncludeVcServer.CheckState = System.Windows.Forms.CheckState.Checked;
          this.mCheckBoxIncludeVcServer.ForeColor = System.Drawing.SystemColors.ControlText;
          this.mCheckBoxIncludeVcServer.Name = "mCheckBoxIncludeVcServer";
          // 
          // okButton
          // 
          resources.ApplyResources(this.okButton, "okButton");
          this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
          this.okButton.Name = "okButton";
          this.okButton.Click += new System.EventHandler(this.okButton_Click);
          // 
          // cancelButton
          // 
          resources.ApplyResources(this.cancelButton, "cancelButton");
          this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.cancelButton.Name = "cancelButton";
          // 
          // mDataSelectGroupBox
          // 
          resources.ApplyResources(this.mDataSelectGroupBox, "mDataSelectGroupBox");
          this.mDataSelectGroupBox.Controls.Add(this.mDiagnosticDataLabel);
          this.mDataSelectGroupBox.Controls.Add(this.mCheckBoxIncludeVcServer);
          this.mDataSelectGroupBox.Controls.Add(this.mCheckboxNavView);
          this.mDataSelectGroupBox.Name = "mDataSelectGroupBox";
          this.mDataSelectGroupBox.TabStop = false;
          // 
          // mDiagnosticDataLabel
          // 
          resources.ApplyResources(this.mDiagnosticDataLabel, "mDiagnosticDataLabel");
          this.mDiagnosticDataLabel.Name = "mDiagnosticDataLabel";
          // 
          // mCheckboxNavView
          // 
          this.mCheckboxNavView.Active = false;
          this.mCheckboxNavView.AutoArrangeButtons = false;
          this.mCheckboxNavView.BackColor = System.Drawing.SystemColors.Control;
          this.mCheckboxNavView.Behavior = VpxClientCommon.NavView.Options.None;
          this.mCheckboxNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
          this.mCheckboxNavView.BottomSeparator = false;
          this.mCheckboxNavView.Buttons.Add(this.buttonEx1);
          this.mCheckboxNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
          this.mCheckboxNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.OptionsOff;
          this.mCheckboxNavView.CanHideToolbar = true;
          this.mCheckboxNavView.CanShowButtonsTextOptions = true;
          this.mCheckboxNavView.CanShowVMs = true;
          this.mCheckboxNavView.ControlIndex = 0;
          this.mCheckboxNavView.Controls.Add(this.buttonEx1);
          this.mCheckboxNavView.DockPaddingExtend = 6;
          resources.ApplyResources(this.mCheckboxNavView, "mCheckboxNavView");
          this.mCheckboxNavView.GapBetweenButtons = 4;
          this.mCheckboxNavView.HasBorder = false;
          this.mCheckboxNavView.InsertControl = false;
          this.mCheckboxNavView.LeftSeparator = false;
          this.mCheckboxNavView.Name = "mCheckboxNavView";
          this.mCheckboxNavView.RightSeparator = false;
          this.mCheckboxNavView.SelectedObject = null;
          this.mCheckboxNavView.SelectionOnlyMode = false;
          this.mCheckboxNavView.Serializable = false;
          this.mCheckboxNavView.Service = null;
          this.mCheckboxNavView.ShowDomainSelector = false;
          this.mCheckboxNavView.SlidingBtnText = "";
          this.mCheckboxNavView.StyleEx = ((long)(0));
          this.mCheckboxNavView.TabStyleButtons = false;
          this.mCheckboxNavView.ToolbarProp = "";
          this.mCheckboxNavView.TopSeparator = false;
          this.mCheckboxNavView.TreeFilter = VpxClientCommon.NavView.TreeFilters.Hidden | VpxClientCommon.NavView.TreeFilters.Networks | VpxClientCommon.NavView.TreeFilters.VMs | VpxClientCommon.NavView.TreeFilters.CanUnitTestInfo | VpxClientCommon.NavView.TreeFilters.CanUnitTestVIPlugins | VpxClientCommon.NavView.TreeFilters.UseClusterProviders;
          this.mCheckboxNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.CheckBoxesEx;
          this.mCheckboxNavView.ViewID = EvteTo.CustomControls.ViewID.VIEW_MAPS;
          this.mCheckboxNavView.ViewType = EvteTo.CustomControls.ViewType.API_VIEW;
          // 
          // buttonEx1
          // 
          this.buttonEx1.AcceptButton = true;
          this.buttonEx1.AntiAliasedText = false;
          this.buttonEx1.AutoArrange = true;
          this.buttonEx1.BackgroundImageEx = null;
          this.buttonEx1.BorderColor = System.Drawing.SystemColors.ControlDark;
          this.buttonEx1.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.OptionsOff;
          this.buttonEx1.DownArrowImage = null;
          this.buttonEx1.DownStateColor = System.Drawing.Color.White;
          this.buttonEx1.DropDownHitTestAll = false;
          this.buttonEx1.DXRgn = 0;
          this.buttonEx1.GapBorder = 4;
          this.buttonEx1.GapEx = 0;
          this.buttonEx1.GapParent = 0;
          this.buttonEx1.GroupID = 0;
          this.buttonEx1.HasBorder = false;
          this.buttonEx1.HasRaisedBorder = false;
          this.buttonEx1.HasSeparator = false;
          this.buttonEx1.HasText = true;
          this.buttonEx1.ID = "";
          this.buttonEx1.ImageCount = 0;
          this.buttonEx1.ImageResid = null;
          resources.ApplyResources(this.buttonEx1, "buttonEx1");
          this.buttonEx1.Name = "buttonEx1";
          this.buttonEx1.NormalStateColor = System.Drawing.SystemColors.ControlDark;
          this.buttonEx1.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.RGN_RECTANGLE;
          this.buttonEx1.State = EvteTo.CustomControls.ButtonState.STATE_RELEASED;
          this.buttonEx1.Style = EvteTo.CustomControls.ButtonStyle.ALL_FILLED;
          this.buttonEx1.StyleEx = ((long)(0));
          this.buttonEx1.TabStyleButton = false;
          this.buttonEx1.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
          this.buttonEx1.TextDownStateColor = System.Drawing.SystemColors.ControlText;
          this.buttonEx1.TextOnRight = false;
          this.buttonEx1.TextOverStateColor = System.Drawing.SystemColors.ControlText;
          this.buttonEx1.Tooltip = "";
          this.buttonEx1.TransparentColor = System.Drawing.Color.Empty;
          this.buttonEx1.UseAlphaOnMouseOver = false;
          // 
          // mContainerPanel
          // 
          resources.ApplyResources(this.mContainerPanel, "mContainerPanel");
          this.mContainerPanel.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
          this.mContainerPanel.Controls.Add(this.outputLocationGroupBox);
          this.mContainerPanel.Controls.Add(this.mDataSelectGroupBox);
          this.mContainerPanel.Name = "mContainerPanel";
          this.mContainerPanel.Side = System.Windows.Forms.Border3DSide.All;
          // 
          // mHelpButton
          // 
          resources.ApplyResources(this.mHelpButton, "mHelpButton");
          this.mHelpButton.Name = "mHelpButton";
          this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
          // 
          // SaveDiagnosticDataForm
          // 
          resources.ApplyResources(this, "$this");
          this.CancelButton = this.cancelButton;
          this.Controls.Add(this.mHelpButton);
          this.Controls.Add(this.mContainerPanel);
          this.Controls.Add(this.okButton);
          this.Controls.Add(this.cancelButton);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
          this.MaximizeBox = false;
          this.MinimizeBox = false;
          this.Name = "SaveDiagnosticDataForm";
          this.outputLocationGroupBox.ResumeLayout(false);
          this.outputLocationGroupBox.PerformLayout();
          this.mDataSelectGroupBox.ResumeLayout(false);
          this.mDataSelectGroupBox.PerformLayout();
          this.mCheckboxNavView.ResumeLayout(false);
          this.mContainerPanel.ResumeLayout(false);
          this.ResumeLayout(false);

      }
      #endregion


      protected override void  OnLoad( System.EventArgs e )
      {
         base.OnLoad( e );
         this.Text = Resource.GetString( "Toolbars.AdminLogsToolbar.ExportLog" );

         mTextBoxSelectedPath.Text = mSelectedPath;

         mIncludeVcLog = false;
         // Replaces both the text box and the field with sLastGoodPath, so the earlier assignment
         // from mSelectedPath does not survive.
         mTextBoxSelectedPath.Text = mSelectedPath = sLastGoodPath;  // Restore the last path that was accepted.
         // Builds the tree; it must run before Nodes[0] is read, which needs at least one root
         // node.
         mCheckboxNavView.Initialize();

         // Clear the check on the root node if it starts out checked.
         TreeNode rootNode = mCheckboxNavView.NavTree.Nodes[0];
         if ( mCheckboxNavView.NavTree.GetCheckBoxStateEx( rootNode ) == EvteTo.CustomControls.TreeViewEx.CheckBoxStateEx.CheckedEx )
         {
            mCheckboxNavView.NavTree.SetNodeCheckedState( rootNode, false );
         }
      } //end OnLoad

      private void okButton_Click(object sender, System.EventArgs e)
      {
         mSelectedHosts = EnumerateHosts();
         mIncludeVcLog = mCheckBoxIncludeVcServer.Checked;
         mSelectedPath = mTextBoxSelectedPath.Text;

         // Checks run in order: selection, empty path, then folder existence. Example: server box
         // cleared and no host checked gives the first warning.
         if ( !mIncludeVcLog && mSelectedHosts.Count == 0 )
         {
            // The OK button carries DialogResult.OK, which would close the form after this handler
            // returns.
            this.DialogResult = DialogResult.None; // Prevent dialog from closing.
            Dialogs.ShowWarning( Resource.GetString( "Admin.SaveDiagnosticDataForm.NoSelections" ), this.Text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1 );
            return;
         }

         if ( mSelectedPath == String.Empty )
         {
            this.DialogResult = DialogResult.None; // Prevent dialog from closing.
            Dialogs.ShowWarning( Resource.GetString( "Admin.SaveDiagnosticDataForm.EmptyString" ), this.Text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1 );
            return;
         }

         // Also fails when the path names a file rather than a folder.
         if ( !System.IO.Directory.Exists( mSelectedPath ) )
         {
            this.DialogResult = DialogResult.None; // Prevent dialog from closing.
            Dialogs.ShowWarning( Resource.GetString( "Admin.SaveDiagnosticDataForm.IncorrectPath" ), this.Text, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1 );
            return;
         }

         // Reached only when all three checks passed; the dialog then closes with OK.
         sLastGoodPath = mSelectedPath;
      } //end okButton_Click

      protected HostSystemArray EnumerateHosts()
      {
         // First get all the checked nodes.
         List<ManagedEntity> entityList = new List<ManagedEntity>();
         FindCheckedEntities( mCheckboxNavView.NavTree.Nodes, entityList );

         InventoryData inventoryData = VpxClient.Common.Globals.Vmomi.Service.Inventory.Service.Inventory;
         // The checked entities, which may be clusters or groups, and the inventory are handed to
         // Utils.RetrieveHosts, and its result is returned unchanged.
         HostSystemArray hostList = Utils.RetrieveHosts( inventoryData, entityList.ToArray() );

         return hostList;
      } //end EnumerateHosts 

      /// <summary>
      /// Depth-first walk: a checked node is taken whole and its children are not visited, and only
      /// unchecked nodes are descended. For a checked cluster, only the cluster entity is added.
      /// Each node's Tag is used as NodeInfo, and objects that are not ManagedEntity are skipped.
      /// </summary>
      private void FindCheckedEntities( TreeNodeCollection treeNodes, List<ManagedEntity> entities )
      {
         foreach ( TreeNode node in treeNodes )
         {
            bool isChecked = mCheckboxNavView.IsNodeChecked( node );
            if ( isChecked )
            {
               object tag = node.Tag;
               NodeInfo nodeInfo = tag as NodeInfo;
               ManagedObject obj = nodeInfo.node.ManagedObject;
               if ( obj is ManagedEntity )
               {
                  entities.Add( (ManagedEntity)obj );
               }
            }
            else
            {
               FindCheckedEntities( node.Nodes, entities );
            }
         }
      } //end FindCheckedEntities

      public HostSystemArray GetSelectedHosts()
      {
         return mSelectedHosts;
      }//end GetSelectedHosts

      private void mButtonBrowse_Click(object sender, System.EventArgs e)
      {
         using ( FolderBrowserDialog dialog = new FolderBrowserDialog() )
         {
            dialog.Description = Resource.GetString( "Admin.SaveDiagnosticDataForm.BrowseInstructions" );
            // Starts from mSelectedPath, which holds the last accepted folder or the last OK
            // attempt, not any unsaved edits in the text box.
            dialog.SelectedPath = SelectedPath;
            dialog.ShowNewFolderButton = true;
            DialogResult dialogResult = dialog.ShowDialog( this );
            if ( DialogResult.OK == dialogResult )
            {
               // Only the text box changes here; mSelectedPath is updated when OK is clicked.
               mTextBoxSelectedPath.Text = dialog.SelectedPath;
            }
         }
      } //end mButtonBrowse_Click

      private void mHelpButton_Click(object sender, System.EventArgs e)
      {
         VpxClient.Common.Util.Help.OpenHelp( HelpIndex.ExportSystemLogs, this );
      } //end mHelpButton_Click

      private void mTextBoxSelectedPath_Leave(object sender, System.EventArgs e)
      {
         // Removes surrounding spaces whenever focus leaves the box, including when the OK button
         // is clicked.
         mTextBoxSelectedPath.Text = mTextBoxSelectedPath.Text.Trim();
      } //end mTextBoxSelectedPath_Leave
   }
}

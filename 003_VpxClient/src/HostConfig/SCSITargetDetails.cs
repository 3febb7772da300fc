/*
 * A white panel that shows one SCSI target's label, name/value description rows, and a table of
 * its LUNs, with a link that collapses or expands that table. Callers fill it through TargetLabel,
 * AddDescription and AddLun; each add grows the control's own Height so the parent can stack these
 * panels. A storage system handed in through the write-only StorageSystem property lets the LUN
 * context menu open a multipathing dialog for the selected LUN's canonical path.
 */
using System;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClient.HostConfig.DatastoresAndVolumes;
using Vmomi.Host;

namespace VpxClient.HostConfig {

   public class SCSITargetDetails : UserControl {

      private Label mTargetLabel;
      private System.ComponentModel.IContainer components = null;
      protected ListViewEx mLunList;
      private ColumnHeaderEx columnHeaderEx1;
      private ColumnHeaderEx columnHeaderEx2;
      private ColumnHeaderEx columnHeaderEx3;
      private ColumnHeaderEx columnHeaderEx4;
      protected LinkLabel mHideLunsLinkLabel;
      private Panel staticSepPanel;
      /// <summary>
      /// Tracks whether the LUN table is shown; the link handler uses it to decide whether to
      /// subtract or add the table's height.
      /// </summary>
      private bool mbLUNTableVisible;
      private ContextMenu contextMenuLUN;
      private MenuItem mManagePaths;
      private ColumnHeaderEx columnHeaderEx5;

      /// <summary>
      /// -1 means no description row has been placed yet, so the first AddDescription starts right
      /// under the target label.
      /// </summary>
      private int mNextDescriptionY = -1;

      public SCSITargetDetails( ) {
         this.InitializeComponent( );
         this.mHideLunsLinkLabel.LinkArea = new LinkArea( 0, mHideLunsLinkLabel.Text.Length );
         mbLUNTableVisible = true;
         // The list's own menu is removed so the menu appears only through the handler below,
         // which requires a selection.
         this.mLunList.ContextMenu = null;
         this.mLunList.ShowingContextMenu += new ContextMenuEventHandler( this.mLunList_ShowingContextMenu );
      }
      /// <summary>
      /// The five values fill the columns in order, so canonicalPath lands in SubItems[1], which
      /// Manage Paths reads.
      /// </summary>
      public void AddLun( string path, string canonicalPath, string type, string capacity, string lunId ) {
         ListViewItem lunItem = this.mLunList.AddItem( path, 0 );
         this.mLunList.AddSubItem( lunItem, canonicalPath, 0 );
         this.mLunList.AddSubItem( lunItem, type, 0 );
         this.mLunList.AddSubItem( lunItem, capacity, 0 );
         this.mLunList.AddSubItem( lunItem, lunId, 0 );

         this.mLunList.Items.Add( lunItem );
         // Row 0's height is used for every row, so each call grows the list and the control by
         // one row.
         int rowHeight = mLunList.GetItemRect( 0 ).Height;
         mLunList.Height += rowHeight;
         this.Height += rowHeight;
      }

      public string TargetLabel {
         get {
            return mTargetLabel.Text;
         }
         set {
            mTargetLabel.Text = value;
         }
      }

      /// <summary>
      /// For a font height of 13, the first pair sits at the label's bottom, the second 13 pixels
      /// lower, and each call pushes the LUN list and link 13 pixels down.
      /// </summary>
      public void AddDescription( string descName, string descValue ) {
         // Add a label and a value. The height of each is the font height so they fit side by side.
         if ( mNextDescriptionY == -1 ) {
            mNextDescriptionY = mTargetLabel.Bottom;
         }
         Label descriptionLabel = new Label();
         descriptionLabel.Size = new System.Drawing.Size(60, Font.Height);
         descriptionLabel.Location = new System.Drawing.Point(mTargetLabel.Left + 8, mNextDescriptionY);
         descriptionLabel.Text = descName;
         Controls.Add(descriptionLabel);

         Label valueLabel = new Label();
         valueLabel.Size = new System.Drawing.Size(100, Font.Height);
         valueLabel.Location = new System.Drawing.Point(descriptionLabel.Right, mNextDescriptionY);
         valueLabel.Text = descValue;
         Controls.Add(valueLabel);

         mNextDescriptionY = valueLabel.Bottom;
         this.SuspendLayout( );
         int deltaY = descriptionLabel.Height;
         Height += deltaY;
         mLunList.Top += deltaY;
         mHideLunsLinkLabel.Top += deltaY;
         this.ResumeLayout( );
      }
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if ( disposing && components != null ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Designer Code
      #region Designer Code
      private void InitializeComponent( ) {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCSITargetDetails));
         this.mTargetLabel = new System.Windows.Forms.Label();
         this.mLunList = new EvteTo.CustomControls.ListViewEx();
         this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx3 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx4 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.contextMenuLUN = new System.Windows.Forms.ContextMenu();
         this.mManagePaths = new System.Windows.Forms.MenuItem();
         this.mHideLunsLinkLabel = new System.Windows.Forms.LinkLabel();
         this.staticSepPanel = new System.Windows.Forms.Panel();
         this.columnHeaderEx5 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.SuspendLayout();
         // 
         // mTargetLabel
         // 
         resources.ApplyResources(this.mTargetLabel, "mTargetLabel");
         this.mTargetLabel.Name = "mTargetLabel";
         // 
         // mLunList
         // 
         resources.ApplyResources(this.mLunList, "mLunList");
         this.mLunList.AntiAliasedText = false;
         this.mLunList.ApplyMultiSelectionChanges = false;
         this.mLunList.AutoResizeVertical = false;
         this.mLunList.AutoSizeLastCol = false;
         this.mLunList.BackColor = System.Drawing.Color.White;
         this.mLunList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mLunList.CacheFilteredItems = false;
         this.mLunList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mLunList.CenterDraw = true;
         this.mLunList.ChangeSelectionOnRightClick = true;
         this.mLunList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderEx1,
            this.columnHeaderEx2,
            this.columnHeaderEx5,
            this.columnHeaderEx3,
            this.columnHeaderEx4});
         this.mLunList.ColumnsEx.Add(this.columnHeaderEx1);
         this.mLunList.ColumnsEx.Add(this.columnHeaderEx2);
         this.mLunList.ColumnsEx.Add(this.columnHeaderEx5);
         this.mLunList.ColumnsEx.Add(this.columnHeaderEx3);
         this.mLunList.ColumnsEx.Add(this.columnHeaderEx4);
         this.mLunList.ContextMenu = this.contextMenuLUN;
         this.mLunList.DefaultFilterColumns = null;
         this.mLunList.DefaultImageColumn = 0;
         this.mLunList.DefaultImageColumnIndex = -1;
         this.mLunList.DefaultInlineEditColumnIndex = -1;
         this.mLunList.DefaultShowFiltering = false;
         this.mLunList.DesignProp = true;
         this.mLunList.DisplayMessage = "";
         this.mLunList.DoubleBuffer = true;
         this.mLunList.DrawGrid = false;
         this.mLunList.EnableContextMenu = true;
         this.mLunList.EnableDelete = false;
         this.mLunList.EnableDrag = true;
         this.mLunList.EnableRename = true;
         this.mLunList.EnableSetRedraw = true;
         this.mLunList.EnableShowInView = false;
         this.mLunList.EnableShowInViewColor = false;
         this.mLunList.EnableSubitemSelection = false;
         this.mLunList.EndDrag = false;
         this.mLunList.EndTrack = false;
         this.mLunList.EscapeEdit = false;
         this.mLunList.FullRowSelect = true;
         this.mLunList.HasEmbeddedControls = false;
         this.mLunList.HeaderColumnsWidthProp = "";
         this.mLunList.HeaderControlHeight = 17;
         this.mLunList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.NoOffsetsNoFlatStylesNoImages;
         this.mLunList.InitialExpandState = true;
         this.mLunList.InsertItems = false;
         this.mLunList.IntegralHeight = false;
         this.mLunList.ItemHeight = 17;
         this.mLunList.Loading = false;
         this.mLunList.MaxLengthInlineEditing = 80;
         this.mLunList.Name = "mLunList";
         this.mLunList.RemovingItems = false;
         this.mLunList.SavePropWhenDestroyed = false;
         this.mLunList.SavePropWhenModified = true;
         this.mLunList.ShowLines = false;
         this.mLunList.SortedColumnProp = "";
         this.mLunList.SubitemSelectionIndex = -1;
         this.mLunList.UseCompatibleStateImageBehavior = false;
         this.mLunList.UseHeaderFont = true;
         this.mLunList.View = System.Windows.Forms.View.Details;
         // 
         // columnHeaderEx1
         // 
         this.columnHeaderEx1.AllowDuplicateText = true;
         this.columnHeaderEx1.AntiAliasedText = false;
         this.columnHeaderEx1.CanCollapseExpand = false;
         this.columnHeaderEx1.CanDrag = true;
         this.columnHeaderEx1.CanEdit = false;
         this.columnHeaderEx1.CanResize = true;
         this.columnHeaderEx1.CanSort = true;
         this.columnHeaderEx1.CheckBoxImage = null;
         this.columnHeaderEx1.CheckBoxImageCount = 5;
         this.columnHeaderEx1.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.columnHeaderEx1.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.CollapseExpandImage = null;
         this.columnHeaderEx1.CollapseExpandImageCount = 2;
         this.columnHeaderEx1.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.ColumnImage = null;
         this.columnHeaderEx1.ColumnImageCount = 1;
         this.columnHeaderEx1.ColumnImageCountEx = 1;
         this.columnHeaderEx1.ColumnImageEx = null;
         this.columnHeaderEx1.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx1.Custom = false;
         this.columnHeaderEx1.Disabled = false;
         this.columnHeaderEx1.HasCheckBox = false;
         this.columnHeaderEx1.HasMultiLineText = false;
         this.columnHeaderEx1.HasRadioButton = false;
         this.columnHeaderEx1.HdrColumnImageCount = 1;
         this.columnHeaderEx1.HdrImageIndex = 0;
         this.columnHeaderEx1.HeaderImage = null;
         this.columnHeaderEx1.Hidden = false;
         this.columnHeaderEx1.ImageOffset = 4;
         this.columnHeaderEx1.IntegralHeight = false;
         this.columnHeaderEx1.LinkBehavior = EvteTo.CustomControls.LinkBehavior.OnHover;
         this.columnHeaderEx1.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx1.LinkLabel = false;
         this.columnHeaderEx1.RadioButtonImage = null;
         this.columnHeaderEx1.RadioButtonImageCount = 4;
         this.columnHeaderEx1.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx1, "columnHeaderEx1");
         this.columnHeaderEx1.TextBoxType = EvteTo.CustomControls.TextBoxType.Text;
         this.columnHeaderEx1.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.ValidateValue = false;
         this.columnHeaderEx1.WidthEx = 60;
         // 
         // columnHeaderEx2
         // 
         this.columnHeaderEx2.AllowDuplicateText = true;
         this.columnHeaderEx2.AntiAliasedText = false;
         this.columnHeaderEx2.CanCollapseExpand = false;
         this.columnHeaderEx2.CanDrag = true;
         this.columnHeaderEx2.CanEdit = false;
         this.columnHeaderEx2.CanResize = true;
         this.columnHeaderEx2.CanSort = true;
         this.columnHeaderEx2.CheckBoxImage = null;
         this.columnHeaderEx2.CheckBoxImageCount = 5;
         this.columnHeaderEx2.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.columnHeaderEx2.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.CollapseExpandImage = null;
         this.columnHeaderEx2.CollapseExpandImageCount = 2;
         this.columnHeaderEx2.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.ColumnImage = null;
         this.columnHeaderEx2.ColumnImageCount = 1;
         this.columnHeaderEx2.ColumnImageCountEx = 1;
         this.columnHeaderEx2.ColumnImageEx = null;
         this.columnHeaderEx2.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx2.Custom = false;
         this.columnHeaderEx2.Disabled = false;
         this.columnHeaderEx2.HasCheckBox = false;
         this.columnHeaderEx2.HasMultiLineText = false;
         this.columnHeaderEx2.HasRadioButton = false;
         this.columnHeaderEx2.HdrColumnImageCount = 1;
         this.columnHeaderEx2.HdrImageIndex = 0;
         this.columnHeaderEx2.HeaderImage = null;
         this.columnHeaderEx2.Hidden = false;
         this.columnHeaderEx2.ImageOffset = 4;
         this.columnHeaderEx2.IntegralHeight = false;
         this.columnHeaderEx2.LinkBehavior = EvteTo.CustomControls.LinkBehavior.OnHover;
         this.columnHeaderEx2.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx2.LinkLabel = false;
         this.columnHeaderEx2.RadioButtonImage = null;
         this.columnHeaderEx2.RadioButtonImageCount = 4;
         this.columnHeaderEx2.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx2, "columnHeaderEx2");
         this.columnHeaderEx2.TextBoxType = EvteTo.CustomControls.TextBoxType.Text;
         this.columnHeaderEx2.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.ValidateValue = false;
         this.columnHeaderEx2.WidthEx = 60;
         // 
         // columnHeaderEx3
         // 
         this.columnHeaderEx3.AllowDuplicateText = true;
         this.columnHeaderEx3.AntiAliasedText = false;
         this.columnHeaderEx3.CanCollapseExpand = false;
         this.columnHeaderEx3.CanDrag = true;
         this.columnHeaderEx3.CanEdit = false;
         this.columnHeaderEx3.CanResize = true;
         this.columnHeaderEx3.CanSort = true;
         this.columnHeaderEx3.CheckBoxImage = null;
         this.columnHeaderEx3.CheckBoxImageCount = 5;
         this.columnHeaderEx3.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.columnHeaderEx3.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.CollapseExpandImage = null;
         this.columnHeaderEx3.CollapseExpandImageCount = 2;
         this.columnHeaderEx3.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.ColumnImage = null;
         this.columnHeaderEx3.ColumnImageCount = 1;
         this.columnHeaderEx3.ColumnImageCountEx = 1;
         this.columnHeaderEx3.ColumnImageEx = null;
         this.columnHeaderEx3.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Number;
         this.columnHeaderEx3.Custom = false;
         this.columnHeaderEx3.Disabled = false;
         this.columnHeaderEx3.HasCheckBox = false;
         this.columnHeaderEx3.HasMultiLineText = false;
         this.columnHeaderEx3.HasRadioButton = false;
         this.columnHeaderEx3.HdrColumnImageCount = 1;
         this.columnHeaderEx3.HdrImageIndex = 0;
         this.columnHeaderEx3.HeaderImage = null;
         this.columnHeaderEx3.Hidden = false;
         this.columnHeaderEx3.ImageOffset = 4;
         this.columnHeaderEx3.IntegralHeight = false;
         this.columnHeaderEx3.LinkBehavior = EvteTo.CustomControls.LinkBehavior.OnHover;
         this.columnHeaderEx3.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx3.LinkLabel = false;
         this.columnHeaderEx3.RadioButtonImage = null;
         this.columnHeaderEx3.RadioButtonImageCount = 4;
         this.columnHeaderEx3.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx3, "columnHeaderEx3");
         this.columnHeaderEx3.TextBoxType = EvteTo.CustomControls.TextBoxType.Text;
         this.columnHeaderEx3.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx3.ValidateValue = false;
         this.columnHeaderEx3.WidthEx = 60;
         // 
         // columnHeaderEx4
         // 
         this.columnHeaderEx4.AllowDuplicateText = true;
         this.columnHeaderEx4.AntiAliasedText = false;
         this.columnHeaderEx4.CanCollapseExpand = false;
         this.columnHeaderEx4.CanDrag = true;
         this.columnHeaderEx4.CanEdit = false;
         this.columnHeaderEx4.CanResize = true;
         this.columnHeaderEx4.CanSort = true;
         this.columnHeaderEx4.CheckBoxImage = null;
         this.columnHeaderEx4.CheckBoxImageCount = 5;
         this.columnHeaderEx4.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.columnHeaderEx4.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.CollapseExpandImage = null;
         this.columnHeaderEx4.CollapseExpandImageCount = 2;
         this.columnHeaderEx4.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.ColumnImage = null;
         this.columnHeaderEx4.ColumnImageCount = 1;
         this.columnHeaderEx4.ColumnImageCountEx = 1;
         this.columnHeaderEx4.ColumnImageEx = null;
         this.columnHeaderEx4.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Generic;
         this.columnHeaderEx4.Custom = false;
         this.columnHeaderEx4.Disabled = false;
         this.columnHeaderEx4.HasCheckBox = false;
         this.columnHeaderEx4.HasMultiLineText = false;
         this.columnHeaderEx4.HasRadioButton = false;
         this.columnHeaderEx4.HdrColumnImageCount = 1;
         this.columnHeaderEx4.HdrImageIndex = 0;
         this.columnHeaderEx4.HeaderImage = null;
         this.columnHeaderEx4.Hidden = false;
         this.columnHeaderEx4.ImageOffset = 4;
         this.columnHeaderEx4.IntegralHeight = false;
         this.columnHeaderEx4.LinkBehavior = EvteTo.CustomControls.LinkBehavior.OnHover;
         this.columnHeaderEx4.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx4.LinkLabel = false;
         this.columnHeaderEx4.RadioButtonImage = null;
         this.columnHeaderEx4.RadioButtonImageCount = 4;
         this.columnHeaderEx4.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx4, "columnHeaderEx4");
         this.columnHeaderEx4.TextBoxType = EvteTo.CustomControls.TextBoxType.Text;
         this.columnHeaderEx4.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.ValidateValue = false;
         this.columnHeaderEx4.WidthEx = 60;
         // 
         // contextMenuLUN
         // 
         this.contextMenuLUN.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mManagePaths});
         // 
         // mManagePaths
         // 
         this.mManagePaths.Index = 0;
         resources.ApplyResources(this.mManagePaths, "mManagePaths");
         this.mManagePaths.Click += new System.EventHandler(this.mManagePaths_Click);
         // 
         // mHideLunsLinkLabel
         // 
         resources.ApplyResources(this.mHideLunsLinkLabel, "mHideLunsLinkLabel");
         this.mHideLunsLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mHideLunsLinkLabel.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mHideLunsLinkLabel.Name = "mHideLunsLinkLabel";
         this.mHideLunsLinkLabel.TabStop = true;
         this.mHideLunsLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mHideLunsLinkLabel_LinkClicked);
         // 
         // staticSepPanel
         // 
         this.staticSepPanel.BackColor = System.Drawing.Color.LightGray;
         resources.ApplyResources(this.staticSepPanel, "staticSepPanel");
         this.staticSepPanel.Name = "staticSepPanel";
         // 
         // columnHeaderEx5
         // 
         this.columnHeaderEx5.AllowDuplicateText = true;
         this.columnHeaderEx5.AntiAliasedText = false;
         this.columnHeaderEx5.CanCollapseExpand = false;
         this.columnHeaderEx5.CanDrag = true;
         this.columnHeaderEx5.CanEdit = false;
         this.columnHeaderEx5.CanResize = true;
         this.columnHeaderEx5.CanSort = true;
         this.columnHeaderEx5.CheckBoxImage = null;
         this.columnHeaderEx5.CheckBoxImageCount = 5;
         this.columnHeaderEx5.CheckBoxState = EvteTo.CustomControls.CheckBoxState.Unchecked;
         this.columnHeaderEx5.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx5.CollapseExpandImage = null;
         this.columnHeaderEx5.CollapseExpandImageCount = 2;
         this.columnHeaderEx5.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx5.ColumnImage = null;
         this.columnHeaderEx5.ColumnImageCount = 1;
         this.columnHeaderEx5.ColumnImageCountEx = 1;
         this.columnHeaderEx5.ColumnImageEx = null;
         this.columnHeaderEx5.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx5.Custom = false;
         this.columnHeaderEx5.Disabled = false;
         this.columnHeaderEx5.HasCheckBox = false;
         this.columnHeaderEx5.HasMultiLineText = false;
         this.columnHeaderEx5.HasRadioButton = false;
         this.columnHeaderEx5.HdrColumnImageCount = 1;
         this.columnHeaderEx5.HdrImageIndex = 0;
         this.columnHeaderEx5.HeaderImage = null;
         this.columnHeaderEx5.Hidden = false;
         this.columnHeaderEx5.ImageOffset = 4;
         this.columnHeaderEx5.IntegralHeight = false;
         this.columnHeaderEx5.LinkBehavior = EvteTo.CustomControls.LinkBehavior.OnHover;
         this.columnHeaderEx5.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx5.LinkLabel = false;
         this.columnHeaderEx5.RadioButtonImage = null;
         this.columnHeaderEx5.RadioButtonImageCount = 4;
         this.columnHeaderEx5.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx5.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx5, "columnHeaderEx5");
         this.columnHeaderEx5.TextBoxType = EvteTo.CustomControls.TextBoxType.Text;
         this.columnHeaderEx5.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx5.ValidateValue = false;
         this.columnHeaderEx5.WidthEx = 60;
         // 
         // SCSITargetDetails
         // 
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.staticSepPanel);
         this.Controls.Add(this.mHideLunsLinkLabel);
         this.Controls.Add(this.mLunList);
         this.Controls.Add(this.mTargetLabel);
         resources.ApplyResources(this, "$this");
         this.Name = "SCSITargetDetails";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      #endregion Designer Code
      /// <summary>
      /// Write-only; until it is set, Manage Paths does nothing.
      /// </summary>
      public Vmomi.Host.StorageSystem StorageSystem {
         set {
            this.mStorageSystem = value ;
         }
      }
      
      #region Event Handlers
      /// <summary>
      /// Hiding subtracts the list's current height, including rows grown by AddLun, and showing
      /// adds the same amount back.
      /// </summary>
      private void mHideLunsLinkLabel_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e ) {
         if ( mbLUNTableVisible ) {
            mLunList.Visible = false;
            Height -= mLunList.Height;
         }
         else {
            mLunList.Visible = true;
            Height += mLunList.Height;
         }
         mbLUNTableVisible = !mbLUNTableVisible;
         if ( mbLUNTableVisible ) {
            mHideLunsLinkLabel.Text = Resource.GetString( "SCSIInitiators.iSCSIInitiatorDetails.HideLUNs" );
         }
         else {
            mHideLunsLinkLabel.Text = Resource.GetString( "SCSIInitiators.iSCSIInitiatorDetails.ShowLUNs" );
         }
      }
      #endregion

      #region Context Menu

      /// <summary>
      /// Shows the menu at the cursor, converted to this control's coordinates, only when a LUN is
      /// selected.
      /// </summary>
      private void mLunList_ShowingContextMenu( object sender, EvteTo.CustomControls.ContextMenuEventArgs e ) {
         if ( mLunList.SelectedItems.Count > 0 ) {
            contextMenuLUN.Show( this, this.PointToClient( System.Windows.Forms.Cursor.Position ) );
         }
      }

      #endregion

      Vmomi.Host.StorageSystem mStorageSystem ;

      private void mManagePaths_Click( object sender, System.EventArgs e ) {
         if ( mLunList.SelectedItems.Count > 0 ) {
            ListViewItem lun_item = mLunList.SelectedItems[0];
            // Only the first selected item is used; an empty canonical path or a missing storage
            // system skips the dialog.
            if ( ( mStorageSystem != null ) && ( lun_item.SubItems[1].Text != "" ) ) {
               using ( FormMultipathing form = new FormMultipathing() ) {
                  form.SetData( mStorageSystem, lun_item.SubItems[1].Text );
                  form.ShowDialog();
               }
            }
         }
      }
   }
}

/*
 * Shows the multipathing setup of one logical unit: its failover policy name and description, and
 * a list of its paths with a status icon, state text and a preferred-path marker. SetData fetches
 * the unit from the storage system and rebuilds the list. It runs again on refresh and whenever
 * the policy or path-state dialog closes with OK, so the view follows the latest fetch. The
 * storage system, LUN id, loaded unit and live-path count are kept in fields between calls and
 * handed to those dialogs, so SetData must run before any button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using EvteTo.CustomControls;
using VpxClient;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon;
using VpxClientCommon.Util;
using Vmomi.Host;

namespace VpxClient.HostConfig.DatastoresAndVolumes {
   public class FormMultipathing : FormPropertiesBase {
      private GroupBox groupBox1;
      private Label mLabelPolicy;
      private Label mLabelDesc;
      private Button mButtonChangePolicy;
      private GroupBox groupBox2;
      private ColumnHeaderEx columnHeaderEx1;
      private ColumnHeaderEx columnHeaderEx2;
      private ColumnHeaderEx columnHeaderEx4;
      private IContainer components = null;
      private ListViewEx mListPaths;
      private StorageSystem mStorageSystem;
      private string mLunId;
      private Button mButtonChangePath;
      private ColumnHeaderEx mColumnStatus;
      private MultipathInfo.LogicalUnit mLu;
      /// <summary>
      /// Number of active plus standby paths from the last SetData, passed to the path-state
      /// dialog.
      /// </summary>
      private int mActive;
      private Button mRefreshButton;
      private StorageDeviceInfo mStorageInfo;

      public FormMultipathing() {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams(this);

         // Set image for status column
         InitImages();

         mListPaths.SelectedIndexChanged += new System.EventHandler(this.mListPaths_SelectedIndexChanged);

         mHelpID = 1131;
      }

      public StorageDeviceInfo StorageInfo {
         set {
            mStorageInfo = value;
         }
      }

      /// <summary>
      /// The order sets the image indexes: 0 active, 1 standby, 2 disabled, 3 dead. SetData picks
      /// icons by these indexes, so reordering would show the wrong icons.
      /// </summary>
      private void InitImages() {
         mColumnStatus.AddColumnImage(Resource.GetImage("hostConfig/storage/path-active"));
         mColumnStatus.AddColumnImage(Resource.GetImage("hostConfig/storage/path-standby"));
         mColumnStatus.AddColumnImage(Resource.GetImage("hostConfig/storage/path-disabled"));
         mColumnStatus.AddColumnImage(Resource.GetImage("hostConfig/storage/path-dead"));
      }

      /// <summary>
      /// Any exception is caught and shown in a dialog rather than thrown to the caller, so a
      /// failure part-way through can leave the form partly filled.
      /// </summary>
      public void SetData(StorageSystem storageSystem, string lunId) {
         try {
            mStorageSystem = storageSystem;
            mLunId = lunId;
            this.Text = String.Format(Resource.GetString("DatastoresAndVolumes.FormMultipathing.ManagePaths"), mLunId);

            mLu = Util.GetMPLogicalUnit(mStorageSystem, lunId);
            VpxDebug.Assert(mLu != null);

            // Util.GetMultiPathInfoDescription fills both strings by ref from the policy name.
            string policy = "";
            string description = "";
            Util.GetMultiPathInfoDescription(mLu.Policy.Policy, ref policy, ref description);
            mLabelPolicy.Text = policy;
            mLabelDesc.Text = description;

            // Clears the old rows first so that reloading after a refresh or an edit does not list
            // paths twice.
            mListPaths.RemoveItems(false);
            int countActive = 0;
            int countStandy = 0;
            foreach (MultipathInfo.Path path in mLu.Path) {
               string san = Util.GetSANIdentifierForPath(path);
               ListViewItem lvi = mListPaths.AddItem(path.Name, 0);
               mListPaths.AddSubItem(lvi, san, 0);

               int imageIndex;
               string state;
               // Path states arrive as strings, so each one is compared with the server's name for
               // the enum value.
               if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.active)) {
                  countActive++;
                  imageIndex = 0;
                  state = Resource.GetString("DatastoresAndVolumes.FormMultipathing.Active");
               }
               else
               if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.standby)) {
                  countStandy++;
                  imageIndex = 1;
                  state = Resource.GetString("DatastoresAndVolumes.FormMultipathing.Standby");
               }
               else
               if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.disabled)) {
                  imageIndex = 2;
                  state = Resource.GetString("DatastoresAndVolumes.FormMultipathing.Disabled");
               }
               else
               if (path.PathState == TypeOps.ServerGivenEnumName(MultipathInfo.PathState.dead)) {
                  imageIndex = 3;
                  state = Resource.GetString("DatastoresAndVolumes.FormMultipathing.Dead");
               }
               else {
                  // Unknown states reuse the disabled icon at index 2, with their own text.
                  imageIndex = 2; //unknown
                  state = Resource.GetString("DatastoresAndVolumes.FormMultipathing.Unknown");
               }

               mListPaths.AddSubItem(lvi, state, imageIndex);

               // The cast runs only when the policy string is "fixed", because && stops at a false
               // first test. Non-preferred rows get a blank so every row has four columns.
               if (mLu.Policy.Policy == "fixed" &&
                  path.Name == ((MultipathInfo.FixedLogicalUnitPolicy) mLu.Policy).Prefer) {
                  mListPaths.AddSubItem(lvi, "*", 0);
               }
               else {
                  mListPaths.AddSubItem(lvi, " ", 0);
               }

               // The path object is kept as the row tag so the change-path handler can read it
               // back.
               mListPaths.SetItemTag(lvi, path);
               mListPaths.Items.Add(lvi);
            }

            // Selecting the first row raises SelectedIndexChanged, which enables the change-path
            // button. With no paths, Items[0] throws and the catch shows the error.
            mListPaths.SelectItem(mListPaths.GetItemTag(mListPaths.Items[0]));
            // For example, 2 active, 1 standby and 1 dead path give 3.
            mActive = countActive + countStandy;

         }
         catch (Exception e) {
            Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// <para>Clean up any resources being used.</para>
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// <para>Required method for design and support.</para>
      /// </summary>
      private void InitializeComponent() 
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultipathing));
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mButtonChangePolicy = new System.Windows.Forms.Button();
         this.mLabelDesc = new System.Windows.Forms.Label();
         this.mLabelPolicy = new System.Windows.Forms.Label();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.mListPaths = new EvteTo.CustomControls.ListViewEx();
         this.columnHeaderEx1 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx2 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnStatus = new EvteTo.CustomControls.ColumnHeaderEx();
         this.columnHeaderEx4 = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mButtonChangePath = new System.Windows.Forms.Button();
         this.mRefreshButton = new System.Windows.Forms.Button();
         this.groupBox1.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.mButtonChangePolicy);
         this.groupBox1.Controls.Add(this.mLabelDesc);
         this.groupBox1.Controls.Add(this.mLabelPolicy);
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // mButtonChangePolicy
         // 
         resources.ApplyResources(this.mButtonChangePolicy, "mButtonChangePolicy");
         this.mButtonChangePolicy.Name = "mButtonChangePolicy";
         this.mButtonChangePolicy.Click += new System.EventHandler(this.mButtonChangePolicy_Click);
         // 
         // mLabelDesc
         // 
         resources.ApplyResources(this.mLabelDesc, "mLabelDesc");
         this.mLabelDesc.Name = "mLabelDesc";
         // 
         // mLabelPolicy
         // 
         resources.ApplyResources(this.mLabelPolicy, "mLabelPolicy");
         this.mLabelPolicy.Name = "mLabelPolicy";
         // 
         // groupBox2
         // 
         this.groupBox2.Controls.Add(this.mRefreshButton);
         this.groupBox2.Controls.Add(this.mListPaths);
         this.groupBox2.Controls.Add(this.mButtonChangePath);
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         // 
         // mListPaths
         // 
         resources.ApplyResources(this.mListPaths, "mListPaths");
         this.mListPaths.AntiAliasedText = false;
         this.mListPaths.ApplyMultiSelectionChanges = false;
         this.mListPaths.AutoResizeVertical = false;
         this.mListPaths.AutoSizeLastCol = false;
         this.mListPaths.BackColor = System.Drawing.Color.White;
         this.mListPaths.CacheFilteredItems = false;
         this.mListPaths.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mListPaths.CenterDraw = true;
         this.mListPaths.ChangeSelectionOnRightClick = true;
         this.mListPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderEx1,
            this.columnHeaderEx2,
            this.mColumnStatus,
            this.columnHeaderEx4});
         this.mListPaths.ColumnsEx.Add(this.columnHeaderEx1);
         this.mListPaths.ColumnsEx.Add(this.columnHeaderEx2);
         this.mListPaths.ColumnsEx.Add(this.mColumnStatus);
         this.mListPaths.ColumnsEx.Add(this.columnHeaderEx4);
         this.mListPaths.DefaultFilterColumns = null;
         this.mListPaths.DefaultImageColumn = 0;
         this.mListPaths.DefaultImageColumnIndex = -1;
         this.mListPaths.DefaultInlineEditColumnIndex = -1;
         this.mListPaths.DefaultShowFiltering = false;
         this.mListPaths.DesignProp = true;
         this.mListPaths.DisplayMessage = "";
         this.mListPaths.DoubleBuffer = true;
         this.mListPaths.DrawGrid = false;
         this.mListPaths.EnableContextMenu = true;
         this.mListPaths.EnableDelete = false;
         this.mListPaths.EnableDrag = true;
         this.mListPaths.EnableRename = true;
         this.mListPaths.EnableSetRedraw = true;
         this.mListPaths.EnableShowInView = false;
         this.mListPaths.EnableShowInViewColor = false;
         this.mListPaths.EnableSubitemSelection = false;
         this.mListPaths.EndDrag = false;
         this.mListPaths.EndTrack = false;
         this.mListPaths.EscapeEdit = false;
         this.mListPaths.FullRowSelect = true;
         this.mListPaths.HasEmbeddedControls = false;
         this.mListPaths.HeaderColumnsWidthProp = "";
         this.mListPaths.HeaderControlHeight = 17;
         this.mListPaths.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Standard;
         this.mListPaths.InitialExpandState = true;
         this.mListPaths.InsertItems = false;
         this.mListPaths.IntegralHeight = false;
         this.mListPaths.ItemHeight = 17;
         this.mListPaths.Loading = false;
         this.mListPaths.MaxLengthInlineEditing = 80;
         this.mListPaths.Name = "mListPaths";
         this.mListPaths.RemovingItems = false;
         this.mListPaths.SavePropWhenDestroyed = false;
         this.mListPaths.SavePropWhenModified = true;
         this.mListPaths.ShowLines = false;
         this.mListPaths.SortedColumnProp = "";
         this.mListPaths.SubitemSelectionIndex = -1;
         this.mListPaths.UseCompatibleStateImageBehavior = false;
         this.mListPaths.UseHeaderFont = true;
         this.mListPaths.View = System.Windows.Forms.View.Details;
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
         this.columnHeaderEx1.HeaderImage = null;
         this.columnHeaderEx1.Hidden = false;
         this.columnHeaderEx1.ImageOffset = 4;
         this.columnHeaderEx1.IntegralHeight = false;
         this.columnHeaderEx1.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx1.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx1.LinkLabel = false;
         this.columnHeaderEx1.RadioButtonImage = null;
         this.columnHeaderEx1.RadioButtonImageCount = 4;
         this.columnHeaderEx1.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx1.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx1, "columnHeaderEx1");
         this.columnHeaderEx1.TextBoxType = EvteTo.CustomControls.TextBoxType.Default;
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
         this.columnHeaderEx2.HeaderImage = null;
         this.columnHeaderEx2.Hidden = false;
         this.columnHeaderEx2.ImageOffset = 4;
         this.columnHeaderEx2.IntegralHeight = false;
         this.columnHeaderEx2.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx2.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx2.LinkLabel = false;
         this.columnHeaderEx2.RadioButtonImage = null;
         this.columnHeaderEx2.RadioButtonImageCount = 4;
         this.columnHeaderEx2.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx2, "columnHeaderEx2");
         this.columnHeaderEx2.TextBoxType = EvteTo.CustomControls.TextBoxType.Default;
         this.columnHeaderEx2.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx2.ValidateValue = false;
         this.columnHeaderEx2.WidthEx = 60;
         // 
         // mColumnStatus
         // 
         this.mColumnStatus.AllowDuplicateText = true;
         this.mColumnStatus.AntiAliasedText = false;
         this.mColumnStatus.CanCollapseExpand = false;
         this.mColumnStatus.CanDrag = true;
         this.mColumnStatus.CanEdit = false;
         this.mColumnStatus.CanResize = true;
         this.mColumnStatus.CanSort = true;
         this.mColumnStatus.CheckBoxImage = null;
         this.mColumnStatus.CheckBoxImageCount = 5;
         this.mColumnStatus.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.mColumnStatus.CollapseExpandImage = null;
         this.mColumnStatus.CollapseExpandImageCount = 2;
         this.mColumnStatus.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.mColumnStatus.ColumnImage = null;
         this.mColumnStatus.ColumnImageCount = 1;
         this.mColumnStatus.ColumnImageCountEx = 1;
         this.mColumnStatus.ColumnImageEx = null;
         this.mColumnStatus.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mColumnStatus.Custom = false;
         this.mColumnStatus.Disabled = false;
         this.mColumnStatus.HasCheckBox = false;
         this.mColumnStatus.HasMultiLineText = false;
         this.mColumnStatus.HasRadioButton = false;
         this.mColumnStatus.HeaderImage = null;
         this.mColumnStatus.Hidden = false;
         this.mColumnStatus.ImageOffset = 4;
         this.mColumnStatus.IntegralHeight = false;
         this.mColumnStatus.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.mColumnStatus.LinkColor = System.Drawing.Color.Blue;
         this.mColumnStatus.LinkLabel = false;
         this.mColumnStatus.RadioButtonImage = null;
         this.mColumnStatus.RadioButtonImageCount = 4;
         this.mColumnStatus.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.mColumnStatus.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.mColumnStatus, "mColumnStatus");
         this.mColumnStatus.TextBoxType = EvteTo.CustomControls.TextBoxType.Default;
         this.mColumnStatus.TransparentColor = System.Drawing.Color.Empty;
         this.mColumnStatus.ValidateValue = false;
         this.mColumnStatus.WidthEx = 60;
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
         this.columnHeaderEx4.CheckBoxTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.CollapseExpandImage = null;
         this.columnHeaderEx4.CollapseExpandImageCount = 2;
         this.columnHeaderEx4.CollapseExpandTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.ColumnImage = null;
         this.columnHeaderEx4.ColumnImageCount = 1;
         this.columnHeaderEx4.ColumnImageCountEx = 1;
         this.columnHeaderEx4.ColumnImageEx = null;
         this.columnHeaderEx4.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.columnHeaderEx4.Custom = false;
         this.columnHeaderEx4.Disabled = false;
         this.columnHeaderEx4.HasCheckBox = false;
         this.columnHeaderEx4.HasMultiLineText = false;
         this.columnHeaderEx4.HasRadioButton = false;
         this.columnHeaderEx4.HeaderImage = null;
         this.columnHeaderEx4.Hidden = false;
         this.columnHeaderEx4.ImageOffset = 4;
         this.columnHeaderEx4.IntegralHeight = false;
         this.columnHeaderEx4.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
         this.columnHeaderEx4.LinkColor = System.Drawing.Color.Blue;
         this.columnHeaderEx4.LinkLabel = false;
         this.columnHeaderEx4.RadioButtonImage = null;
         this.columnHeaderEx4.RadioButtonImageCount = 4;
         this.columnHeaderEx4.RadioButtonTransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.SortOrder = System.Windows.Forms.SortOrder.None;
         resources.ApplyResources(this.columnHeaderEx4, "columnHeaderEx4");
         this.columnHeaderEx4.TextBoxType = EvteTo.CustomControls.TextBoxType.Default;
         this.columnHeaderEx4.TransparentColor = System.Drawing.Color.Empty;
         this.columnHeaderEx4.ValidateValue = false;
         this.columnHeaderEx4.WidthEx = 60;
         // 
         // mButtonChangePath
         // 
         resources.ApplyResources(this.mButtonChangePath, "mButtonChangePath");
         this.mButtonChangePath.Name = "mButtonChangePath";
         this.mButtonChangePath.Click += new System.EventHandler(this.mButtonChangePath_Click);
         // 
         // mRefreshButton
         // 
         resources.ApplyResources(this.mRefreshButton, "mRefreshButton");
         this.mRefreshButton.Name = "mRefreshButton";
         this.mRefreshButton.UseVisualStyleBackColor = true;
         this.mRefreshButton.Click += new System.EventHandler(this.mRefreshButton_Click);
         // 
         // FormMultipathing
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.groupBox1);
         this.Name = "FormMultipathing";
         this.Controls.SetChildIndex(this.groupBox1, 0);
         this.Controls.SetChildIndex(this.groupBox2, 0);
         this.groupBox1.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Reloads only on OK, so the policy labels and the preferred-path star update after a
      /// change.
      /// </summary>
      private void mButtonChangePolicy_Click(object sender, EventArgs e) {
         using (FormChangeFailoverPolicy form = new FormChangeFailoverPolicy()) {
            form.SetData(mStorageSystem, mLunId, mLu);
            if (form.ShowDialog() == DialogResult.OK) {
               SetData(mStorageSystem, mLunId);
            }
         }
      }

      private void mButtonChangePath_Click(object sender, EventArgs e) {
         using (FormChangePathState form = new FormChangePathState()) {
            // Uses the first selected row. This handler runs only while a row is selected, because
            // the button is disabled otherwise.
            MultipathInfo.Path path = (MultipathInfo.Path)mListPaths.GetItemTag(mListPaths.SelectedItems[0]);
            form.SetData(mStorageSystem, mActive, mLunId, mLu, path);
            if (form.ShowDialog() == DialogResult.OK) {
               SetData(mStorageSystem, mLunId);
            }
         }
      }

      /// <summary>
      /// Keeps the change-path button usable only while a row is selected.
      /// </summary>
      private void mListPaths_SelectedIndexChanged(object sender, EventArgs e) {
         if (mListPaths.SelectedItems.Count > 0) {
            mButtonChangePath.Enabled = true;
         }
         else {
            mButtonChangePath.Enabled = false;
         }
      }

      private void mRefreshButton_Click(object sender, EventArgs e) {
         // SetData catches its own exceptions, so the button is always re-enabled once the reload
         // ends.
         mRefreshButton.Enabled = false;
         SetData(mStorageSystem, mLunId);
         mRefreshButton.Enabled = true; 
      }

   }
}

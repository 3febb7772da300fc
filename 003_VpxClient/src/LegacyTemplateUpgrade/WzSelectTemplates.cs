/*
 * Shows the legacy templates that the wizard's template manager reports, lets the user tick any of
 * them, and hands the ticked set back to the wizard. The list is filled on activation while it is
 * empty, one row per template: a toggle image, name, summed disk size, location, config path and
 * disk type. ValidateData stores the ticked templates in mBoss.Templates, which AddSummaryItems
 * reads later. The first toggle after each activation calls ForceRedo on the wizard. Upgrade
 * reports which action radio button is chosen.
 */
namespace VpxClient.LegacyTemplateUpgrade {
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Resources;
   using System.Windows.Forms;
   using VirtualInfrastructure;
   using Vmomi;
   using VpxClient.Common.Localization;
   using VpxClient.Common.Util;
   using VpxClientCommon.Util;
   using Format = VpxClient.Common.Util.Format;
   using VpxClientCommon.WizardFramework;

   public class WzSelectTemplates : TocWzPage {

      private Container components;
      private LegacyTemplateManager mTemplateManager;
      private EvteTo.CustomControls.ListViewEx mList;
      private EvteTo.CustomControls.ColumnHeaderEx mCheckColumnHeader;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnName;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnSize;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnDiskType;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnType;
      private EvteTo.CustomControls.ColumnHeaderEx mColumnConfigPath;      
      private Wz mBoss;
      private System.Windows.Forms.RadioButton mUpgrade;
      private System.Windows.Forms.RadioButton mRemove;
      private System.Windows.Forms.GroupBox mActionGrp;
      /// <summary>
      /// Set after the first ForceRedo and cleared on every activation, so toggles call ForceRedo
      /// at most once per visit to the page.
      /// </summary>
      private bool mRedone;

      public WzSelectTemplates() {
         InitializeComponent();
      }

      public WzSelectTemplates(TocWizard myBoss) : base(myBoss) {
         InitializeComponent();
         // The check column uses a two-image strip: index 0 means unticked, and Checked treats any
         // higher index as ticked.
         mCheckColumnHeader.ColumnImage = (Bitmap)Resource.GetImage("buttons/checkboxes");
         mCheckColumnHeader.ColumnImageCount = 2;
         mCheckColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Integer;
         mBoss = (Wz)myBoss;
         mGroupDepth = 0;
         mTocEntry = Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.SelectTemplates");
         mTitle = Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.SelectTemplates");
         mSubtitle = Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.TemplateUpgrade");
      }
      
      public override void OnActivate() {
         base.OnActivate();
         // The list is only filled while it is empty, so returning to the page keeps the user's
         // ticks. If the manager returns no templates, the list stays empty and is queried again
         // on the next activation.
         if (mList.Items.Count == 0) {
            mTemplateManager = mBoss.LegacyTemplateManager;
            AddTemplates();
         }
         mRedone = false;
      }

      private void AddTemplates() {
         LegacyTemplateArray templates = mTemplateManager.GetLegacyTemplates();
         foreach (LegacyTemplate template in templates) {
            ListViewItem item = new ListViewItem();
            mList.SetItemTag(item, template);
            // The image starts at index 0, which is unticked. CanToggle lets a click flip it, and
            // that click raises OnCheckBoxClicked.
            EvteTo.CustomControls.ImageObject o = mList.AddImageSubItem(item, "", 0, 0);
            o.CanToggle = true;
            o.ImageClicked += new EvteTo.CustomControls.ImageClickedEventHandler(OnCheckBoxClicked);
            mList.AddSubItem(item, template.Name, 0);
            string sizeString = "";
            // Sums CapacityKb over every disk, so two disks of 1048576 KB give 2097152, which
            // Format.Storage receives as kilo-units with base 1024. Any exception leaves the size
            // cell empty.
            try {
               long size = 0;
               foreach (LegacyTemplate.DiskInfo d in template.DiskInfo_) {
                  size += d.CapacityKb;
               }
               sizeString = Format.Storage(size, 2, "k", null, "B", 1024);
            } catch {}
            mList.AddSubItem(item, sizeString, 0);
            mList.AddSubItem(item, template.HostBased ? Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.HostBased") : Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.VCRepository"), 0);            
            mList.AddSubItem(item, template.ConfigPath, 0);
            // If reading or casting IdeDiskUsed throws, this cell is skipped and the row has no
            // disk type entry.
            try {
               mList.AddSubItem(item, (bool) template.IdeDiskUsed ? "ide" : "scsi", 0);
            } catch {}            
            mList.Items.Add(item);
         }
      }

      public override PageValidationResult ValidateData() {
         LegacyTemplateArray selected = new LegacyTemplateArray();
         bool validateIDETemplate = false;
         
         foreach (ListViewItem item in mList.Items) { 
            if (Checked( item)) {
               LegacyTemplate template = (LegacyTemplate)mList.GetItemTag(item);
               if((bool) template.IdeDiskUsed){
                  // The IDE warning appears once however many ticked templates use IDE disks. It
                  // does not reject them; they are still added to the selection.
                  if(!validateIDETemplate){
                     Dialogs.ShowError(Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.TemplatewithIDEDisks"), Resource.GetString("Common.Util.Error"));
                     validateIDETemplate = true; 
                  }                  
               }
               selected.Append(template);
            }
         }

         // With nothing ticked, the page stays invalid. Otherwise the selection is stored on the
         // wizard before VerifyWizardFlow runs, so that call sees the new templates.
         if (selected.Count == 0) {
            Dialogs.ShowError(Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.OneTemplate"), Resource.GetString("Common.Util.Error"));
            return PageValidationResult.INVALID;
         } else {
            mBoss.Templates = selected;
            mBoss.VerifyWizardFlow();
            return PageValidationResult.VALID;
         }
      }

      public override void AddSummaryItems(ListView list) {
         ListViewItem item = new ListViewItem(Resource.GetString("LegacyTemplateUpgrade.WzSelectTemplates.Templates_C"));
         // Joins names with ", ", so templates A and B give "A, B"; an empty selection adds an
         // empty cell.
         string templates = "";
         foreach (LegacyTemplate template in mBoss.Templates) {
            if (templates != "") {
               templates += ", ";
            }
            templates += template.Name;
         }
         item.SubItems.Add(templates);
         list.Items.Add(item);
      }
         
      private bool Checked(ListViewItem item) {
         bool ret = false;
            try {
            // Any failure, such as a missing subitem or a cell that is not an image object, counts
            // as unticked.
            EvteTo.CustomControls.ImageObject o = mList.GetObject(item.SubItems[0]) as EvteTo.CustomControls.ImageObject;
            ret = (o.ImageIndex > 0);
            } catch (Exception){
         }
         return ret;
	  }

      private void OnCheckBoxClicked( object sender) {
         if (!mRedone) {
            mBoss.ForceRedo();
            mRedone = true;
         }
      }

      /// <summary>
      /// True while the upgrade radio button is chosen, which is the initial state set in
      /// InitializeComponent.
      /// </summary>
      public bool Upgrade() {
         return mUpgrade.Checked;
      }

      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
#region Windows Form Designer generated code
      /// <summary>
      /// Column order here (check, name, size, type, config path, disk type) must match the order
      /// in which AddTemplates adds subitems.
      /// </summary>
      private void InitializeComponent() {
         ResourceManager resources = new ResourceManager(typeof(WzSelectTemplates));
         this.mList = new EvteTo.CustomControls.ListViewEx();
         this.mCheckColumnHeader = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnSize = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnType = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnConfigPath = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mColumnDiskType = new EvteTo.CustomControls.ColumnHeaderEx();

         this.mUpgrade = new System.Windows.Forms.RadioButton();
         this.mRemove = new System.Windows.Forms.RadioButton();
         this.mActionGrp = new System.Windows.Forms.GroupBox();
         this.mActionGrp.SuspendLayout();         
         this.SuspendLayout();
         // 
         // mList
         // 
         this.mList.AccessibleDescription = resources.GetString("mList.AccessibleDescription");
         this.mList.AccessibleName = resources.GetString("mList.AccessibleName");
         this.mList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mList.Alignment")));
         this.mList.AllowColumnReorder = true;
         this.mList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mList.Anchor")));
         this.mList.AntiAliasedText = false;
         this.mList.AutoResizeVertical = false;
         this.mList.AutoSize = false;
         this.mList.BackColor = System.Drawing.Color.White;
         this.mList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mList.BackgroundImage")));
         this.mList.CacheFilteredItems = false;
         this.mList.CategoryFont = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mList.CenterDraw = true;
         this.mList.CheckBoxes = true;
         this.mList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.mCheckColumnHeader, this.mColumnName, this.mColumnSize, this.mColumnType, this.mColumnConfigPath, this.mColumnDiskType});
         this.mList.ColumnsEx.Add(this.mCheckColumnHeader);
         this.mList.ColumnsEx.Add(this.mColumnName);
         this.mList.ColumnsEx.Add(this.mColumnSize);
         this.mList.ColumnsEx.Add(this.mColumnType);
         this.mList.ColumnsEx.Add(this.mColumnConfigPath);
         this.mList.ColumnsEx.Add(this.mColumnDiskType);         
         this.mList.DefaultFilterColumns = null;
         this.mList.DefaultShowFiltering = false;
         this.mList.DesignProp = true;
         this.mList.DisplayMessage = "";
         this.mList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mList.Dock")));
         this.mList.DoubleBuffer = true;
         this.mList.DrawGrid = false;
         this.mList.EnableContextMenu = true;
         this.mList.Enabled = ((bool)(resources.GetObject("mList.Enabled")));
         this.mList.EnableDelete = false;
         this.mList.EnableDrag = true;
         this.mList.EnableRename = true;
         this.mList.EnableSetRedraw = true;
         this.mList.EnableSubitemSelection = false;
         this.mList.EndDrag = false;
         this.mList.EndTrack = false;
         this.mList.EscapeEdit = false;
         this.mList.Font = ((System.Drawing.Font)(resources.GetObject("mList.Font")));
         this.mList.FullRowSelect = true;
         this.mList.HeaderColumnsWidthProp = "";
         this.mList.HeaderControlHeight = 17;
         this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.MultipleColumns;
         this.mList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mList.ImeMode")));
         this.mList.InsertItems = false;
         this.mList.IntegralHeight = false;
         this.mList.ItemHeight = 17;
         this.mList.LabelWrap = ((bool)(resources.GetObject("mList.LabelWrap")));
         this.mList.Loading = false;
         this.mList.Location = ((System.Drawing.Point)(resources.GetObject("mList.Location")));
         this.mList.MaxLengthInlineEditing = 80;
         this.mList.MultiSelect = false;
         this.mList.Name = "mList";
         this.mList.OwnerDraw = false;
         this.mList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mList.RightToLeft")));
         this.mList.SavePropWhenDestroyed = false;
         this.mList.SavePropWhenModified = true;
         this.mList.Size = ((System.Drawing.Size)(resources.GetObject("mList.Size")));
         this.mList.SortedColumnProp = "";
         this.mList.SubitemSelectionIndex = -1;
         this.mList.TabIndex = ((int)(resources.GetObject("mList.TabIndex")));
         this.mList.Text = resources.GetString("mList.Text");
         this.mList.UseHeaderFont = true;
         this.mList.View = System.Windows.Forms.View.Details;
         this.mList.Visible = ((bool)(resources.GetObject("mList.Visible")));
         this.mList.DoubleClick += new EventHandler(mList_DoubleClick);
         this.mList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(mList_KeyPress);
         this.mList.GotFocus += new EventHandler(mList_GotFocus);
         // 
         // mCheckColumnHeader
         // 
         this.mCheckColumnHeader.AllowDuplicateText = true;
         this.mCheckColumnHeader.AntiAliasedText = false;
         this.mCheckColumnHeader.CanDrag = false;
         this.mCheckColumnHeader.CanEdit = false;
         this.mCheckColumnHeader.CanResize = false;
         this.mCheckColumnHeader.CanSort = true;
         this.mCheckColumnHeader.ColumnImage = null;
         this.mCheckColumnHeader.ColumnImageCount = 1;
         this.mCheckColumnHeader.ColumnImageCountEx = 1;
         this.mCheckColumnHeader.ColumnImageEx = null;
         this.mCheckColumnHeader.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.mCheckColumnHeader.Custom = false;
         this.mCheckColumnHeader.Disabled = false;
         this.mCheckColumnHeader.HeaderImage = null;
         this.mCheckColumnHeader.Hidden = false;
         this.mCheckColumnHeader.ImageOffset = 1;
         this.mCheckColumnHeader.IntegralHeight = false;
         this.mCheckColumnHeader.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
         this.mCheckColumnHeader.LinkColor = System.Drawing.Color.Blue;
         this.mCheckColumnHeader.LinkLabel = false;
         this.mCheckColumnHeader.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mCheckColumnHeader.Tag = null;
         this.mCheckColumnHeader.Text = resources.GetString("mCheckColumnHeader.Text");
         this.mCheckColumnHeader.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mCheckColumnHeader.TextAlign")));
         this.mCheckColumnHeader.TextBoxType = EvteTo.CustomControls.TextBoxType.NoResize;
         this.mCheckColumnHeader.TransparentColor = System.Drawing.Color.White;
         this.mCheckColumnHeader.ValidateValue = false;
         this.mCheckColumnHeader.Width = ((int)(resources.GetObject("mCheckColumnHeader.Width")));
         this.mCheckColumnHeader.WidthEx = 18;
         // 
         // mColumnName
         // 
         this.mColumnName.AllowDuplicateText = true;
         this.mColumnName.AntiAliasedText = false;
         this.mColumnName.CanDrag = true;
         this.mColumnName.CanEdit = false;
         this.mColumnName.CanResize = true;
         this.mColumnName.CanSort = true;
         this.mColumnName.ColumnImage = null;
         this.mColumnName.ColumnImageCount = 1;
         this.mColumnName.ColumnImageCountEx = 1;
         this.mColumnName.ColumnImageEx = null;
         this.mColumnName.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.mColumnName.Custom = false;
         this.mColumnName.Disabled = false;
         this.mColumnName.HeaderImage = null;
         this.mColumnName.Hidden = false;
         this.mColumnName.ImageOffset = 4;
         this.mColumnName.IntegralHeight = false;
         this.mColumnName.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
         this.mColumnName.LinkColor = System.Drawing.Color.Blue;
         this.mColumnName.LinkLabel = false;
         this.mColumnName.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnName.Tag = null;
         this.mColumnName.Text = resources.GetString("mColumnName.Text");
         this.mColumnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnName.TextAlign")));
         this.mColumnName.TextBoxType = EvteTo.CustomControls.TextBoxType.NoResize;
         this.mColumnName.TransparentColor = System.Drawing.Color.White;
         this.mColumnName.ValidateValue = false;
         this.mColumnName.Width = ((int)(resources.GetObject("mColumnName.Width")));
         this.mColumnName.WidthEx = 60;
         // 
         // mColumnSize
         // 
         this.mColumnSize.AllowDuplicateText = true;
         this.mColumnSize.AntiAliasedText = false;
         this.mColumnSize.CanDrag = true;
         this.mColumnSize.CanEdit = false;
         this.mColumnSize.CanResize = true;
         this.mColumnSize.CanSort = true;
         this.mColumnSize.ColumnImage = null;
         this.mColumnSize.ColumnImageCount = 1;
         this.mColumnSize.ColumnImageCountEx = 1;
         this.mColumnSize.ColumnImageEx = null;
         this.mColumnSize.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Date;
         this.mColumnSize.Custom = false;
         this.mColumnSize.Disabled = false;
         this.mColumnSize.HeaderImage = null;
         this.mColumnSize.Hidden = false;
         this.mColumnSize.ImageOffset = 4;
         this.mColumnSize.IntegralHeight = false;
         this.mColumnSize.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
         this.mColumnSize.LinkColor = System.Drawing.Color.Blue;
         this.mColumnSize.LinkLabel = false;
         this.mColumnSize.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnSize.Tag = null;
         this.mColumnSize.Text = resources.GetString("mColumnSize.Text");
         this.mColumnSize.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnSize.TextAlign")));
         this.mColumnSize.TextBoxType = EvteTo.CustomControls.TextBoxType.NoResize;
         this.mColumnSize.TransparentColor = System.Drawing.Color.White;
         this.mColumnSize.ValidateValue = false;
         this.mColumnSize.Width = ((int)(resources.GetObject("mColumnSize.Width")));
         this.mColumnSize.WidthEx = 80;
         // 
         // mColumnType
         // 
         this.mColumnType.AllowDuplicateText = true;
         this.mColumnType.AntiAliasedText = false;
         this.mColumnType.CanDrag = true;
         this.mColumnType.CanEdit = false;
         this.mColumnType.CanResize = true;
         this.mColumnType.CanSort = true;
         this.mColumnType.ColumnImage = null;
         this.mColumnType.ColumnImageCount = 1;
         this.mColumnType.ColumnImageCountEx = 1;
         this.mColumnType.ColumnImageEx = null;
         this.mColumnType.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.mColumnType.Custom = false;
         this.mColumnType.Disabled = false;
         this.mColumnType.HeaderImage = null;
         this.mColumnType.Hidden = false;
         this.mColumnType.ImageOffset = 4;
         this.mColumnType.IntegralHeight = false;
         this.mColumnType.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
         this.mColumnType.LinkColor = System.Drawing.Color.Blue;
         this.mColumnType.LinkLabel = false;
         this.mColumnType.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnType.Tag = null;
         this.mColumnType.Text = resources.GetString("mColumnType.Text");
         this.mColumnType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnType.TextAlign")));
         this.mColumnType.TextBoxType = EvteTo.CustomControls.TextBoxType.NoResize;
         this.mColumnType.TransparentColor = System.Drawing.Color.White;
         this.mColumnType.ValidateValue = false;
         this.mColumnType.Width = ((int)(resources.GetObject("mColumnType.Width")));
         this.mColumnType.WidthEx = 60;
         // 
         // mColumnConfigPath
         // 
         this.mColumnConfigPath.AllowDuplicateText = true;
         this.mColumnConfigPath.AntiAliasedText = false;
         this.mColumnConfigPath.CanDrag = true;
         this.mColumnConfigPath.CanEdit = false;
         this.mColumnConfigPath.CanResize = true;
         this.mColumnConfigPath.CanSort = true;
         this.mColumnConfigPath.ColumnImage = null;
         this.mColumnConfigPath.ColumnImageCount = 1;
         this.mColumnConfigPath.ColumnImageCountEx = 1;
         this.mColumnConfigPath.ColumnImageEx = null;
         this.mColumnConfigPath.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.mColumnConfigPath.Custom = false;
         this.mColumnConfigPath.Disabled = false;
         this.mColumnConfigPath.HeaderImage = null;
         this.mColumnConfigPath.Hidden = false;
         this.mColumnConfigPath.ImageOffset = 4;
         this.mColumnConfigPath.IntegralHeight = false;
         this.mColumnConfigPath.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
         this.mColumnConfigPath.LinkColor = System.Drawing.Color.Blue;
         this.mColumnConfigPath.LinkLabel = false;
         this.mColumnConfigPath.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnConfigPath.Tag = null;
         this.mColumnConfigPath.Text = resources.GetString("mColumnConfigPath.Text");
         this.mColumnConfigPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnConfigPath.TextAlign")));
         this.mColumnConfigPath.TextBoxType = EvteTo.CustomControls.TextBoxType.NoResize;
         this.mColumnConfigPath.TransparentColor = System.Drawing.Color.White;
         this.mColumnConfigPath.ValidateValue = false;
         this.mColumnConfigPath.Width = ((int)(resources.GetObject("mColumnConfigPath.Width")));
         this.mColumnConfigPath.WidthEx = 120;
         // 
         // mColumnDiskType
         // 
         this.mColumnDiskType.AllowDuplicateText = true;
         this.mColumnDiskType.AntiAliasedText = false;
         this.mColumnDiskType.CanDrag = true;
         this.mColumnDiskType.CanEdit = false;
         this.mColumnDiskType.CanResize = true;
         this.mColumnDiskType.CanSort = true;
         this.mColumnDiskType.ColumnImage = null;
         this.mColumnDiskType.ColumnImageCount = 1;
         this.mColumnDiskType.ColumnImageCountEx = 1;
         this.mColumnDiskType.ColumnImageEx = null;
         this.mColumnDiskType.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Image;
         this.mColumnDiskType.Custom = false;
         this.mColumnDiskType.Disabled = false;
         this.mColumnDiskType.HeaderImage = null;
         this.mColumnDiskType.Hidden = false;
         this.mColumnDiskType.ImageOffset = 4;
         this.mColumnDiskType.IntegralHeight = false;
         this.mColumnDiskType.LinkBehavior = EvteTo.CustomControls.LinkBehavior.AlwaysUnderline;
         this.mColumnDiskType.LinkColor = System.Drawing.Color.Blue;
         this.mColumnDiskType.LinkLabel = false;
         this.mColumnDiskType.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mColumnDiskType.Tag = null;
         this.mColumnDiskType.Text = resources.GetString("mColumnDiskType.Text");
         this.mColumnDiskType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mColumnDiskType.TextAlign")));
         this.mColumnDiskType.TextBoxType = EvteTo.CustomControls.TextBoxType.NoResize;
         this.mColumnDiskType.TransparentColor = System.Drawing.Color.White;
         this.mColumnDiskType.ValidateValue = false;
         this.mColumnDiskType.Width = ((int)(resources.GetObject("mColumnDiskType.Width")));
         this.mColumnDiskType.WidthEx = 80;         
         // 
         // mUpgrade
         // 
         this.mUpgrade.AccessibleDescription = resources.GetString("mUpgrade.AccessibleDescription");
         this.mUpgrade.AccessibleName = resources.GetString("mUpgrade.AccessibleName");
         this.mUpgrade.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUpgrade.Anchor")));
         this.mUpgrade.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mUpgrade.Appearance")));
         this.mUpgrade.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUpgrade.BackgroundImage")));
         this.mUpgrade.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUpgrade.CheckAlign")));
         this.mUpgrade.Checked = true;
         this.mUpgrade.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUpgrade.Dock")));
         this.mUpgrade.Enabled = ((bool)(resources.GetObject("mUpgrade.Enabled")));
         this.mUpgrade.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mUpgrade.FlatStyle")));
         this.mUpgrade.Font = ((System.Drawing.Font)(resources.GetObject("mUpgrade.Font")));
         this.mUpgrade.Image = ((System.Drawing.Image)(resources.GetObject("mUpgrade.Image")));
         this.mUpgrade.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUpgrade.ImageAlign")));
         this.mUpgrade.ImageIndex = ((int)(resources.GetObject("mUpgrade.ImageIndex")));
         this.mUpgrade.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUpgrade.ImeMode")));
         this.mUpgrade.Location = ((System.Drawing.Point)(resources.GetObject("mUpgrade.Location")));
         this.mUpgrade.Name = "mUpgrade";
         this.mUpgrade.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUpgrade.RightToLeft")));
         this.mUpgrade.Size = ((System.Drawing.Size)(resources.GetObject("mUpgrade.Size")));
         this.mUpgrade.TabIndex = ((int)(resources.GetObject("mUpgrade.TabIndex")));
         this.mUpgrade.TabStop = true;
         this.mUpgrade.Text = resources.GetString("mUpgrade.Text");
         this.mUpgrade.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mUpgrade.TextAlign")));
         this.mUpgrade.Visible = ((bool)(resources.GetObject("mUpgrade.Visible")));
         // 
         // mRemove
         // 
         this.mRemove.AccessibleDescription = resources.GetString("mRemove.AccessibleDescription");
         this.mRemove.AccessibleName = resources.GetString("mRemove.AccessibleName");
         this.mRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRemove.Anchor")));
         this.mRemove.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRemove.Appearance")));
         this.mRemove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRemove.BackgroundImage")));
         this.mRemove.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRemove.CheckAlign")));
         this.mRemove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRemove.Dock")));
         this.mRemove.Enabled = ((bool)(resources.GetObject("mRemove.Enabled")));
         this.mRemove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRemove.FlatStyle")));
         this.mRemove.Font = ((System.Drawing.Font)(resources.GetObject("mRemove.Font")));
         this.mRemove.Image = ((System.Drawing.Image)(resources.GetObject("mRemove.Image")));
         this.mRemove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRemove.ImageAlign")));
         this.mRemove.ImageIndex = ((int)(resources.GetObject("mRemove.ImageIndex")));
         this.mRemove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRemove.ImeMode")));
         this.mRemove.Location = ((System.Drawing.Point)(resources.GetObject("mRemove.Location")));
         this.mRemove.Name = "mRemove";
         this.mRemove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRemove.RightToLeft")));
         this.mRemove.Size = ((System.Drawing.Size)(resources.GetObject("mRemove.Size")));
         this.mRemove.TabIndex = ((int)(resources.GetObject("mRemove.TabIndex")));
         this.mRemove.Text = resources.GetString("mRemove.Text");
         this.mRemove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRemove.TextAlign")));
         this.mRemove.Visible = ((bool)(resources.GetObject("mRemove.Visible")));
         // 
         // mActionGrp
         // 
         this.mActionGrp.AccessibleDescription = resources.GetString("mActionGrp.AccessibleDescription");
         this.mActionGrp.AccessibleName = resources.GetString("mActionGrp.AccessibleName");
         this.mActionGrp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mActionGrp.Anchor")));
         this.mActionGrp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mActionGrp.BackgroundImage")));
         this.mActionGrp.Controls.Add(this.mUpgrade);
         this.mActionGrp.Controls.Add(this.mRemove);
         this.mActionGrp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mActionGrp.Dock")));
         this.mActionGrp.Enabled = ((bool)(resources.GetObject("mActionGrp.Enabled")));
         this.mActionGrp.Font = ((System.Drawing.Font)(resources.GetObject("mActionGrp.Font")));
         this.mActionGrp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mActionGrp.ImeMode")));
         this.mActionGrp.Location = ((System.Drawing.Point)(resources.GetObject("mActionGrp.Location")));
         this.mActionGrp.Name = "mActionGrp";
         this.mActionGrp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mActionGrp.RightToLeft")));
         this.mActionGrp.Size = ((System.Drawing.Size)(resources.GetObject("mActionGrp.Size")));
         this.mActionGrp.TabIndex = ((int)(resources.GetObject("mActionGrp.TabIndex")));
         this.mActionGrp.TabStop = false;
         this.mActionGrp.Text = resources.GetString("mActionGrp.Text");
         this.mActionGrp.Visible = ((bool)(resources.GetObject("mActionGrp.Visible")));
         // 
         // $this
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mActionGrp);
         this.Controls.Add(this.mList);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "WzSelectTemplates";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.mActionGrp.ResumeLayout(false);
         this.ResumeLayout(false);
      }
#endregion
      private void mList_DoubleClick(object sender, EventArgs e) {
         CheckItem();
      }
      private void mList_KeyPress(object sender, KeyPressEventArgs e) {
         if (e.KeyChar == ' ') {
            CheckItem();
         }
      }

      private void mList_GotFocus(object sender, EventArgs e) {
         // Selects the top row when focus arrives with no selection, so the space bar can toggle
         // at once.
         if (mList.Items.Count > 0 && mList.SelectedItems.Count == 0) {
            mList.TopItem.Selected = true;
         }
      }

      private void CheckItem() {
         if (mList.SelectedItems.Count > 0) {
            ListViewItem item = mList.SelectedItems[0];
            EvteTo.CustomControls.ImageObject obj = mList.GetObject(item.SubItems[0]) as EvteTo.CustomControls.ImageObject;
            // Flips between 0 and 1; any nonzero index becomes 0. The click handler is then called
            // directly so double-click and space toggles also trigger the redo, and the page is
            // repainted immediately.
            obj.ImageIndex = (obj.ImageIndex != 0 ? 0 : 1);
            OnCheckBoxClicked(obj);
            Invalidate(ClientRectangle, true);
            Update();
         }
      }
   }
}

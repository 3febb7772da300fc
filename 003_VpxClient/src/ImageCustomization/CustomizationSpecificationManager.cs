/*
 * Presents the server's customization specifications in a list view and lets the user create,
 * import, edit, copy, rename, delete, export and change properties of them. The constructor builds
 * the controls, takes the server-side spec manager from the service content and then fills the
 * list. Every list row is tagged with the CustomizationSpecInfo it shows. Most operations read the
 * tag of the first selected row, fetch the full item by name from the spec manager, change it on
 * the server and then rebuild the whole list with FillInList. Whether the user holds the
 * ModifyCustSpecs privilege on the inventory root decides the toolbar button state, inline
 * renaming and double-click editing.
 */
namespace VpxClient.ImageCustomization
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.IO;
   using System.Resources;
   using System.Text;
   using System.Windows.Forms;
   using EvteTo.CustomControls;
   using VpxClient.Common;
   using VpxClient.Common.Localization;
   using VpxClient.Common.Util;
   using VpxClientCommon.Util;
   using VpxClientCommon.WizardFramework;
   using PrivilegeId  = global::VmomiSupport.PrivilegeIds;
   using Helper = VpxClient.Common.Util.Helper;

   /// <summary>
   /// CustomizationSpecificationManager is the view used to provide customization specification explorer
   /// capabilities such as, new, edit, delete...
   /// </summary>
   public class CustomizationSpecificationManager : ViewEx
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      ///
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Server-side customization spec manager taken from the service content in the constructor.
      /// Every list, create, rename, overwrite, duplicate, delete and XML conversion call goes
      /// through it, so it must be set before FillInList runs.
      /// </summary>
      private Vmomi.CustomizationSpecManager mSpecMgr;

      private ButtonEx   mNewBtn;
      private ButtonEx   mImportBtn;
      private ViewEx     mViewList;
      private ColumnHeaderEx mName;
      private ColumnHeaderEx mType;
      private ColumnHeaderEx mDesc;
      private ColumnHeaderEx mDate;
      /// <summary>
      /// The rows carry a CustomizationSpecInfo as their tag. The sub-items added in FillInList
      /// follow the column order Name, Type, Description, Date.
      /// </summary>
      private CustomizationSpecList mList;

      /// <summary>
      /// Holds the text of the row selected when exactly one row was selected. An empty or multiple
      /// selection leaves the previous value in place.
      /// </summary>
      private string mSelectedSpecification;
      public string SelectedSpecification
      {
         get { return mSelectedSpecification; }
      }

      /// <summary>
      /// Prefix for this class's resource keys, such as ErrorCaption, RenameWarning and
      /// OverwriteWarning. Most import and export messages use keys under
      /// ImageCustomization.Utilities instead.
      /// </summary>
      private string ResourcePrefix = "ImageCustomization.CustomizationSpecificationManager.";

      /// <summary>
      /// Default Constructor
      /// </summary>
      public CustomizationSpecificationManager()
      {
         // This call is required by the Windows
         // Forms Designer.
         InitializeComponent();

         // Set the container as the parent so that the list
         // may save its properties when the container is occurred.
         mList.SetParent(this);

         // Set the tool tips manually.
         mNewBtn.Tooltip =
            Resource.GetString("ImageCustomization.Manager.NewToolTip");

         mImportBtn.Tooltip =
            Resource.GetString("ImageCustomization.Manager.ImportToolTip");
         
         // Set resource bitmaps
         mNewBtn.BackgroundImageEx    = new Bitmap(Resource.GetImage("buttons/new-custspec"));
         mNewBtn.ImageCount           = 1;
         
         mImportBtn.BackgroundImageEx = new Bitmap(Resource.GetImage("buttons/import-custspec"));
         mImportBtn.ImageCount        = 1;
         
         // Sets the initial button state before the list exists. FillInList sets it again once the
         // rows are loaded.
         EnableButtons(false);
         
         Vmomi.ManagedEntity serverRoot = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         // Inline renaming in the Name column needs the ModifyCustSpecs privilege on the inventory
         // root. This replaces the CanEdit = true that the designer code sets.
         mName.CanEdit = Helper.CheckPrivilegeOnEntity(serverRoot, PrivilegeId.VirtualMachine.Provisioning.ModifyCustSpecs);

         Vmomi.ServiceInstanceContent content = Globals.Vmomi.ServiceContent;

         // This must come before FillInList, which calls GetInfo on mSpecMgr.
         mSpecMgr = content.CustomizationSpecManager;

         // fill in the list after the spec manager is found.
         this.FillInList();
      }

      /// <summary>
      /// Called from container to perform initialization that is not within the constructor of the class.
      /// </summary>
      public override void PostInit()
      {
         SetButtonsTextOptions();
         // Set padding of view
         SetDockPadding();
         DoAutoArrangeButtons();

         SetButtonsTooltip();

         PostInitEx();
      }

      /// <summary>
      /// Called from constructor/content switching to perform control initialization.
      /// </summary>
      /// <param name="parent">Parent Form</param>
      /// <param name="main">Parent Control</param>
      public override void Init(Form main, Control parent, long styleEx)
      {
         // The view itself is passed as the parent control; the parent argument is not used.
         InitEx(main, this, styleEx);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null )
            components.Dispose();
         base.Dispose( disposing );
      }

#region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VpxClient.ImageCustomization.CustomizationSpecificationManager));
         this.mNewBtn = new EvteTo.CustomControls.ButtonEx();
         this.mImportBtn = new EvteTo.CustomControls.ButtonEx();
         this.mViewList = new EvteTo.CustomControls.ViewEx();
         this.mList = new VpxClient.ImageCustomization.CustomizationSpecList();
         this.mName = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mType = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mDesc = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mDate = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mViewList.SuspendLayout();
         this.SuspendLayout();
         // 
         // mNewBtn
         // 
         this.mNewBtn.AcceptButton = true;
         this.mNewBtn.AccessibleDescription = resources.GetString("mNewBtn.AccessibleDescription");
         this.mNewBtn.AccessibleName = resources.GetString("mNewBtn.AccessibleName");
         this.mNewBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNewBtn.Anchor")));
         this.mNewBtn.AntiAliasedText = false;
         this.mNewBtn.AutoArrange = true;
         this.mNewBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNewBtn.BackgroundImage")));
         this.mNewBtn.BackgroundImageEx = ((System.Drawing.Bitmap)(resources.GetObject("mNewBtn.BackgroundImageEx")));
         this.mNewBtn.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mNewBtn.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TextBelow;
         this.mNewBtn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNewBtn.Dock")));
         this.mNewBtn.DownArrowImage = null;
         this.mNewBtn.DownStateColor = System.Drawing.SystemColors.Control;
         this.mNewBtn.DropDownHitTestAll = false;
         this.mNewBtn.DXRgn = 0;
         this.mNewBtn.Enabled = ((bool)(resources.GetObject("mNewBtn.Enabled")));
         this.mNewBtn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mNewBtn.FlatStyle")));
         this.mNewBtn.Font = ((System.Drawing.Font)(resources.GetObject("mNewBtn.Font")));
         this.mNewBtn.GapBorder = 2;
         this.mNewBtn.GapEx = 0;
         this.mNewBtn.GapParent = 0;
         this.mNewBtn.GroupID = 1;
         this.mNewBtn.HasBorder = true;
         this.mNewBtn.HasRaisedBorder = false;
         this.mNewBtn.HasSeparator = false;
         this.mNewBtn.HasText = true;
         this.mNewBtn.ID = "New";
         this.mNewBtn.Image = ((System.Drawing.Image)(resources.GetObject("mNewBtn.Image")));
         this.mNewBtn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNewBtn.ImageAlign")));
         this.mNewBtn.ImageCount = 0;
         this.mNewBtn.ImageIndex = ((int)(resources.GetObject("mNewBtn.ImageIndex")));
         this.mNewBtn.ImageResid = null;
         this.mNewBtn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNewBtn.ImeMode")));
         this.mNewBtn.Location = ((System.Drawing.Point)(resources.GetObject("mNewBtn.Location")));
         this.mNewBtn.Name = "mNewBtn";
         this.mNewBtn.NormalStateColor = System.Drawing.SystemColors.ControlDark;
         this.mNewBtn.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.Standard;
         this.mNewBtn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNewBtn.RightToLeft")));
         this.mNewBtn.Size = ((System.Drawing.Size)(resources.GetObject("mNewBtn.Size")));
         this.mNewBtn.State = EvteTo.CustomControls.ButtonState.Normal;
         this.mNewBtn.Style = EvteTo.CustomControls.ButtonStyle.Toolbar;
         this.mNewBtn.StyleEx = ((long)(0));
         this.mNewBtn.TabIndex = ((int)(resources.GetObject("mNewBtn.TabIndex")));
         this.mNewBtn.TabStyleButton = false;
         this.mNewBtn.Text = resources.GetString("mNewBtn.Text");
         this.mNewBtn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mNewBtn.TextAlign")));
         this.mNewBtn.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
         this.mNewBtn.TextDownStateColor = System.Drawing.SystemColors.ControlText;
         this.mNewBtn.TextOnRight = false;
         this.mNewBtn.TextOverStateColor = System.Drawing.SystemColors.ControlText;
         this.mNewBtn.Tooltip = "";
         this.mNewBtn.TransparentColor = System.Drawing.Color.Cyan;
         this.mNewBtn.UseAlphaOnMouseOver = false;
         this.mNewBtn.Visible = ((bool)(resources.GetObject("mNewBtn.Visible")));
         // 
         // mImportBtn
         // 
         this.mImportBtn.AcceptButton = true;
         this.mImportBtn.AccessibleDescription = resources.GetString("mImportBtn.AccessibleDescription");
         this.mImportBtn.AccessibleName = resources.GetString("mImportBtn.AccessibleName");
         this.mImportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mImportBtn.Anchor")));
         this.mImportBtn.AntiAliasedText = false;
         this.mImportBtn.AutoArrange = true;
         this.mImportBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mImportBtn.BackgroundImage")));
         this.mImportBtn.BackgroundImageEx = ((System.Drawing.Bitmap)(resources.GetObject("mImportBtn.BackgroundImageEx")));
         this.mImportBtn.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mImportBtn.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TextBelow;
         this.mImportBtn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mImportBtn.Dock")));
         this.mImportBtn.DownArrowImage = null;
         this.mImportBtn.DownStateColor = System.Drawing.SystemColors.Control;
         this.mImportBtn.DropDownHitTestAll = false;
         this.mImportBtn.DXRgn = 0;
         this.mImportBtn.Enabled = ((bool)(resources.GetObject("mImportBtn.Enabled")));
         this.mImportBtn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mImportBtn.FlatStyle")));
         this.mImportBtn.Font = ((System.Drawing.Font)(resources.GetObject("mImportBtn.Font")));
         this.mImportBtn.GapBorder = 2;
         this.mImportBtn.GapEx = 0;
         this.mImportBtn.GapParent = 0;
         this.mImportBtn.GroupID = 1;
         this.mImportBtn.HasBorder = true;
         this.mImportBtn.HasRaisedBorder = false;
         this.mImportBtn.HasSeparator = false;
         this.mImportBtn.HasText = true;
         this.mImportBtn.ID = "Import";
         this.mImportBtn.Image = ((System.Drawing.Image)(resources.GetObject("mImportBtn.Image")));
         this.mImportBtn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mImportBtn.ImageAlign")));
         this.mImportBtn.ImageCount = 0;
         this.mImportBtn.ImageIndex = ((int)(resources.GetObject("mImportBtn.ImageIndex")));
         this.mImportBtn.ImageResid = null;
         this.mImportBtn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mImportBtn.ImeMode")));
         this.mImportBtn.Location = ((System.Drawing.Point)(resources.GetObject("mImportBtn.Location")));
         this.mImportBtn.Name = "mImportBtn";
         this.mImportBtn.NormalStateColor = System.Drawing.SystemColors.ControlDark;
         this.mImportBtn.RgnStyle = EvteTo.CustomControls.ButtonRgnStyle.Standard;
         this.mImportBtn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mImportBtn.RightToLeft")));
         this.mImportBtn.Size = ((System.Drawing.Size)(resources.GetObject("mImportBtn.Size")));
         this.mImportBtn.State = EvteTo.CustomControls.ButtonState.Normal;
         this.mImportBtn.Style = EvteTo.CustomControls.ButtonStyle.Toolbar;
         this.mImportBtn.StyleEx = ((long)(0));
         this.mImportBtn.TabIndex = ((int)(resources.GetObject("mImportBtn.TabIndex")));
         this.mImportBtn.TabStyleButton = false;
         this.mImportBtn.Text = resources.GetString("mImportBtn.Text");
         this.mImportBtn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mImportBtn.TextAlign")));
         this.mImportBtn.TextDisableStateColor = System.Drawing.SystemColors.GrayText;
         this.mImportBtn.TextDownStateColor = System.Drawing.SystemColors.ControlText;
         this.mImportBtn.TextOnRight = false;
         this.mImportBtn.TextOverStateColor = System.Drawing.SystemColors.ControlText;
         this.mImportBtn.Tooltip = "";
         this.mImportBtn.TransparentColor = System.Drawing.Color.Cyan;
         this.mImportBtn.UseAlphaOnMouseOver = false;
         this.mImportBtn.Visible = ((bool)(resources.GetObject("mImportBtn.Visible")));
         // 
         // mViewList
         // 
         this.mViewList.AccessibleDescription = resources.GetString("mViewList.AccessibleDescription");
         this.mViewList.AccessibleName = resources.GetString("mViewList.AccessibleName");
         this.mViewList.Active = true;
         this.mViewList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mViewList.Anchor")));
         this.mViewList.AutoArrangeButtons = true;
         this.mViewList.AutoScroll = ((bool)(resources.GetObject("mViewList.AutoScroll")));
         this.mViewList.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mViewList.AutoScrollMargin")));
         this.mViewList.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mViewList.AutoScrollMinSize")));
         this.mViewList.BackColor = System.Drawing.SystemColors.Control;
         this.mViewList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mViewList.BackgroundImage")));
         this.mViewList.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mViewList.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mViewList.BottomSeparator = false;
         this.mViewList.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.mViewList.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TextRight;
         this.mViewList.CanHideToolbar = false;
         this.mViewList.CanShowButtonsTextOptions = false;
         this.mViewList.ControlIndex = 0;
         this.mViewList.Controls.Add(this.mList);
         this.mViewList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mViewList.Dock")));
         this.mViewList.DockPaddingExtend = 6;
         this.mViewList.Enabled = ((bool)(resources.GetObject("mViewList.Enabled")));
         this.mViewList.Font = ((System.Drawing.Font)(resources.GetObject("mViewList.Font")));
         this.mViewList.GapBetweenButtons = 4;
         this.mViewList.HasBorder = false;
         this.mViewList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mViewList.ImeMode")));
         this.mViewList.InsertControl = false;
         this.mViewList.LeftSeparator = false;
         this.mViewList.Location = ((System.Drawing.Point)(resources.GetObject("mViewList.Location")));
         this.mViewList.Name = "mViewList";
         this.mViewList.RightSeparator = false;
         this.mViewList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mViewList.RightToLeft")));
         this.mViewList.Size = ((System.Drawing.Size)(resources.GetObject("mViewList.Size")));
         this.mViewList.SlidingBtnText = "";
         this.mViewList.StyleEx = ((long)(0));
         this.mViewList.TabIndex = ((int)(resources.GetObject("mViewList.TabIndex")));
         this.mViewList.TabStyleButtons = false;
         this.mViewList.ToolbarProp = "";
         this.mViewList.TopSeparator = false;
         this.mViewList.ViewID = EvteTo.CustomControls.ViewID.None;
         this.mViewList.ViewType = EvteTo.CustomControls.ViewType.NoView;
         this.mViewList.Visible = ((bool)(resources.GetObject("mViewList.Visible")));
         // 
         // mList
         // 
         this.mList.AccessibleDescription = resources.GetString("mList.AccessibleDescription");
         this.mList.AccessibleName = resources.GetString("mList.AccessibleName");
         this.mList.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mList.Alignment")));
         this.mList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mList.Anchor")));
         this.mList.AntiAliasedText = false;
         this.mList.AutoResizeVertical = false;
         this.mList.AutoSize = false;
         this.mList.BackColor = System.Drawing.Color.White;
         this.mList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mList.BackgroundImage")));
         this.mList.CacheFilteredItems = false;
         this.mList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mList.CenterDraw = true;
         this.mList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mName,
            this.mType,
            this.mDesc,
            this.mDate});
         this.mList.ColumnsEx.Add(this.mName);
         this.mList.ColumnsEx.Add(this.mType);
         this.mList.ColumnsEx.Add(this.mDesc);
         this.mList.ColumnsEx.Add(this.mDate);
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
         this.mList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Standard;
         this.mList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mList.ImeMode")));
         this.mList.InsertItems = false;
         this.mList.IntegralHeight = false;
         this.mList.ItemHeight = 17;
         this.mList.LabelWrap = ((bool)(resources.GetObject("mList.LabelWrap")));
         this.mList.Loading = false;
         this.mList.Location = ((System.Drawing.Point)(resources.GetObject("mList.Location")));
         this.mList.MaxLengthInlineEditing = 80;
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
         this.mList.DoubleClick += new System.EventHandler(this.mList_DoubleClick);
         this.mList.SelectedIndexChanged += new System.EventHandler(this.mList_SelectedIndexChanged);
         // 
         // mName
         // 
         this.mName.AllowDuplicateText = false;
         this.mName.AntiAliasedText = false;
         this.mName.CanDrag = true;
         this.mName.CanEdit = true;
         this.mName.CanResize = true;
         this.mName.CanSort = true;
         this.mName.ColumnImage = null;
         this.mName.ColumnImageCount = 1;
         this.mName.ColumnImageCountEx = 1;
         this.mName.ColumnImageEx = null;
         this.mName.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mName.Custom = false;
         this.mName.Disabled = false;
         this.mName.HeaderImage = null;
         this.mName.Hidden = false;
         this.mName.ImageOffset = 4;
         this.mName.IntegralHeight = false;
         this.mName.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mName.LinkColor = System.Drawing.Color.Blue;
         this.mName.LinkLabel = false;
         this.mName.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mName.Tag = null;
         this.mName.Text = resources.GetString("mName.Text");
         this.mName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mName.TextAlign")));
         this.mName.TextBoxType = EvteTo.CustomControls.TextBoxType.Regular;
         this.mName.TransparentColor = System.Drawing.Color.Empty;
         this.mName.ValidateValue = false;
         this.mName.Width = ((int)(resources.GetObject("mName.Width")));
         this.mName.WidthEx = 200;
         // 
         // mType
         // 
         this.mType.AllowDuplicateText = false;
         this.mType.AntiAliasedText = false;
         this.mType.CanDrag = true;
         this.mType.CanEdit = false;
         this.mType.CanResize = true;
         this.mType.CanSort = true;
         this.mType.ColumnImage = null;
         this.mType.ColumnImageCount = 1;
         this.mType.ColumnImageCountEx = 1;
         this.mType.ColumnImageEx = null;
         this.mType.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mType.Custom = false;
         this.mType.Disabled = false;
         this.mType.HeaderImage = null;
         this.mType.Hidden = false;
         this.mType.ImageOffset = 4;
         this.mType.IntegralHeight = false;
         this.mType.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mType.LinkColor = System.Drawing.Color.Blue;
         this.mType.LinkLabel = false;
         this.mType.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mType.Tag = null;
         this.mType.Text = resources.GetString("mType.Text");
         this.mType.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mType.TextAlign")));
         this.mType.TextBoxType = EvteTo.CustomControls.TextBoxType.Regular;
         this.mType.TransparentColor = System.Drawing.Color.Empty;
         this.mType.ValidateValue = false;
         this.mType.Width = ((int)(resources.GetObject("mType.Width")));
         this.mType.WidthEx = 200;
         // 
         // mDesc
         // 
         this.mDesc.AllowDuplicateText = false;
         this.mDesc.AntiAliasedText = false;
         this.mDesc.CanDrag = true;
         this.mDesc.CanEdit = false;
         this.mDesc.CanResize = true;
         this.mDesc.CanSort = true;
         this.mDesc.ColumnImage = null;
         this.mDesc.ColumnImageCount = 1;
         this.mDesc.ColumnImageCountEx = 1;
         this.mDesc.ColumnImageEx = null;
         this.mDesc.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Text;
         this.mDesc.Custom = false;
         this.mDesc.Disabled = false;
         this.mDesc.HeaderImage = null;
         this.mDesc.Hidden = false;
         this.mDesc.ImageOffset = 4;
         this.mDesc.IntegralHeight = false;
         this.mDesc.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mDesc.LinkColor = System.Drawing.Color.Blue;
         this.mDesc.LinkLabel = false;
         this.mDesc.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mDesc.Tag = null;
         this.mDesc.Text = resources.GetString("mDesc.Text");
         this.mDesc.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mDesc.TextAlign")));
         this.mDesc.TextBoxType = EvteTo.CustomControls.TextBoxType.Regular;
         this.mDesc.TransparentColor = System.Drawing.Color.Empty;
         this.mDesc.ValidateValue = false;
         this.mDesc.Width = ((int)(resources.GetObject("mDesc.Width")));
         this.mDesc.WidthEx = 200;
         // 
         // mDate
         // 
         this.mDate.AllowDuplicateText = false;
         this.mDate.AntiAliasedText = false;
         this.mDate.CanDrag = true;
         this.mDate.CanEdit = false;
         this.mDate.CanResize = true;
         this.mDate.CanSort = true;
         this.mDate.ColumnImage = null;
         this.mDate.ColumnImageCount = 1;
         this.mDate.ColumnImageCountEx = 1;
         this.mDate.ColumnImageEx = null;
         this.mDate.ColumnStyle = EvteTo.CustomControls.ColumnStyle.Custom;
         this.mDate.Custom = false;
         this.mDate.Disabled = false;
         this.mDate.HeaderImage = null;
         this.mDate.Hidden = false;
         this.mDate.ImageOffset = 4;
         this.mDate.IntegralHeight = false;
         this.mDate.LinkBehavior = EvteTo.CustomControls.LinkBehavior.SystemDefault;
         this.mDate.LinkColor = System.Drawing.Color.Blue;
         this.mDate.LinkLabel = false;
         this.mDate.SortOrder = System.Windows.Forms.SortOrder.None;
         this.mDate.Tag = null;
         this.mDate.Text = resources.GetString("mDate.Text");
         this.mDate.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mDate.TextAlign")));
         this.mDate.TextBoxType = EvteTo.CustomControls.TextBoxType.Regular;
         this.mDate.TransparentColor = System.Drawing.Color.Empty;
         this.mDate.ValidateValue = false;
         this.mDate.Width = ((int)(resources.GetObject("mDate.Width")));
         this.mDate.WidthEx = 200;
         // 
         // CustomizationSpecificationManager
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Buttons.Add(this.mNewBtn);
         this.Buttons.Add(this.mImportBtn);
         this.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.TextBelow;
         this.CanHideToolbar = false;
         this.Controls.Add(this.mNewBtn);
         this.Controls.Add(this.mImportBtn);
         this.Controls.Add(this.mViewList);
         this.DockPadding.Top = 28;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.GapBetweenButtons = 0;
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "CustomizationSpecificationManager";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.Views.Add(this.mViewList);
         this.mViewList.ResumeLayout(false);
         this.ResumeLayout(false);

      }
#endregion

      /// <summary>
      /// The privilege is checked again on each double-click rather than read from the value cached
      /// at construction.
      /// </summary>
      private void mList_DoubleClick(object sender, EventArgs e)
      {
         Vmomi.ManagedEntity serverRoot = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         if (Helper.CheckPrivilegeOnEntity(serverRoot, PrivilegeId.VirtualMachine.Provisioning.ModifyCustSpecs))
         {
            EditSpecification();
         }
      }

      /// <summary>
      /// Runs on every selection change, so the button state and the selected name follow the list.
      /// </summary>
      private void mList_SelectedIndexChanged(object sender, EventArgs e)
      {
         EnableButtons(mList.SelectedItems.Count == 1);
         if (mList.SelectedItems.Count == 1)
         {
            mSelectedSpecification = mList.SelectedItems[0].Text;
         }
      }

      /// <summary>
      /// Enable/Disable buttons on the toolbar.
      /// </summary>
      /// <param name="bValidSelection">is there any valid selection.</param>
      public void EnableButtons(bool bValidSelection)
      {
         Vmomi.ManagedEntity serverRoot = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
         // The button state for both toolbar buttons comes from the privilege check on the
         // inventory root.
         EvteTo.CustomControls.ButtonState state = GetButtonState(Helper.CheckPrivilegeOnEntity(serverRoot, PrivilegeId.VirtualMachine.Provisioning.ModifyCustSpecs));

         mNewBtn.State = state;
         mImportBtn.State = state;
      }

      /// <summary>
      /// Returns the ButtonState to be applied to buttons.
      /// </summary>
      /// <returns></returns>
      protected EvteTo.CustomControls.ButtonState GetButtonState(bool enabled)
      {
         // An enabled button gets the Normal state and a disabled one gets Grayed.
         EvteTo.CustomControls.ButtonState state =
            enabled ? EvteTo.CustomControls.ButtonState.Normal : EvteTo.CustomControls.ButtonState.Grayed;
         return state;
      }

      /// <summary>
      /// fill in list items
      /// </summary>
      public void FillInList()
      {
         // Clearing first keeps a reload from appending a second copy of each row.
         mList.Items.Clear();
         // GetInfo returns the info records of all specs on the server; they are cast to the typed
         // array.
         Vmomi.CustomizationSpecInfoArray specArr = mSpecMgr.GetInfo() as Vmomi.CustomizationSpecInfoArray;
         foreach (Vmomi.CustomizationSpecInfo specInfo in specArr)
         {
            ListViewItem li = mList.AddItem(specInfo.Name, 0);
            mList.SetItemTag(li, specInfo);
            mList.AddSubItem(li, specInfo.Type, 0);
            // Newlines become spaces so that a multi-line description stays on one row of the
            // Description column.
            mList.AddSubItem(li, specInfo.Description.Replace("\n", " "), 0);
            // The timestamp is shown with the default ToString formatting of its type.
            mList.AddSubItem(li, specInfo.LastUpdateTime.ToString(), 0);
            mList.Items.Add(li);
         }
         // disable buttons, because nothing is selected
         this.EnableButtons(false);
      }

      /// <summary>
      /// compute the name with bin number .
      /// </summary>
      /// <param name="name">The name without bin number</param>
      /// <param name="advise">Is there an MessageBox to advise the name-changed</param>
      /// <returns>Name with bin number</returns>
      public string UniqueName(string name, bool advise)
      {
         // Starts at 1 so that the first suffixed name is "(2)". For example, if "Spec" exists the
         // loop tries "Spec(2)"; if that exists too it tries "Spec(3)" and returns the first name
         // the spec manager reports as free. The name stays unchanged when it is already free.
         int bin = 1;
         String newName = name;
         while (mSpecMgr.Exists(newName))
         {
            ++bin;
            newName = name + "(" + bin + ")";
         }
         // The warning appears only when the caller asks for it and the name actually changed.
         // RenameWarning is formatted with the requested name as {0} and the final name as {1}.
         if (advise && (newName != name))
         {
            string msg = Resource.GetString(ResourcePrefix + "RenameWarning");
            msg = String.Format(msg, name, newName);
            Dialogs.ShowWarning(
               msg,
               Resource.GetString(ResourcePrefix + "ErrorCaption"),
               MessageBoxButtons.OK,
               MessageBoxDefaultButton.Button1);
         }
         return newName;
      }

      /// <summary>
      /// Displays the properties page for a customization specification item.
      /// </summary>
      public void Properties()
      {
         // Any failure, including a server fault from Rename or Get, ends in an exception dialog
         // and skips the list refresh.
         try
         {
            // Get the ManagedEntity object
            Vmomi.CustomizationSpecInfo specInfo
               = mList.GetItemTag(mList.SelectedItems[0]) as Vmomi.CustomizationSpecInfo;
            // The old values are kept so that the rename and the description update run only for
            // fields that changed.
            string oldName = specInfo.Name;
            string oldDesc = specInfo.Description;
            string newName = null;
            string newDesc = null;
            Vmomi.CustomizationSpecItem specItem = null;

            using (CutomizationSpecProperties properties = new CutomizationSpecProperties( specInfo, mSpecMgr))
            {
               // Cancelling the dialog leaves the server untouched.
               if(properties.ShowDialog(this) != DialogResult.OK)
               {
                  return;
               }
               
               // The full item is fetched under the old name before any rename, so that a
               // description-only change still has an item to overwrite.
               specItem = mSpecMgr.Get(specInfo.Name);
               
               newName = properties.NameProperty.Trim();
               newDesc = properties.DescriptionProperty.Trim();
               if (oldName != newName)
               {
                  // The edited name is made unique, with a warning, before the rename. The item is
                  // then fetched again under its new name so that the later Overwrite targets the
                  // renamed spec.
                  newName = this.UniqueName(newName, true);
                  mSpecMgr.Rename(oldName, newName);
               
                  specItem = mSpecMgr.Get(newName);
               }
            }

            // The description change is sent with Overwrite after the dialog is closed.
            if (oldDesc != newDesc)
            {
               try
               {
                  specItem.Info.Description = newDesc;
                  mSpecMgr.Overwrite(specItem);
               }
               catch (Vmomi.Fault.ConcurrentAccess ex)
               {
                  // A concurrent change on the server is reported as a Yes/No warning that
                  // defaults to No.
                  Helper.ConsumeException(ex);

                  if (DialogResult.Yes == Dialogs.ShowWarning(
                     Resource.GetString(ResourcePrefix + "OverwriteWarning"),
                     Resource.GetString(ResourcePrefix + "ErrorCaption"),
                     MessageBoxButtons.YesNo,
                     MessageBoxDefaultButton.Button2))
                  {
                     // When the user confirms, ChangeVersion is cleared and the item is sent
                     // again.
                     specItem.Info.ChangeVersion = null;
                     mSpecMgr.Overwrite(specItem);
                  }

               }
            }
            // Reloads the list so that the new name and description appear.
            FillInList();

         }
         catch (Exception e)
         {
            Dialogs.ShowException(
               e,
               Resource.GetString(ResourcePrefix + "ErrorCaption"));
         }
      }

      /// <summary>
      /// Helper function for mSpecMgr.Create, it will use some name (which does not conflict 
      /// with exist spec) if the name is conflict with others.
      /// </summary>
      /// <param name="specItem"></param>
      private void CreateSpec(Vmomi.CustomizationSpecItem specItem)
      {
         // Retries Create until the server stops raising AlreadyExists. For example, with "Spec"
         // taken, the next tries are "Spec (1)" and then "Spec (2)". These names have a space
         // before the parenthesis, unlike the names from UniqueName. The name is written into the
         // item itself, so the caller's item ends up with the name that was accepted.
         int bin = 1;
         string baseName = specItem.Info.Name;
         while (true)
         {
            try
            {
               mSpecMgr.Create(specItem);
               break;
            }
            catch(Vmomi.Fault.AlreadyExists)
            {
               specItem.Info.Name = baseName + " (" + bin + ")";
               bin++;
            }
         }
      }

      /// <summary>
      /// Launches the wizard for creating a new customization specification.
      /// </summary>
      public void NewSpecification()
      {
         // Builds an empty item with blank name, description and type so that the wizard starts
         // from scratch.
         Vmomi.Vm.Customization.Specification specification = new Vmomi.Vm.Customization.Specification();
         Vmomi.CustomizationSpecInfo specInfo = new Vmomi.CustomizationSpecInfo();
         Vmomi.CustomizationSpecItem specItem = new Vmomi.CustomizationSpecItem();
         specItem.Info = specInfo;

         specInfo.Name = "";
         specInfo.Description = "";
         specInfo.Type = "";
         specItem.Spec = specification;

         using (WzCustomize wzCustomize = new WzCustomize(specItem))
         {
            wzCustomize.Owner = ParentForm;
            // The wizard fills specItem in place. The spec is created, and the list refreshed,
            // only when Run returns true.
            if (wzCustomize.Run(ParentForm))
            {
               CreateSpec(specItem);
               FillInList();
            }
         }
      }

      /// <summary>
      /// Launches the wizard for editing a customization specification.
      /// </summary>
      public void EditSpecification()
      {
         try
         {
            // Editing wizard

            // Get the customization specification
            Vmomi.CustomizationSpecInfo specInfo
               = mList.GetItemTag(mList.SelectedItems[0]) as Vmomi.CustomizationSpecInfo;
            // The row tag holds only the info record, so the full spec is fetched from the server
            // by name.
            Vmomi.CustomizationSpecItem specItem = mSpecMgr.Get(specInfo.Name);

            // check if the publicKey and privateKey equal, if they don't
            // we will notify the user and only allow him to re-enter
            // the password only
            bool publicKeyValid = Utilities.CheckPublicKey(mSpecMgr, specItem);
            bool continueOp = true;

            // Show a public key warning and let the user choose whether they
            // want to fix it or not
            if (!publicKeyValid)
            {
               // DisplayPublicKeyError returns whether the user wants to go on with the edit.
               continueOp = Utilities.DisplayPublicKeyError();
            }

            // Load the specification to the wizard
            if (continueOp)
            {
               using (WzCustomize wzCustomize = new WzCustomize(specItem))
               {
                  wzCustomize.Owner = ParentForm;
                  if (wzCustomize.Run(ParentForm))
                  {
                     try
                     {
                        // The wizard has changed specItem in place. Overwrite writes it back, and
                        // a concurrent change falls into the same confirm-and-retry path as in
                        // Properties.
                        mSpecMgr.Overwrite(specItem);
                     }
                     catch (Vmomi.Fault.ConcurrentAccess ex)
                     {
                        Helper.ConsumeException(ex);

                        if (DialogResult.Yes == Dialogs.ShowWarning(
                           Resource.GetString(ResourcePrefix + "OverwriteWarning"),
                           Resource.GetString(ResourcePrefix + "ErrorCaption"),
                           MessageBoxButtons.YesNo,
                           MessageBoxDefaultButton.Button2))
                        {
                           // The item is sent again without its ChangeVersion, but only after the
                           // user chooses Yes.
                           specItem.Info.ChangeVersion = null;
                           mSpecMgr.Overwrite(specItem);
                        }
                     }


                     // The list is refreshed after a completed wizard even if the user declined
                     // the overwrite.
                     FillInList();
                  }
               }
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(
               e,
               Resource.GetString(ResourcePrefix + "ErrorCaption"));
         }
      }

      /// <summary>
      /// Generates a copy of a customization specification.
      /// </summary>
      public void CopySpecification()
      {
         try
         {
            Vmomi.CustomizationSpecInfo specInfo
               = mList.GetItemTag(mList.SelectedItems[0]) as Vmomi.CustomizationSpecInfo;

            // The CopyName resource is used as a format string, with the source spec's name as
            // {0}.
            string newName = Resource.GetString(ResourcePrefix+"CopyName");
            newName  = string.Format(newName, specInfo.Name);

            // The copy name is made unique without a warning, since the user did not choose it.
            newName = UniqueName(newName, false);
            // The server makes the copy from the source name; only the list is refreshed locally.
            mSpecMgr.Duplicate(specInfo.Name, newName);
            FillInList();
         }
         catch (Exception e)
         {
            Dialogs.ShowException(
               e,
               Resource.GetString(ResourcePrefix + "ErrorCaption"));
         }
      }

      /// <summary>
      /// Deletes a customization specification.
      /// </summary>
      public void DeleteSpecification()
      {
         if (DialogResult.Yes == Dialogs.ShowWarning(
            Resource.GetString(ResourcePrefix+"DeleteWarning"),
            Resource.GetString(ResourcePrefix+"ErrorCaption"),
            MessageBoxButtons.YesNo,
            MessageBoxDefaultButton.Button2))
         {
            try
            {
               // Unlike the other operations, every selected row is deleted, not just the first.
               // If one Delete fails, the specs already deleted stay deleted and the list is not
               // refreshed.
               foreach (ListViewItem li in mList.SelectedItems)
               {
                  Vmomi.CustomizationSpecInfo specInfo
                     = mList.GetItemTag(li) as Vmomi.CustomizationSpecInfo;
                  mSpecMgr.Delete(specInfo.Name);
               }
               FillInList();
            }
            catch (Exception e)
            {
               Dialogs.ShowException(
                  e,
                  Resource.GetString(ResourcePrefix+"ErrorCaption"));
            }
         }
      }


      /// <summary>
      /// Rename the customization specification the the selected list element.
      /// </summary>
      /// <param name="newName">New name </param>
      public void RenameSpecification(string newName)
      {
         try
         {
            Vmomi.CustomizationSpecInfo specInfo
               = mList.GetItemTag(mList.SelectedItems[0]) as Vmomi.CustomizationSpecInfo;
            // A null name ends the rename with no server call.
            if (newName == null)
            {
               return;
            }
            // A taken name is replaced by a suffixed one, and the user is warned before the
            // rename.
            newName = UniqueName(newName, true);
            mSpecMgr.Rename(specInfo.Name, newName);
            FillInList();
         }
         catch (Exception e)
         {
            Dialogs.ShowException(
               e,
               Resource.GetString(ResourcePrefix + "ErrorCaption"));
         }

      }

      /// <summary>
      /// Displays the import wizard and allows the user to import a customization
      /// specification into the vCenter server.
      /// </summary>
      public void ImportSpecification()
      {
         try
         {
            // Display the test import wizard
            string filename = null;

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
               openFileDialog.DefaultExt = "xml";
               openFileDialog.Filter = Resource.GetString(
                  "ImageCustomization.Utilities.XmlFile");

               // Cancelling the file dialog ends the import with no list refresh.
               if (openFileDialog.ShowDialog(this) != DialogResult.OK)
               {
                  return;
               }

               // check if it's an .xml file
               string XML_FILE_EXTENSION = Resource.GetString(
                  "ImageCustomization.Utilities.XMLFileExtension");

               // The file name is trimmed and lowercased, then compared against the extension text
               // from resources. Other files are refused before anything is read.
               if (!openFileDialog.FileName.Trim().
                  ToLower().EndsWith(XML_FILE_EXTENSION))
               {
                  string msg = Resource.GetString(
                     "ImageCustomization.Utilities.NonXMLFileErr");

                  Dialogs.ShowError(msg,
                     Resource.GetString(
                     "ImageCustomization.Utilities.ImportErrorCaption"));

                  return;
               }

               filename = openFileDialog.FileName;
            }

            // get the xml string
            string fileContents = null;

            // The whole file is read into memory as one string for the server-side parse.
            using (StreamReader reader = new StreamReader(filename))
            {
               fileContents = reader.ReadToEnd();
            }

            // An empty file is reported and the import stops before any server call.
            if (fileContents.Length == 0)
            {
               string msg = Resource.GetString(
                  "ImageCustomization.Utilities.EmptyXMLFileErr");

               Dialogs.ShowError(msg,
                  Resource.GetString(
                  "ImageCustomization.Utilities.ImportErrorCaption"));

               return;
            }

            // we have an xml string, send it to the ws to validate
            Vmomi.CustomizationSpecItem specItem;
            try
            {
               // The server parses and validates the XML. Each fault type below leads to its own
               // message, and each one stops the import.
               specItem = mSpecMgr.XmlToSpecItem(fileContents);
            }
            catch (Vmomi.Fault.InvalidArgument e)
            {
               string errMsg = Resource.GetString(
                  ResourcePrefix + "XMLParseError");

               // The message is formatted with the name of the property the server rejected.
               errMsg = string.Format(errMsg, e.InvalidProperty.ToString());
               Dialogs.ShowError(
                  errMsg,
                  Resource.GetString(
                  "ImageCustomization.Utilities.ImportErrorCaption"));

               return;
            }
            catch (Vmomi.Fault.InvalidFormat)
            {
               Dialogs.ShowError(
                  Resource.GetString("ImageCustomization.Utilities.InvalidFormat"),
                  Resource.GetString(
                  "ImageCustomization.Utilities.ImportErrorCaption"));

               return;
            }
            catch (Vmomi.Fault.SystemError sysError)
            {
               string msg = sysError.Message;
               // A SystemError whose message text contains "InvalidFormat" is shown with the same
               // message as an InvalidFormat fault; any other SystemError appears as a general
               // exception.
               if (msg.Contains("InvalidFormat"))
               {
                  Dialogs.ShowError(
                     Resource.GetString("ImageCustomization.Utilities.InvalidFormat"),
                     Resource.GetString(
                     "ImageCustomization.Utilities.ImportErrorCaption"));
               }
               else
               {
                  Dialogs.ShowException(sysError,
                     Resource.GetString(
                     "ImageCustomization.Utilities.ImportErrorCaption"));
               }

               return;
            }

            bool publicKeyValid =
               Utilities.CheckPublicKey(mSpecMgr, specItem);

            if (!publicKeyValid)
            {
               // The user decides whether to leave the import or fix the spec in the wizard.
               bool continueOp = Utilities.DisplayPublicKeyError();

               // user decides to quit
               if (!continueOp)
               {
                  return;
               }

               // Let the user fix it
               using (WzCustomize wzCustomize = new WzCustomize(specItem))
               {
                  wzCustomize.Owner = ParentForm;
                  // Cancelling the corrective wizard ends the import without creating anything.
                  if(!wzCustomize.Run(ParentForm))
                  {
                     // Click cancel, bail out.
                     return;
                  }
               }
            }
            // A name clash with an existing spec is resolved by CreateSpec's suffixing, not
            // reported to the user.
            CreateSpec(specItem);
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e,
               Resource.GetString(
               "ImageCustomization.Utilities.ImportErrorCaption"));
         }
         // This runs after success and after a caught exception. The early returns inside the try
         // skip it.
         FillInList();
      }

      /// <summary>
      /// Exports a customization specification out to an xml file.
      /// </summary>
      public void ExportSpecification()
      {
         try
         {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
               saveFileDialog.DefaultExt = "xml";
               saveFileDialog.Filter = Resource.GetString(
                  "ImageCustomization.Utilities.XmlFile");

               // Cancelling the save dialog writes nothing.
               if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
               {
                  return;
               }

               // get the spec item
               Vmomi.CustomizationSpecInfo  specInfo
                  = mList.GetItemTag(mList.SelectedItems[0]) as Vmomi.CustomizationSpecInfo;
               // The current server copy is exported, not the info record cached in the row tag.
               Vmomi.CustomizationSpecItem  specItem = mSpecMgr.Get(specInfo.Name);

               // convert it to xml
               string xmlDoc = mSpecMgr.SpecItemToXml(specItem);

               // write xml doc to file
               FileStream fs = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.None);
               using (StreamWriter writer = new StreamWriter(fs))
               {
                  writer.Write(xmlDoc);
               }
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e,
               Resource.GetString(
               "ImageCustomization.Utilities.ExportErrorCaption"));
         }

      }

      /// <summary>
      /// Base handling runs first. The button IDs set in InitializeComponent then pick the action,
      /// and other IDs fall through with no action.
      /// </summary>
      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked (button);

         switch (button.ID)
         {
            case "New":
                NewSpecification();
                break;
            case "Import":
                ImportSpecification();
                break;
         }
      }

   }
}

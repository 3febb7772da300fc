namespace VpxClient.VMConfig.HWzInternals
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClientCommon.Util;
   using VpxClientCommon.WizardFramework;
   using VpxClient.Common.Localization;

   /// <summary>
   /// The first page of the add hardware wizard: the kinds of device the machine may get, each
   /// with its picture. Choosing one raises HardwareTypeSelectionChanged with the kind's page
   /// group as the sender; the wizard then asks the group whether the machine can take the
   /// device and threads its pages after this one. Next is enabled only for a kind the wizard
   /// took.
   /// </summary>
   internal class HWzTypePage : TocWzPage
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.Label mLblChoose;
      private System.Windows.Forms.ListView mListTypes;
      private System.Windows.Forms.ColumnHeader mColType;
      private System.Windows.Forms.ImageList mImages;

      /// <summary>The group the wizard took last; its pages follow this page.</summary>
      private DevicePageGroup mAccepted;
      private EventHandler mSelectionChanged;

      public HWzTypePage()
      {
         InitializeComponent();
      }

      public HWzTypePage(TocWizard myBoss)
         : base(myBoss)
      {
         InitializeComponent();
         mTitle = Resource.GetString("HWz.TypePage.Title");
         mSubtitle = Resource.GetString("HWz.TypePage.SubTitle");
         mTocEntry = Resource.GetString("HWz.TypePage.TocEntry");
         mSummaryOption = Resource.GetString("HWz.TypePage.SummaryType");
      }

      /// <summary>Raised when the user chooses a kind of device; the sender is its page group.</summary>
      public event EventHandler HardwareTypeSelectionChanged
      {
         add { mSelectionChanged += value; }
         remove { mSelectionChanged -= value; }
      }

      /// <summary>Lists a kind of device: its name, its page group and its picture.</summary>
      public void AddListViewItem(string name, object group, Image bitmap)
      {
         int imageIndex = -1;
         if (bitmap != null)
         {
            mImages.Images.Add(bitmap);
            imageIndex = mImages.Images.Count - 1;
         }
         ListViewItem item = new ListViewItem(name, imageIndex);
         item.Tag = group;
         mListTypes.Items.Add(item);
      }

      public override void OnActivate()
      {
         base.OnActivate();
         DevicePageGroup selected = SelectedGroup;
         mWizard.NextEnabled = selected != null && selected == mAccepted;
         mListTypes.Focus();
      }

      public override PageValidationResult ValidateData()
      {
         DevicePageGroup selected = SelectedGroup;
         if (selected == null || selected != mAccepted)
         {
            Dialogs.ShowError(Resource.GetString("HWz.TypePage.NoSelection"), mTitle);
            return PageValidationResult.Invalid;
         }
         return PageValidationResult.Success;
      }

      public override void AddSummaryItems(ListView list)
      {
         if (mAccepted != null)
         {
            mSummaryValue = mAccepted.DisplayName;
            base.AddSummaryItems(list);
         }
      }

      private DevicePageGroup SelectedGroup
      {
         get
         {
            if (mListTypes.SelectedItems.Count == 0)
            {
               return null;
            }
            return mListTypes.SelectedItems[0].Tag as DevicePageGroup;
         }
      }

      /// <summary>
      /// The wizard enables Next when it takes a new kind; a kind it took before stays taken.
      /// </summary>
      private void OnSelectedIndexChanged(object sender, EventArgs e)
      {
         DevicePageGroup group = SelectedGroup;
         if (group == null)
         {
            return;
         }
         bool wasAccepted = group == mAccepted;
         mWizard.NextEnabled = false;
         EventHandler handler = mSelectionChanged;
         if (handler != null)
         {
            handler(group, EventArgs.Empty);
         }
         if (mWizard.NextEnabled || wasAccepted)
         {
            mAccepted = group;
            mWizard.NextEnabled = true;
         }
      }

      private void OnItemActivate(object sender, EventArgs e)
      {
         if (SelectedGroup != null && SelectedGroup == mAccepted)
         {
            ((HWz)mWizard).FocusNext();
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.mLblChoose = new System.Windows.Forms.Label();
         this.mListTypes = new System.Windows.Forms.ListView();
         this.mColType = new System.Windows.Forms.ColumnHeader();
         this.mImages = new System.Windows.Forms.ImageList(this.components);
         this.SuspendLayout();
         // 
         // mLblChoose
         // 
         this.mLblChoose.Location = new System.Drawing.Point(8, 8);
         this.mLblChoose.Name = "mLblChoose";
         this.mLblChoose.Size = new System.Drawing.Size(440, 20);
         this.mLblChoose.Text = Resource.GetString("HWz.TypePage.Choose");
         // 
         // mImages
         // 
         this.mImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.mImages.ImageSize = new System.Drawing.Size(16, 16);
         // 
         // mListTypes
         // 
         this.mListTypes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mListTypes.Columns.Add(this.mColType);
         this.mListTypes.FullRowSelect = true;
         this.mListTypes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
         this.mListTypes.HideSelection = false;
         this.mListTypes.Location = new System.Drawing.Point(8, 32);
         this.mListTypes.MultiSelect = false;
         this.mListTypes.Name = "mListTypes";
         this.mListTypes.Size = new System.Drawing.Size(300, 260);
         this.mListTypes.SmallImageList = this.mImages;
         this.mListTypes.View = System.Windows.Forms.View.Details;
         this.mListTypes.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
         this.mListTypes.ItemActivate += new System.EventHandler(this.OnItemActivate);
         // 
         // mColType
         // 
         this.mColType.Width = 276;
         // 
         // HWzTypePage
         // 
         this.Controls.Add(this.mListTypes);
         this.Controls.Add(this.mLblChoose);
         this.Name = "HWzTypePage";
         this.Size = new System.Drawing.Size(460, 300);
         this.ResumeLayout(false);
      }
      #endregion
   }
}

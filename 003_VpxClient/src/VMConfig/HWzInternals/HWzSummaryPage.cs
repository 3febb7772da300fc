/*
 * Shows the wizard's closing summary page, built on TocSummaryPage, with one added label. All
 * layout, text and accessibility values for the inherited intro text, summary list and columns,
 * and for the new label, are read from this type's resources in InitializeComponent. The
 * constructor that takes the wizard also fills the inherited title, subtitle and table-of-contents
 * strings from the localized resource table.
 */
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;


namespace VpxClient.VMConfig.HWzInternals
{
   /// <summary>
   /// An page that displays a list of configuration selections
   /// </summary>
   /// <purpose>
   /// Defines a generic page that displays a summary of the options that
   /// have been chosen using a wizard interface.
   /// </purpose>
   public class HWzSummaryPage : TocSummaryPage
   {
      /// <summary>
      /// Created and added to Controls in InitializeComponent; all of its properties, its text
      /// included, come from resources.
      /// </summary>
      private System.Windows.Forms.Label staticLabelClickFinish;
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Parameterless form for designer use: it skips LoadStrings, so the title fields keep
      /// whatever the base class gives them.
      /// </summary>
      public HWzSummaryPage()
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();
      }

      /// <summary>
      /// Passes the wizard to the base page, builds the controls, then replaces the inherited title
      /// strings with localized ones.
      /// </summary>
      public HWzSummaryPage(TocWizard myBoss)
         : base(myBoss)
      {
         // This call is required by the Windows Form Designer.
         InitializeComponent();

         // Internationalize labels
         LoadStrings();
      }

      private void LoadStrings()
      {
         // mTitle, mSubtitle and mTocEntry are inherited fields; this page only assigns them.
         this.mTitle = Resource.GetString("HWz.SummaryPage.Title");
         this.mSubtitle = Resource.GetString("HWz.SummaryPage.SubTitle");
         this.mTocEntry = Resource.GetString("HWz.SummaryPage.SubTitleTocEntry");

      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         // Runs whether disposing is true or false, so the base page always releases its own
         // resources.
         base.Dispose(disposing);
      }

      #region Designer code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HWzSummaryPage));
         this.staticLabelClickFinish = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mIntro1
         // 
         this.mIntro1.Location = ((System.Drawing.Point)(resources.GetObject("mIntro1.Location")));
         this.mIntro1.Name = "mIntro1";
         this.mIntro1.Text = resources.GetString("mIntro1.Text");
         // 
         // mSummaryList
         // 
         this.mSummaryList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            ((System.Windows.Forms.ListViewItem)(resources.GetObject("mSummaryList.Items")))});
         this.mSummaryList.Location = ((System.Drawing.Point)(resources.GetObject("mSummaryList.Location")));
         this.mSummaryList.Name = "mSummaryList";
         this.mSummaryList.Size = ((System.Drawing.Size)(resources.GetObject("mSummaryList.Size")));
         // 
         // mOptionsColumn
         // 
         this.mOptionsColumn.Width = ((int)(resources.GetObject("mOptionsColumn.Width")));
         // 
         // mValuesColumn
         // 
         this.mValuesColumn.Width = ((int)(resources.GetObject("mValuesColumn.Width")));
         // 
         // staticLabelClickFinish
         // 
         this.staticLabelClickFinish.AccessibleDescription = resources.GetString("staticLabelClickFinish.AccessibleDescription");
         this.staticLabelClickFinish.AccessibleName = resources.GetString("staticLabelClickFinish.AccessibleName");
         this.staticLabelClickFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelClickFinish.Anchor")));
         this.staticLabelClickFinish.AutoSize = ((bool)(resources.GetObject("staticLabelClickFinish.AutoSize")));
         this.staticLabelClickFinish.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelClickFinish.Dock")));
         this.staticLabelClickFinish.Enabled = ((bool)(resources.GetObject("staticLabelClickFinish.Enabled")));
         this.staticLabelClickFinish.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelClickFinish.Font")));
         this.staticLabelClickFinish.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelClickFinish.Image")));
         this.staticLabelClickFinish.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelClickFinish.ImageAlign")));
         this.staticLabelClickFinish.ImageIndex = ((int)(resources.GetObject("staticLabelClickFinish.ImageIndex")));
         this.staticLabelClickFinish.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelClickFinish.ImeMode")));
         this.staticLabelClickFinish.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelClickFinish.Location")));
         this.staticLabelClickFinish.Name = "staticLabelClickFinish";
         this.staticLabelClickFinish.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelClickFinish.RightToLeft")));
         this.staticLabelClickFinish.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelClickFinish.Size")));
         this.staticLabelClickFinish.TabIndex = ((int)(resources.GetObject("staticLabelClickFinish.TabIndex")));
         this.staticLabelClickFinish.Text = resources.GetString("staticLabelClickFinish.Text");
         this.staticLabelClickFinish.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelClickFinish.TextAlign")));
         this.staticLabelClickFinish.Visible = ((bool)(resources.GetObject("staticLabelClickFinish.Visible")));
         // 
         // HWzSummaryPage
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.staticLabelClickFinish);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "HWzSummaryPage";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.Controls.SetChildIndex(this.staticLabelClickFinish, 0);
         this.Controls.SetChildIndex(this.mIntro1, 0);
         this.Controls.SetChildIndex(this.mSummaryList, 0);
         this.ResumeLayout(false);

      }
      #endregion

   }

}

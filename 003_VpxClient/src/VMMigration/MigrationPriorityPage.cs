/*
 * A wizard page that offers a choice between high and low migration priority with two radio
 * buttons, whose text and layout come from resources. HighPriority reads and sets the choice, and
 * AddSummaryItems reports it on the wizard's summary page.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;

namespace VpxClient.VMMigration
{
   /// <summary>
   /// MigrationPriorityPage displays the Priority radio buttons.
   /// </summary>
   public class MigrationPriorityPage : TocWzPage
   {
      private RadioButton mRadioButtonHighPriority;
      private RadioButton mRadioButtonLowPriority;
      private Label label1;
      private Label label2;
      private Label label3;
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// The getter returns false before the buttons exist. The setter sets both buttons so exactly
      /// one is checked.
      /// </summary>
      public bool HighPriority
      {
         get { return mRadioButtonHighPriority != null && mRadioButtonHighPriority.Checked; }
         set { mRadioButtonHighPriority.Checked = value;
               mRadioButtonLowPriority.Checked = !value; }
      }

      public MigrationPriorityPage()
      {
         InitializeComponent();

         LoadString();
      }

      /// <summary>
      /// Only this constructor assigns mPageContextID; the parameterless one leaves the base class
      /// value.
      /// </summary>
      public MigrationPriorityPage(TocWizard myBoss)
         : base(myBoss)
      {
         InitializeComponent();

         LoadString();

         mPageContextID = 1140;
      }

      /// <summary>
      /// Called after InitializeComponent in both constructors to set the page's title, subtitle
      /// and table-of-contents entry.
      /// </summary>
      private void LoadString()
      {
         mTitle = Resource.GetString("VMMigration.MigrationPriorityPage.MigrationPriority");
         mSubtitle = Resource.GetString("VMMigration.MigrationPriorityPage.DestinationHost");
         mTocEntry = Resource.GetString("VMMigration.MigrationPriorityPage.MigrationPriority");
      }

      protected override void Dispose(bool disposing)
      {
         // components is disposed only on an explicit Dispose, not from a finalizer.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = 
            new System.Resources.ResourceManager(
               typeof(MigrationPriorityPage));
          this.mRadioButtonHighPriority = new System.Windows.Forms.RadioButton();
          this.mRadioButtonLowPriority = new System.Windows.Forms.RadioButton();
          this.label1 = new System.Windows.Forms.Label();
          this.label2 = new System.Windows.Forms.Label();
          this.label3 = new System.Windows.Forms.Label();
          this.SuspendLayout();
          // 
          // mRadioButtonHighPriority
          // 
          this.mRadioButtonHighPriority.AccessibleDescription = resources.GetString("mRadioButtonHighPriority.AccessibleDescription");
          this.mRadioButtonHighPriority.AccessibleName = resources.GetString("mRadioButtonHighPriority.AccessibleName");
          this.mRadioButtonHighPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonHighPriority.Anchor")));
          this.mRadioButtonHighPriority.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonHighPriority.Appearance")));
          this.mRadioButtonHighPriority.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonHighPriority.BackgroundImage")));
          this.mRadioButtonHighPriority.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonHighPriority.CheckAlign")));
          this.mRadioButtonHighPriority.Checked = true;
          this.mRadioButtonHighPriority.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonHighPriority.Dock")));
          this.mRadioButtonHighPriority.Enabled = ((bool)(resources.GetObject("mRadioButtonHighPriority.Enabled")));
          this.mRadioButtonHighPriority.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonHighPriority.FlatStyle")));
          this.mRadioButtonHighPriority.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonHighPriority.Font")));
          this.mRadioButtonHighPriority.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonHighPriority.Image")));
          this.mRadioButtonHighPriority.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonHighPriority.ImageAlign")));
          this.mRadioButtonHighPriority.ImageIndex = ((int)(resources.GetObject("mRadioButtonHighPriority.ImageIndex")));
          this.mRadioButtonHighPriority.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonHighPriority.ImeMode")));
          this.mRadioButtonHighPriority.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonHighPriority.Location")));
          this.mRadioButtonHighPriority.Name = "mRadioButtonHighPriority";
          this.mRadioButtonHighPriority.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonHighPriority.RightToLeft")));
          this.mRadioButtonHighPriority.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonHighPriority.Size")));
          this.mRadioButtonHighPriority.TabIndex = ((int)(resources.GetObject("mRadioButtonHighPriority.TabIndex")));
          this.mRadioButtonHighPriority.TabStop = true;
          this.mRadioButtonHighPriority.Text = resources.GetString("mRadioButtonHighPriority.Text");
          this.mRadioButtonHighPriority.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonHighPriority.TextAlign")));
          this.mRadioButtonHighPriority.Visible = ((bool)(resources.GetObject("mRadioButtonHighPriority.Visible")));
          // 
          // mRadioButtonLowPriority
          // 
          this.mRadioButtonLowPriority.AccessibleDescription = resources.GetString("mRadioButtonLowPriority.AccessibleDescription");
          this.mRadioButtonLowPriority.AccessibleName = resources.GetString("mRadioButtonLowPriority.AccessibleName");
          this.mRadioButtonLowPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonLowPriority.Anchor")));
          this.mRadioButtonLowPriority.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonLowPriority.Appearance")));
          this.mRadioButtonLowPriority.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonLowPriority.BackgroundImage")));
          this.mRadioButtonLowPriority.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonLowPriority.CheckAlign")));
          this.mRadioButtonLowPriority.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonLowPriority.Dock")));
          this.mRadioButtonLowPriority.Enabled = ((bool)(resources.GetObject("mRadioButtonLowPriority.Enabled")));
          this.mRadioButtonLowPriority.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonLowPriority.FlatStyle")));
          this.mRadioButtonLowPriority.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonLowPriority.Font")));
          this.mRadioButtonLowPriority.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonLowPriority.Image")));
          this.mRadioButtonLowPriority.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonLowPriority.ImageAlign")));
          this.mRadioButtonLowPriority.ImageIndex = ((int)(resources.GetObject("mRadioButtonLowPriority.ImageIndex")));
          this.mRadioButtonLowPriority.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonLowPriority.ImeMode")));
          this.mRadioButtonLowPriority.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonLowPriority.Location")));
          this.mRadioButtonLowPriority.Name = "mRadioButtonLowPriority";
          this.mRadioButtonLowPriority.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonLowPriority.RightToLeft")));
          this.mRadioButtonLowPriority.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonLowPriority.Size")));
          this.mRadioButtonLowPriority.TabIndex = ((int)(resources.GetObject("mRadioButtonLowPriority.TabIndex")));
          this.mRadioButtonLowPriority.Text = resources.GetString("mRadioButtonLowPriority.Text");
          this.mRadioButtonLowPriority.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonLowPriority.TextAlign")));
          this.mRadioButtonLowPriority.Visible = ((bool)(resources.GetObject("mRadioButtonLowPriority.Visible")));
          // 
          // label1
          // 
          this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
          this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
          this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
          this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
          this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
          this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
          this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
          this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
          this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
          this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
          this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
          this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
          this.label1.Name = "label1";
          this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
          this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
          this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
          this.label1.Text = resources.GetString("label1.Text");
          this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
          this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
          // 
          // label2
          // 
          this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
          this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
          this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
          this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
          this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
          this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
          this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
          this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
          this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
          this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
          this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
          this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
          this.label2.Name = "label2";
          this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
          this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
          this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
          this.label2.Text = resources.GetString("label2.Text");
          this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
          this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
          // 
          // label3
          // 
          this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
          this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
          this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
          this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
          this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
          this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
          this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
          this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
          this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
          this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
          this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
          this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
          this.label3.Name = "label3";
          this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
          this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
          this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
          this.label3.Text = resources.GetString("label3.Text");
          this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
          this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
          // 
          // $this
          // 
          this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
          this.AccessibleName = resources.GetString("$this.AccessibleName");
          this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
          this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
          this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
          this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
          this.Controls.Add(this.label3);
          this.Controls.Add(this.label2);
          this.Controls.Add(this.label1);
          this.Controls.Add(this.mRadioButtonLowPriority);
          this.Controls.Add(this.mRadioButtonHighPriority);
          this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
          this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
          this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
          this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
          this.Name = "MigrationPriorityPage";
          this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
          this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
          this.ResumeLayout(false);

      }

      /// <summary>
      /// AddSummaryItems generates the data visible on the SUMMARY page of the wizard.
      /// </summary>
      /// <param name="list"></param>
      public override void AddSummaryItems(ListView list)
      {
         ListViewItem lvi = list.Items.Add(Resource.GetString("VMMigration.MigrationPriorityPage.MigrationPriority"));
         // Reads the button state when the summary is built, so the summary reflects the current
         // choice.
         if (HighPriority)
            lvi.SubItems.Add(Resource.GetString("VMMigration.MigrationPriorityPage.High"));
         else
            lvi.SubItems.Add(Resource.GetString("VMMigration.MigrationPriorityPage.Low"));
      }
   }
}

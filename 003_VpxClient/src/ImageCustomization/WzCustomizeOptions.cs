/*
 * A wizard page holding the Windows customization options: a new-SID checkbox and a delete-users
 * checkbox that stays hidden. OnActivate copies ChangeSID and DeleteAccounts from the wizard's
 * spec options, cast to WinOptions, into the two checkboxes. ValidateData writes both back to that
 * same options object. AddSummaryItems reads the SID checkbox state to build the summary.
 * SetGuestOS shows or hides the SID controls by guest type.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Vmomi.Vm.Customization;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;


namespace VpxClient.ImageCustomization
{
/// <summary>
/// Summary description for WzCustomizeOptions.
/// </summary>
public class WzCustomizeOptions : TocWzPage
{
   private CheckBox mCheckNewSID;
   private CheckBox mCheckDeleteUsers;
   private Label labelSID;
   private Label labelDelete;

   private System.ComponentModel.Container components = null;
   private bool mIsLinux;

   public WzCustomizeOptions(TocWizard wizard) : base(wizard)
   {
      InitializeComponent();
      mTitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeOptions.Title");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeOptions.SubTitle");
      mTocEntry = mTitle;
      mPageContextID = 1120;

      // These run after InitializeComponent, so they override whatever Visible value the resources
      // gave the delete-users controls.
      mCheckDeleteUsers.Visible = false;
      labelDelete.Visible = false; 
   }

   /// <summary>
   /// A Linux guest hides the SID checkbox and its label, and any other guest type shows them
   /// again, so the call can be repeated when the guest type changes.
   /// </summary>
   public void SetGuestOS(GuestOSType type) {
      mIsLinux = (type == GuestOSType.Linux);
      mCheckNewSID.Visible = (!mIsLinux); 
      labelSID.Visible = (!mIsLinux); 

      // we do not support delete users option in 4.0
      mCheckDeleteUsers.Visible = false;
      labelDelete.Visible = false; 
   }
   
   #region TocWzPage overrides

   public override void OnActivate() {
      mCheckNewSID.Focus();
   
      // The wizard and options casts lie outside the try, so only failures while reading the two
      // flags reach the error dialog.
      WzCustomize wzCust = (WzCustomize) mWizard;
      WinOptions opt = (WinOptions) wzCust.SpecData.Options;
      try {
        mCheckNewSID.Checked = opt.ChangeSID;

        // Delete Accounts not supported in 4.0
        mCheckDeleteUsers.Checked = opt.DeleteAccounts;
      }
      catch
      {
        // Any exception while reading shows the error with the page title, and the checkboxes keep
        // their earlier state, such as the designer's checked SID default.
        Dialogs.ShowError(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
      }
   }

   /// <summary>
   /// This always returns OK and writes into the shared spec options object, so the values reach
   /// the wizard without a copy step.
   /// </summary>
   public override PageValidationResult ValidateData() {
      WzCustomize wzCust = (WzCustomize) mWizard;
      WinOptions opt = (WinOptions) wzCust.SpecData.Options;
      opt.ChangeSID = mCheckNewSID.Checked;
      opt.DeleteAccounts = mCheckDeleteUsers.Checked;      
      return PageValidationResult.OK;
   }

   #endregion

   public override void AddSummaryItems(ListView list) {
      // A summary row is added only for a checked SID box, so an unchecked box adds no row.
      if (mCheckNewSID.Checked) {
         ListViewItem item = new ListViewItem(
            VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeOptions.Summary1"));            
         item.SubItems.Add(VpxClient.Common.Localization.Resource.GetString("true"));
         list.Items.Add(item);
      }

      // we do not support delete users option in 4.0
   }

   protected override void Dispose( bool disposing )
   {
      if(disposing && components != null)
      {
         components.Dispose();
      }
      base.Dispose( disposing );
   }

   #region Component Designer generated code
   private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzCustomizeOptions));
      mCheckNewSID = new CheckBox();
      this.mCheckDeleteUsers = new System.Windows.Forms.CheckBox();
      this.labelSID = new System.Windows.Forms.Label();
      this.labelDelete = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // mCheckNewSID
      // 
      this.mCheckNewSID.AccessibleDescription = resources.GetString("mCheckNewSID.AccessibleDescription");
      this.mCheckNewSID.AccessibleName = resources.GetString("mCheckNewSID.AccessibleName");
      this.mCheckNewSID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckNewSID.Anchor")));
      this.mCheckNewSID.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckNewSID.Appearance")));
      this.mCheckNewSID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckNewSID.BackgroundImage")));
      this.mCheckNewSID.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckNewSID.CheckAlign")));
      this.mCheckNewSID.Checked = true;
      this.mCheckNewSID.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mCheckNewSID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckNewSID.Dock")));
      this.mCheckNewSID.Enabled = ((bool)(resources.GetObject("mCheckNewSID.Enabled")));
      this.mCheckNewSID.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckNewSID.FlatStyle")));
      this.mCheckNewSID.Font = ((System.Drawing.Font)(resources.GetObject("mCheckNewSID.Font")));
      this.mCheckNewSID.Image = ((System.Drawing.Image)(resources.GetObject("mCheckNewSID.Image")));
      this.mCheckNewSID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckNewSID.ImageAlign")));
      this.mCheckNewSID.ImageIndex = ((int)(resources.GetObject("mCheckNewSID.ImageIndex")));
      this.mCheckNewSID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckNewSID.ImeMode")));
      this.mCheckNewSID.Location = ((System.Drawing.Point)(resources.GetObject("mCheckNewSID.Location")));
      this.mCheckNewSID.Name = "mCheckNewSID";
      this.mCheckNewSID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckNewSID.RightToLeft")));
      this.mCheckNewSID.Size = ((System.Drawing.Size)(resources.GetObject("mCheckNewSID.Size")));
      this.mCheckNewSID.TabIndex = ((int)(resources.GetObject("mCheckNewSID.TabIndex")));
      this.mCheckNewSID.Text = resources.GetString("mCheckNewSID.Text");
      this.mCheckNewSID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckNewSID.TextAlign")));
      this.mCheckNewSID.Visible = ((bool)(resources.GetObject("mCheckNewSID.Visible")));
      // 
      // mCheckDeleteUsers
      // 
      this.mCheckDeleteUsers.AccessibleDescription = resources.GetString("mCheckDeleteUsers.AccessibleDescription");
      this.mCheckDeleteUsers.AccessibleName = resources.GetString("mCheckDeleteUsers.AccessibleName");
      this.mCheckDeleteUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCheckDeleteUsers.Anchor")));
      this.mCheckDeleteUsers.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mCheckDeleteUsers.Appearance")));
      this.mCheckDeleteUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCheckDeleteUsers.BackgroundImage")));
      this.mCheckDeleteUsers.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckDeleteUsers.CheckAlign")));
      this.mCheckDeleteUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCheckDeleteUsers.Dock")));
      this.mCheckDeleteUsers.Enabled = ((bool)(resources.GetObject("mCheckDeleteUsers.Enabled")));
      this.mCheckDeleteUsers.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mCheckDeleteUsers.FlatStyle")));
      this.mCheckDeleteUsers.Font = ((System.Drawing.Font)(resources.GetObject("mCheckDeleteUsers.Font")));
      this.mCheckDeleteUsers.Image = ((System.Drawing.Image)(resources.GetObject("mCheckDeleteUsers.Image")));
      this.mCheckDeleteUsers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckDeleteUsers.ImageAlign")));
      this.mCheckDeleteUsers.ImageIndex = ((int)(resources.GetObject("mCheckDeleteUsers.ImageIndex")));
      this.mCheckDeleteUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCheckDeleteUsers.ImeMode")));
      this.mCheckDeleteUsers.Location = ((System.Drawing.Point)(resources.GetObject("mCheckDeleteUsers.Location")));
      this.mCheckDeleteUsers.Name = "mCheckDeleteUsers";
      this.mCheckDeleteUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCheckDeleteUsers.RightToLeft")));
      this.mCheckDeleteUsers.Size = ((System.Drawing.Size)(resources.GetObject("mCheckDeleteUsers.Size")));
      this.mCheckDeleteUsers.TabIndex = ((int)(resources.GetObject("mCheckDeleteUsers.TabIndex")));
      this.mCheckDeleteUsers.Text = resources.GetString("mCheckDeleteUsers.Text");
      this.mCheckDeleteUsers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mCheckDeleteUsers.TextAlign")));
      this.mCheckDeleteUsers.Visible = ((bool)(resources.GetObject("mCheckDeleteUsers.Visible")));
      // 
      // labelSID
      // 
      this.labelSID.AccessibleDescription = resources.GetString("labelSID.AccessibleDescription");
      this.labelSID.AccessibleName = resources.GetString("labelSID.AccessibleName");
      this.labelSID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelSID.Anchor")));
      this.labelSID.AutoSize = ((bool)(resources.GetObject("labelSID.AutoSize")));
      this.labelSID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelSID.Dock")));
      this.labelSID.Enabled = ((bool)(resources.GetObject("labelSID.Enabled")));
      this.labelSID.Font = ((System.Drawing.Font)(resources.GetObject("labelSID.Font")));
      this.labelSID.Image = ((System.Drawing.Image)(resources.GetObject("labelSID.Image")));
      this.labelSID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSID.ImageAlign")));
      this.labelSID.ImageIndex = ((int)(resources.GetObject("labelSID.ImageIndex")));
      this.labelSID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelSID.ImeMode")));
      this.labelSID.Location = ((System.Drawing.Point)(resources.GetObject("labelSID.Location")));
      this.labelSID.Name = "labelSID";
      this.labelSID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelSID.RightToLeft")));
      this.labelSID.Size = ((System.Drawing.Size)(resources.GetObject("labelSID.Size")));
      this.labelSID.TabIndex = ((int)(resources.GetObject("labelSID.TabIndex")));
      this.labelSID.Text = resources.GetString("labelSID.Text");
      this.labelSID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelSID.TextAlign")));
      this.labelSID.Visible = ((bool)(resources.GetObject("labelSID.Visible")));
      // 
      // labelDelete
      // 
      this.labelDelete.AccessibleDescription = resources.GetString("labelDelete.AccessibleDescription");
      this.labelDelete.AccessibleName = resources.GetString("labelDelete.AccessibleName");
      this.labelDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDelete.Anchor")));
      this.labelDelete.AutoSize = ((bool)(resources.GetObject("labelDelete.AutoSize")));
      this.labelDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDelete.Dock")));
      this.labelDelete.Enabled = ((bool)(resources.GetObject("labelDelete.Enabled")));
      this.labelDelete.Font = ((System.Drawing.Font)(resources.GetObject("labelDelete.Font")));
      this.labelDelete.Image = ((System.Drawing.Image)(resources.GetObject("labelDelete.Image")));
      this.labelDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDelete.ImageAlign")));
      this.labelDelete.ImageIndex = ((int)(resources.GetObject("labelDelete.ImageIndex")));
      this.labelDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDelete.ImeMode")));
      this.labelDelete.Location = ((System.Drawing.Point)(resources.GetObject("labelDelete.Location")));
      this.labelDelete.Name = "labelDelete";
      this.labelDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDelete.RightToLeft")));
      this.labelDelete.Size = ((System.Drawing.Size)(resources.GetObject("labelDelete.Size")));
      this.labelDelete.TabIndex = ((int)(resources.GetObject("labelDelete.TabIndex")));
      this.labelDelete.Text = resources.GetString("labelDelete.Text");
      this.labelDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDelete.TextAlign")));
      this.labelDelete.Visible = ((bool)(resources.GetObject("labelDelete.Visible")));
      // 
      // WzCustomizeOptions
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(labelDelete);
      this.Controls.Add(labelSID);
      this.Controls.Add(mCheckDeleteUsers);
      this.Controls.Add(mCheckNewSID);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "WzCustomizeOptions";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      this.ResumeLayout(false);

   }
   #endregion
}
}

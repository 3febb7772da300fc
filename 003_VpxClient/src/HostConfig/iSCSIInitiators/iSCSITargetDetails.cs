/*
 * A details panel that extends the SCSI target view with alias, name and LUN-count fields. The
 * constructor builds the layout from localized resources, which also repositions the inherited LUN
 * list and link label. Callers then fill the fields through the three setters.
 */
using System.Drawing;
using System.Security.Permissions;
using EvteTo.CustomControls;

namespace VpxClient.HostConfig.iSCSIInitiators
{
   public class iSCSITargetDetails : VpxClient.HostConfig.SCSITargetDetails
   {

       #region Windows Forms Designer generated code
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private EvteTo.CustomControls.LabelEx miSCSIAliasLabel;
      private System.Windows.Forms.Label staticAlias;
      private System.Windows.Forms.Label staticName;
      private System.Windows.Forms.Label mTargetLUNCountLabel;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox miSCSINameLabel;

      private System.ComponentModel.Container components = null;
      public iSCSITargetDetails()
      {
         // The base constructor has already run here, which matters because this call moves the
         // inherited mLunList and mHideLunsLinkLabel.
         InitializeComponent();
      }

      public void SetAlias(string sAlias)
      {
         miSCSIAliasLabel.Text = sAlias;
      }

      public void SetName(string sName)
      {
         // The name is shown in a read-only, borderless TextBox rather than a Label.
         miSCSINameLabel.Text = sName;
      }

      public void SetLUNCount(int nLUNCount)
      {
         // There is no range check, so any int is shown, formatted with the current culture (12
         // shows "12").
         mTargetLUNCountLabel.Text = nLUNCount.ToString();
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // This file never assigns components, so it stays null here.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(iSCSITargetDetails));
         this.miSCSIAliasLabel = new EvteTo.CustomControls.LabelEx();
         this.staticAlias = new System.Windows.Forms.Label();
         this.staticName = new System.Windows.Forms.Label();
         this.mTargetLUNCountLabel = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.miSCSINameLabel = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // mLunList
         // 
         this.mLunList.Location = (System.Drawing.Point)(resources.GetObject("mLunList.Location"));
         this.mLunList.Name = "mLunList";
         // 
         // mHideLunsLinkLabel
         // 
         this.mHideLunsLinkLabel.Location = (System.Drawing.Point)(resources.GetObject("mHideLunsLinkLabel.Location"));
         this.mHideLunsLinkLabel.Name = "mHideLunsLinkLabel";
         this.mHideLunsLinkLabel.Size = (System.Drawing.Size)(resources.GetObject("mHideLunsLinkLabel.Size"));
         // 
         // miSCSIAliasLabel
         // 
         this.miSCSIAliasLabel.AccessibleDescription = resources.GetString("miSCSIAliasLabel.AccessibleDescription");
         this.miSCSIAliasLabel.AccessibleName = resources.GetString("miSCSIAliasLabel.AccessibleName");
         this.miSCSIAliasLabel.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("miSCSIAliasLabel.Anchor"));
         this.miSCSIAliasLabel.AntiAliasedText = false;
         this.miSCSIAliasLabel.AutoSize = ((bool)(resources.GetObject("miSCSIAliasLabel.AutoSize")));
         this.miSCSIAliasLabel.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("miSCSIAliasLabel.Dock"));
         this.miSCSIAliasLabel.Enabled = ((bool)(resources.GetObject("miSCSIAliasLabel.Enabled")));
         this.miSCSIAliasLabel.Font = (System.Drawing.Font)(resources.GetObject("miSCSIAliasLabel.Font"));
         this.miSCSIAliasLabel.Image = (System.Drawing.Image)(resources.GetObject("miSCSIAliasLabel.Image"));
         this.miSCSIAliasLabel.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("miSCSIAliasLabel.ImageAlign"));
         this.miSCSIAliasLabel.ImageIndex = ((int)(resources.GetObject("miSCSIAliasLabel.ImageIndex")));
         this.miSCSIAliasLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("miSCSIAliasLabel.ImeMode"));
         this.miSCSIAliasLabel.Location = (System.Drawing.Point)(resources.GetObject("miSCSIAliasLabel.Location"));
         this.miSCSIAliasLabel.Name = "miSCSIAliasLabel";
         this.miSCSIAliasLabel.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("miSCSIAliasLabel.RightToLeft"));
         this.miSCSIAliasLabel.Size = (System.Drawing.Size)(resources.GetObject("miSCSIAliasLabel.Size"));
         this.miSCSIAliasLabel.TabIndex = ((int)(resources.GetObject("miSCSIAliasLabel.TabIndex")));
         this.miSCSIAliasLabel.Text = resources.GetString("miSCSIAliasLabel.Text");
         this.miSCSIAliasLabel.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("miSCSIAliasLabel.TextAlign"));
         this.miSCSIAliasLabel.Visible = ((bool)(resources.GetObject("miSCSIAliasLabel.Visible")));
         // 
         // staticAlias
         // 
         this.staticAlias.AccessibleDescription = resources.GetString("staticAlias.AccessibleDescription");
         this.staticAlias.AccessibleName = resources.GetString("staticAlias.AccessibleName");
         this.staticAlias.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("staticAlias.Anchor"));
         this.staticAlias.AutoSize = ((bool)(resources.GetObject("staticAlias.AutoSize")));
         this.staticAlias.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("staticAlias.Dock"));
         this.staticAlias.Enabled = ((bool)(resources.GetObject("staticAlias.Enabled")));
         this.staticAlias.Font = (System.Drawing.Font)(resources.GetObject("staticAlias.Font"));
         this.staticAlias.Image = (System.Drawing.Image)(resources.GetObject("staticAlias.Image"));
         this.staticAlias.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("staticAlias.ImageAlign"));
         this.staticAlias.ImageIndex = ((int)(resources.GetObject("staticAlias.ImageIndex")));
         this.staticAlias.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("staticAlias.ImeMode"));
         this.staticAlias.Location = (System.Drawing.Point)(resources.GetObject("staticAlias.Location"));
         this.staticAlias.Name = "staticAlias";
         this.staticAlias.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("staticAlias.RightToLeft"));
         this.staticAlias.Size = (System.Drawing.Size)(resources.GetObject("staticAlias.Size"));
         this.staticAlias.TabIndex = ((int)(resources.GetObject("staticAlias.TabIndex")));
         this.staticAlias.Text = resources.GetString("staticAlias.Text");
         this.staticAlias.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("staticAlias.TextAlign"));
         this.staticAlias.Visible = ((bool)(resources.GetObject("staticAlias.Visible")));
         // 
         // staticName
         // 
         this.staticName.AccessibleDescription = resources.GetString("staticName.AccessibleDescription");
         this.staticName.AccessibleName = resources.GetString("staticName.AccessibleName");
         this.staticName.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("staticName.Anchor"));
         this.staticName.AutoSize = ((bool)(resources.GetObject("staticName.AutoSize")));
         this.staticName.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("staticName.Dock"));
         this.staticName.Enabled = ((bool)(resources.GetObject("staticName.Enabled")));
         this.staticName.Font = (System.Drawing.Font)(resources.GetObject("staticName.Font"));
         this.staticName.Image = (System.Drawing.Image)(resources.GetObject("staticName.Image"));
         this.staticName.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("staticName.ImageAlign"));
         this.staticName.ImageIndex = ((int)(resources.GetObject("staticName.ImageIndex")));
         this.staticName.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("staticName.ImeMode"));
         this.staticName.Location = (System.Drawing.Point)(resources.GetObject("staticName.Location"));
         this.staticName.Name = "staticName";
         this.staticName.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("staticName.RightToLeft"));
         this.staticName.Size = (System.Drawing.Size)(resources.GetObject("staticName.Size"));
         this.staticName.TabIndex = ((int)(resources.GetObject("staticName.TabIndex")));
         this.staticName.Text = resources.GetString("staticName.Text");
         this.staticName.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("staticName.TextAlign"));
         this.staticName.Visible = ((bool)(resources.GetObject("staticName.Visible")));
         // 
         // mTargetLUNCountLabel
         // 
         this.mTargetLUNCountLabel.AccessibleDescription = resources.GetString("mTargetLUNCountLabel.AccessibleDescription");
         this.mTargetLUNCountLabel.AccessibleName = resources.GetString("mTargetLUNCountLabel.AccessibleName");
         this.mTargetLUNCountLabel.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("mTargetLUNCountLabel.Anchor"));
         this.mTargetLUNCountLabel.AutoSize = ((bool)(resources.GetObject("mTargetLUNCountLabel.AutoSize")));
         this.mTargetLUNCountLabel.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("mTargetLUNCountLabel.Dock"));
         this.mTargetLUNCountLabel.Enabled = ((bool)(resources.GetObject("mTargetLUNCountLabel.Enabled")));
         this.mTargetLUNCountLabel.Font = (System.Drawing.Font)(resources.GetObject("mTargetLUNCountLabel.Font"));
         this.mTargetLUNCountLabel.Image = (System.Drawing.Image)(resources.GetObject("mTargetLUNCountLabel.Image"));
         this.mTargetLUNCountLabel.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("mTargetLUNCountLabel.ImageAlign"));
         this.mTargetLUNCountLabel.ImageIndex = ((int)(resources.GetObject("mTargetLUNCountLabel.ImageIndex")));
         this.mTargetLUNCountLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("mTargetLUNCountLabel.ImeMode"));
         this.mTargetLUNCountLabel.Location = (System.Drawing.Point)(resources.GetObject("mTargetLUNCountLabel.Location"));
         this.mTargetLUNCountLabel.Name = "mTargetLUNCountLabel";
         this.mTargetLUNCountLabel.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("mTargetLUNCountLabel.RightToLeft"));
         this.mTargetLUNCountLabel.Size = (System.Drawing.Size)(resources.GetObject("mTargetLUNCountLabel.Size"));
         this.mTargetLUNCountLabel.TabIndex = ((int)(resources.GetObject("mTargetLUNCountLabel.TabIndex")));
         this.mTargetLUNCountLabel.Text = resources.GetString("mTargetLUNCountLabel.Text");
         this.mTargetLUNCountLabel.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("mTargetLUNCountLabel.TextAlign"));
         this.mTargetLUNCountLabel.Visible = ((bool)(resources.GetObject("mTargetLUNCountLabel.Visible")));
         // 
         // label1
         // 
         this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
         this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
         this.label1.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor"));
         this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
         this.label1.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock"));
         this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
         this.label1.Font = (System.Drawing.Font)(resources.GetObject("label1.Font"));
         this.label1.Image = (System.Drawing.Image)(resources.GetObject("label1.Image"));
         this.label1.ImageAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign"));
         this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
         this.label1.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode"));
         this.label1.Location = (System.Drawing.Point)(resources.GetObject("label1.Location"));
         this.label1.Name = "label1";
         this.label1.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft"));
         this.label1.Size = (System.Drawing.Size)(resources.GetObject("label1.Size"));
         this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
         this.label1.Text = resources.GetString("label1.Text");
         this.label1.TextAlign = (System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign"));
         this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
         // 
         // miSCSINameLabel
         // 
         this.miSCSINameLabel.AccessibleDescription = resources.GetString("miSCSINameLabel.AccessibleDescription");
         this.miSCSINameLabel.AccessibleName = resources.GetString("miSCSINameLabel.AccessibleName");
         this.miSCSINameLabel.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("miSCSINameLabel.Anchor"));
         this.miSCSINameLabel.AutoSize = ((bool)(resources.GetObject("miSCSINameLabel.AutoSize")));
         this.miSCSINameLabel.BackColor = System.Drawing.Color.White;
         this.miSCSINameLabel.BackgroundImage = (System.Drawing.Image)(resources.GetObject("miSCSINameLabel.BackgroundImage"));
         this.miSCSINameLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.miSCSINameLabel.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("miSCSINameLabel.Dock"));
         this.miSCSINameLabel.Enabled = ((bool)(resources.GetObject("miSCSINameLabel.Enabled")));
         this.miSCSINameLabel.Font = (System.Drawing.Font)(resources.GetObject("miSCSINameLabel.Font"));
         this.miSCSINameLabel.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("miSCSINameLabel.ImeMode"));
         this.miSCSINameLabel.Location = (System.Drawing.Point)(resources.GetObject("miSCSINameLabel.Location"));
         this.miSCSINameLabel.MaxLength = ((int)(resources.GetObject("miSCSINameLabel.MaxLength")));
         this.miSCSINameLabel.Multiline = ((bool)(resources.GetObject("miSCSINameLabel.Multiline")));
         this.miSCSINameLabel.Name = "miSCSINameLabel";
         this.miSCSINameLabel.PasswordChar = ((char)(resources.GetObject("miSCSINameLabel.PasswordChar")));
         this.miSCSINameLabel.ReadOnly = true;
         this.miSCSINameLabel.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("miSCSINameLabel.RightToLeft"));
         this.miSCSINameLabel.ScrollBars = (System.Windows.Forms.ScrollBars)(resources.GetObject("miSCSINameLabel.ScrollBars"));
         this.miSCSINameLabel.Size = (System.Drawing.Size)(resources.GetObject("miSCSINameLabel.Size"));
         this.miSCSINameLabel.TabIndex = ((int)(resources.GetObject("miSCSINameLabel.TabIndex")));
         this.miSCSINameLabel.Text = resources.GetString("miSCSINameLabel.Text");
         this.miSCSINameLabel.TextAlign = (System.Windows.Forms.HorizontalAlignment)(resources.GetObject("miSCSINameLabel.TextAlign"));
         this.miSCSINameLabel.Visible = ((bool)(resources.GetObject("miSCSINameLabel.Visible")));
         this.miSCSINameLabel.WordWrap = ((bool)(resources.GetObject("miSCSINameLabel.WordWrap")));
         // 
         // iSCSITargetDetails
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin"));
         this.AutoScrollMinSize = (System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize"));
         this.BackgroundImage = (System.Drawing.Image)(resources.GetObject("$this.BackgroundImage"));
         this.Controls.Add(this.miSCSINameLabel);
         this.Controls.Add(this.miSCSIAliasLabel);
         this.Controls.Add(this.staticAlias);
         this.Controls.Add(this.staticName);
         this.Controls.Add(this.mTargetLUNCountLabel);
         this.Controls.Add(this.label1);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = (System.Drawing.Font)(resources.GetObject("$this.Font"));
         this.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode"));
         this.Location = (System.Drawing.Point)(resources.GetObject("$this.Location"));
         this.Name = "iSCSITargetDetails";
         this.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft"));
         this.Size = (System.Drawing.Size)(resources.GetObject("$this.Size"));
         this.Controls.SetChildIndex(this.mHideLunsLinkLabel, 0);
         this.Controls.SetChildIndex(this.mLunList, 0);
         this.Controls.SetChildIndex(this.label1, 0);
         this.Controls.SetChildIndex(this.mTargetLUNCountLabel, 0);
         this.Controls.SetChildIndex(this.staticName, 0);
         this.Controls.SetChildIndex(this.staticAlias, 0);
         this.Controls.SetChildIndex(this.miSCSIAliasLabel, 0);
         this.Controls.SetChildIndex(this.miSCSINameLabel, 0);
         this.ResumeLayout(false);

      }
       #endregion
   }

}

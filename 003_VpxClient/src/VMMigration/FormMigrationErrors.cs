/*
 * A fixed-border dialog that shows migration problems in a MigrationCompatibilityUserControl
 * inside a raised panel, with an OK button that closes it with DialogResult.OK. The data
 * constructor stores the exception and the value returned by ValueClone on the event array. OnLoad
 * displays one of the two.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.VMMigration
{
   internal class FormMigrationErrors : System.Windows.Forms.Form
   {
      private MigrationCompatibilityUserControl    mUserControlErrors;
      private EvteTo.CustomControls.PanelEx        staticPanelEx1;
      private System.Windows.Forms.Button          mButtonOK;
      private System.ComponentModel.Container components = null;

      public Vmomi.Event.EventArray                mEventArray = new Vmomi.Event.EventArray();
	   public System.Exception                      mException   = null;

      public FormMigrationErrors()
      {
         InitializeComponent();
      }

      public FormMigrationErrors( Vmomi.Event.EventArray eventArray, System.Exception exception )
      {
         InitializeComponent();
         // eventArray must not be null, because ValueClone is called on it even when an exception
         // is given.
         mEventArray = eventArray.ValueClone() as Vmomi.Event.EventArray;
         mException  = exception;
      }

      protected override void OnLoad(System.EventArgs e)
      {
         base.OnLoad (e);
         // An exception takes precedence; the event array is shown only when no exception was
         // passed.
         if( mException != null )
         {
            mUserControlErrors.ShowException( mException );
         }
         else
         {
            mUserControlErrors.ShowEventArray( mEventArray );
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            // components stays null here because InitializeComponent never creates it.
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMigrationErrors));
         this.mUserControlErrors = new VpxClient.VMMigration.MigrationCompatibilityUserControl();
         this.staticPanelEx1 = new EvteTo.CustomControls.PanelEx();
         this.mButtonOK = new System.Windows.Forms.Button();
         this.staticPanelEx1.SuspendLayout();
         this.SuspendLayout();
         // 
         // mUserControlErrors
         // 
         this.mUserControlErrors.AccessibleDescription = resources.GetString("mUserControlErrors.AccessibleDescription");
         this.mUserControlErrors.AccessibleName = resources.GetString("mUserControlErrors.AccessibleName");
         this.mUserControlErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mUserControlErrors.Anchor")));
         this.mUserControlErrors.AutoScroll = ((bool)(resources.GetObject("mUserControlErrors.AutoScroll")));
         this.mUserControlErrors.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mUserControlErrors.AutoScrollMargin")));
         this.mUserControlErrors.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mUserControlErrors.AutoScrollMinSize")));
         this.mUserControlErrors.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mUserControlErrors.BackgroundImage")));
         this.mUserControlErrors.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mUserControlErrors.Dock")));
         this.mUserControlErrors.Enabled = ((bool)(resources.GetObject("mUserControlErrors.Enabled")));
         this.mUserControlErrors.Font = ((System.Drawing.Font)(resources.GetObject("mUserControlErrors.Font")));
         this.mUserControlErrors.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mUserControlErrors.ImeMode")));
         this.mUserControlErrors.Location = ((System.Drawing.Point)(resources.GetObject("mUserControlErrors.Location")));
         this.mUserControlErrors.Name = "mUserControlErrors";
         this.mUserControlErrors.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mUserControlErrors.RightToLeft")));
         this.mUserControlErrors.Size = ((System.Drawing.Size)(resources.GetObject("mUserControlErrors.Size")));
         this.mUserControlErrors.TabIndex = ((int)(resources.GetObject("mUserControlErrors.TabIndex")));
         this.mUserControlErrors.Visible = ((bool)(resources.GetObject("mUserControlErrors.Visible")));
         // 
         // staticPanelEx1
         // 
         this.staticPanelEx1.AccessibleDescription = resources.GetString("staticPanelEx1.AccessibleDescription");
         this.staticPanelEx1.AccessibleName = resources.GetString("staticPanelEx1.AccessibleName");
         this.staticPanelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticPanelEx1.Anchor")));
         this.staticPanelEx1.AutoScroll = ((bool)(resources.GetObject("staticPanelEx1.AutoScroll")));
         this.staticPanelEx1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("staticPanelEx1.AutoScrollMargin")));
         this.staticPanelEx1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("staticPanelEx1.AutoScrollMinSize")));
         this.staticPanelEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticPanelEx1.BackgroundImage")));
         this.staticPanelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.staticPanelEx1.Controls.Add(this.mUserControlErrors);
         this.staticPanelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticPanelEx1.Dock")));
         this.staticPanelEx1.Enabled = ((bool)(resources.GetObject("staticPanelEx1.Enabled")));
         this.staticPanelEx1.Font = ((System.Drawing.Font)(resources.GetObject("staticPanelEx1.Font")));
         this.staticPanelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticPanelEx1.ImeMode")));
         this.staticPanelEx1.Location = ((System.Drawing.Point)(resources.GetObject("staticPanelEx1.Location")));
         this.staticPanelEx1.Name = "staticPanelEx1";
         this.staticPanelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticPanelEx1.RightToLeft")));
         this.staticPanelEx1.Side = System.Windows.Forms.Border3DSide.All;
         this.staticPanelEx1.Size = ((System.Drawing.Size)(resources.GetObject("staticPanelEx1.Size")));
         this.staticPanelEx1.TabIndex = ((int)(resources.GetObject("staticPanelEx1.TabIndex")));
         this.staticPanelEx1.Text = resources.GetString("staticPanelEx1.Text");
         this.staticPanelEx1.Visible = ((bool)(resources.GetObject("staticPanelEx1.Visible")));
         // 
         // mButtonOK
         // 
         this.mButtonOK.AccessibleDescription = resources.GetString("mButtonOK.AccessibleDescription");
         this.mButtonOK.AccessibleName = resources.GetString("mButtonOK.AccessibleName");
         this.mButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonOK.Anchor")));
         this.mButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonOK.BackgroundImage")));
         this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonOK.Dock")));
         this.mButtonOK.Enabled = ((bool)(resources.GetObject("mButtonOK.Enabled")));
         this.mButtonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonOK.FlatStyle")));
         this.mButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("mButtonOK.Font")));
         this.mButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("mButtonOK.Image")));
         this.mButtonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonOK.ImageAlign")));
         this.mButtonOK.ImageIndex = ((int)(resources.GetObject("mButtonOK.ImageIndex")));
         this.mButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonOK.ImeMode")));
         this.mButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("mButtonOK.Location")));
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonOK.RightToLeft")));
         this.mButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("mButtonOK.Size")));
         this.mButtonOK.TabIndex = ((int)(resources.GetObject("mButtonOK.TabIndex")));
         this.mButtonOK.Text = resources.GetString("mButtonOK.Text");
         this.mButtonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonOK.TextAlign")));
         this.mButtonOK.Visible = ((bool)(resources.GetObject("mButtonOK.Visible")));
         // 
         // FormMigrationErrors
         // 
         this.AcceptButton = this.mButtonOK;
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.staticPanelEx1);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
         this.Name = "FormMigrationErrors";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
         this.Text = resources.GetString("$this.Text");
         this.staticPanelEx1.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      private void label1_Click(object sender, System.EventArgs e)
      {
      
      }
   }
}

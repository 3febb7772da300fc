/*
 * A fixed-size dialog that holds three labels. Their text, position, size and look, and most of
 * the form's own properties, are read from resources in InitializeComponent, and no code changes
 * them afterward.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.Migration
{
   public class PowerOnRecommendDlg : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label staticDesc1;
      private System.Windows.Forms.Label staticDesc2;
      private System.Windows.Forms.Label staticHostDetails;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Builds the labels only; the form cannot be maximized or minimized and is kept out of the
      /// taskbar.
      /// </summary>
      public PowerOnRecommendDlg()
      {
         InitializeComponent();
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
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager __resourceManager = new System.Resources.ResourceManager(typeof(PowerOnRecommendDlg));
         this.staticDesc1 = new System.Windows.Forms.Label();
         this.staticDesc2 = new System.Windows.Forms.Label();
         this.staticHostDetails = new System.Windows.Forms.Label();
         this.SuspendLayout();
         this.staticDesc1.AccessibleDescription = __resourceManager.GetString("staticDesc1.AccessibleDescription");
         this.staticDesc1.AccessibleName = __resourceManager.GetString("staticDesc1.AccessibleName");
         this.staticDesc1.Anchor = ((System.Windows.Forms.AnchorStyles)(__resourceManager.GetObject("staticDesc1.Anchor")));
         this.staticDesc1.AutoSize = ((bool)(__resourceManager.GetObject("staticDesc1.AutoSize")));
         this.staticDesc1.Dock = ((System.Windows.Forms.DockStyle)(__resourceManager.GetObject("staticDesc1.Dock")));
         this.staticDesc1.Enabled = ((bool)(__resourceManager.GetObject("staticDesc1.Enabled")));
         this.staticDesc1.Font = ((System.Drawing.Font)(__resourceManager.GetObject("staticDesc1.Font")));
         this.staticDesc1.Image = ((System.Drawing.Image)(__resourceManager.GetObject("staticDesc1.Image")));
         this.staticDesc1.ImageAlign = ((System.Drawing.ContentAlignment)(__resourceManager.GetObject("staticDesc1.ImageAlign")));
         this.staticDesc1.ImageIndex = ((int)(__resourceManager.GetObject("staticDesc1.ImageIndex")));
         this.staticDesc1.ImeMode = ((System.Windows.Forms.ImeMode)(__resourceManager.GetObject("staticDesc1.ImeMode")));
         this.staticDesc1.Location = ((System.Drawing.Point)(__resourceManager.GetObject("staticDesc1.Location")));
         this.staticDesc1.Name = "staticDesc1";
         this.staticDesc1.RightToLeft = ((System.Windows.Forms.RightToLeft)(__resourceManager.GetObject("staticDesc1.RightToLeft")));
         this.staticDesc1.Size = ((System.Drawing.Size)(__resourceManager.GetObject("staticDesc1.Size")));
         this.staticDesc1.TabIndex = ((int)(__resourceManager.GetObject("staticDesc1.TabIndex")));
         this.staticDesc1.Text = __resourceManager.GetString("staticDesc1.Text");
         this.staticDesc1.TextAlign = ((System.Drawing.ContentAlignment)(__resourceManager.GetObject("staticDesc1.TextAlign")));
         this.staticDesc1.Visible = ((bool)(__resourceManager.GetObject("staticDesc1.Visible")));
         // 
         // staticDesc2
         // 
         this.staticDesc2.AccessibleDescription = __resourceManager.GetString("staticDesc2.AccessibleDescription");
         this.staticDesc2.AccessibleName = __resourceManager.GetString("staticDesc2.AccessibleName");
         this.staticDesc2.Anchor = ((System.Windows.Forms.AnchorStyles)(__resourceManager.GetObject("staticDesc2.Anchor")));
         this.staticDesc2.AutoSize = ((bool)(__resourceManager.GetObject("staticDesc2.AutoSize")));
         this.staticDesc2.Dock = ((System.Windows.Forms.DockStyle)(__resourceManager.GetObject("staticDesc2.Dock")));
         this.staticDesc2.Enabled = ((bool)(__resourceManager.GetObject("staticDesc2.Enabled")));
         this.staticDesc2.Font = ((System.Drawing.Font)(__resourceManager.GetObject("staticDesc2.Font")));
         this.staticDesc2.Image = ((System.Drawing.Image)(__resourceManager.GetObject("staticDesc2.Image")));
         this.staticDesc2.ImageAlign = ((System.Drawing.ContentAlignment)(__resourceManager.GetObject("staticDesc2.ImageAlign")));
         this.staticDesc2.ImageIndex = ((int)(__resourceManager.GetObject("staticDesc2.ImageIndex")));
         this.staticDesc2.ImeMode = ((System.Windows.Forms.ImeMode)(__resourceManager.GetObject("staticDesc2.ImeMode")));
         this.staticDesc2.Location = ((System.Drawing.Point)(__resourceManager.GetObject("staticDesc2.Location")));
         this.staticDesc2.Name = "staticDesc2";
         this.staticDesc2.RightToLeft = ((System.Windows.Forms.RightToLeft)(__resourceManager.GetObject("staticDesc2.RightToLeft")));
         this.staticDesc2.Size = ((System.Drawing.Size)(__resourceManager.GetObject("staticDesc2.Size")));
         this.staticDesc2.TabIndex = ((int)(__resourceManager.GetObject("staticDesc2.TabIndex")));
         this.staticDesc2.Text = __resourceManager.GetString("staticDesc2.Text");
         this.staticDesc2.TextAlign = ((System.Drawing.ContentAlignment)(__resourceManager.GetObject("staticDesc2.TextAlign")));
         this.staticDesc2.Visible = ((bool)(__resourceManager.GetObject("staticDesc2.Visible")));
         // 
         // staticHostDetails
         // 
         this.staticHostDetails.AccessibleDescription = __resourceManager.GetString("staticHostDetails.AccessibleDescription");
         this.staticHostDetails.AccessibleName = __resourceManager.GetString("staticHostDetails.AccessibleName");
         this.staticHostDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(__resourceManager.GetObject("staticHostDetails.Anchor")));
         this.staticHostDetails.AutoSize = ((bool)(__resourceManager.GetObject("staticHostDetails.AutoSize")));
         this.staticHostDetails.Dock = ((System.Windows.Forms.DockStyle)(__resourceManager.GetObject("staticHostDetails.Dock")));
         this.staticHostDetails.Enabled = ((bool)(__resourceManager.GetObject("staticHostDetails.Enabled")));
         this.staticHostDetails.Font = ((System.Drawing.Font)(__resourceManager.GetObject("staticHostDetails.Font")));
         this.staticHostDetails.Image = ((System.Drawing.Image)(__resourceManager.GetObject("staticHostDetails.Image")));
         this.staticHostDetails.ImageAlign = ((System.Drawing.ContentAlignment)(__resourceManager.GetObject("staticHostDetails.ImageAlign")));
         this.staticHostDetails.ImageIndex = ((int)(__resourceManager.GetObject("staticHostDetails.ImageIndex")));
         this.staticHostDetails.ImeMode = ((System.Windows.Forms.ImeMode)(__resourceManager.GetObject("staticHostDetails.ImeMode")));
         this.staticHostDetails.Location = ((System.Drawing.Point)(__resourceManager.GetObject("staticHostDetails.Location")));
         this.staticHostDetails.Name = "staticHostDetails";
         this.staticHostDetails.RightToLeft = ((System.Windows.Forms.RightToLeft)(__resourceManager.GetObject("staticHostDetails.RightToLeft")));
         this.staticHostDetails.Size = ((System.Drawing.Size)(__resourceManager.GetObject("staticHostDetails.Size")));
         this.staticHostDetails.TabIndex = ((int)(__resourceManager.GetObject("staticHostDetails.TabIndex")));
         this.staticHostDetails.Text = __resourceManager.GetString("staticHostDetails.Text");
         this.staticHostDetails.TextAlign = ((System.Drawing.ContentAlignment)(__resourceManager.GetObject("staticHostDetails.TextAlign")));
         this.staticHostDetails.Visible = ((bool)(__resourceManager.GetObject("staticHostDetails.Visible")));
         // 
         // PowerOnRecommendDlg
         // 
         this.AccessibleDescription = __resourceManager.GetString("$this.AccessibleDescription");
         this.AccessibleName = __resourceManager.GetString("$this.AccessibleName");
         this.AutoScaleBaseSize = ((System.Drawing.Size)(__resourceManager.GetObject("$this.AutoScaleBaseSize")));
         this.AutoScroll = ((bool)(__resourceManager.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(__resourceManager.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(__resourceManager.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(__resourceManager.GetObject("$this.BackgroundImage")));
         this.ClientSize = ((System.Drawing.Size)(__resourceManager.GetObject("$this.ClientSize")));
         this.Controls.Add(this.staticHostDetails);
         this.Controls.Add(this.staticDesc2);
         this.Controls.Add(this.staticDesc1);
         this.Enabled = ((bool)(__resourceManager.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(__resourceManager.GetObject("$this.Font")));
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Icon = ((System.Drawing.Icon)(__resourceManager.GetObject("$this.Icon")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(__resourceManager.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(__resourceManager.GetObject("$this.Location")));
         this.MaximizeBox = false;
         this.MaximumSize = ((System.Drawing.Size)(__resourceManager.GetObject("$this.MaximumSize")));
         this.MinimizeBox = false;
         this.MinimumSize = ((System.Drawing.Size)(__resourceManager.GetObject("$this.MinimumSize")));
         this.Name = "PowerOnRecommendDlg";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(__resourceManager.GetObject("$this.RightToLeft")));
         this.ShowInTaskbar = false;
         this.StartPosition = ((System.Windows.Forms.FormStartPosition)(__resourceManager.GetObject("$this.StartPosition")));
         this.Text = __resourceManager.GetString("$this.Text");
         this.ResumeLayout(false);
      }

      #endregion
   }
}

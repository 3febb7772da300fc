/*
 * A small user control that shows a 16x16 restart-warning icon at the left with an unlocalized
 * "Reboot Required" label 20 pixels to its right; it has no behaviour beyond its layout.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.HostConfig
{
	public class RebootWarning : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
      /// <summary>
      /// The icon image is loaded from this control's resources, not set in code.
      /// </summary>
      private RestartWarningIcon restartWarningIcon1;
      private System.Windows.Forms.Label RebootLabel;

        public RebootWarning()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

		protected override void Dispose( bool disposing )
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
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RebootWarning));
            this.restartWarningIcon1 = new VpxClient.HostConfig.RestartWarningIcon();
            this.RebootLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // restartWarningIcon1
            // 
            this.restartWarningIcon1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("restartWarningIcon1.BackgroundImage")));
            this.restartWarningIcon1.Location = new System.Drawing.Point(0, 0);
            this.restartWarningIcon1.Name = "restartWarningIcon1";
            this.restartWarningIcon1.Size = new System.Drawing.Size(16, 16);
            this.restartWarningIcon1.TabIndex = 0;
            // 
            // RebootLabel
            // 
            this.RebootLabel.AutoSize = true;
            this.RebootLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RebootLabel.ForeColor = System.Drawing.Color.Black;
            this.RebootLabel.Location = new System.Drawing.Point(20, 0);
            this.RebootLabel.Name = "RebootLabel";
            this.RebootLabel.Size = new System.Drawing.Size(88, 13);
            this.RebootLabel.TabIndex = 1;
            this.RebootLabel.Text = "Reboot Required";
            // 
            // RebootWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RebootLabel);
            this.Controls.Add(this.restartWarningIcon1);
            this.Name = "RebootWarning";
            this.Size = new System.Drawing.Size(139, 16);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

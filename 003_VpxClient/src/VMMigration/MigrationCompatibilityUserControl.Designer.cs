using System.Drawing;
using System.Windows.Forms;
using VpxClient.VMMigration;
using VirtualInfrastructure;
using VpxClient.Common;
using Vmomi;

namespace VpxClient.VMMigration
{
   public partial class MigrationCompatibilityUserControl : UserControl
   {
      private System.Windows.Forms.Panel mPanelIssues;
      private System.ComponentModel.IContainer components;

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationCompatibilityUserControl));
         this.mPanelIssues = new System.Windows.Forms.Panel();
         this.SuspendLayout();
         // 
         // mPanelIssues
         // 
         this.mPanelIssues.BackColor = System.Drawing.SystemColors.Window;
         this.mPanelIssues.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         resources.ApplyResources(this.mPanelIssues, "mPanelIssues");
         this.mPanelIssues.Name = "mPanelIssues";
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.Controls.Add(this.mPanelIssues);
         this.Name = "MigrationCompatibilityUserControl";
         this.ResumeLayout(false);
      }
   }
}

/*
 * Fixed-border dialog base that centers on its parent and carries a help button. The button opens
 * the topic held in mHelpID.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VpxClientCommon;
using VpxClientCommon.Util;

using VpxClient.Common;

namespace VpxClient.VirtualizationManagement.Controls {
   /// <summary>
   /// Base dialog with a help button that opens the help topic chosen by derived classes.
   /// </summary>
   public class DialogBase : System.Windows.Forms.Form
   {
      /// protected int variable mHelpID to let derived classes decide the HelpID when F1 is pressed.
      protected int mHelpID;

      private System.ComponentModel.IContainer components;
      protected System.Windows.Forms.Button mButtonHelp;

      public DialogBase()
      {
         InitializeComponent();
         // Assigned after InitializeComponent, so the applied resources cannot override the
         // centering.
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         mHelpID = -1;
         // mHelpID starts at -1, and this virtual call runs derived overrides before any derived
         // constructor body. Without an override, -1 is what Help.OpenHelp receives.
         DetermineHelpID();
      }

      protected virtual void DetermineHelpID()
      {
      }

      private void mButtonHelp_Click(object sender, EventArgs e)
      {
         VpxClient.Common.Util.Help.OpenHelp(mHelpID, this);
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBase));
         this.mButtonHelp = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mButtonHelp
         // 
         resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
         this.mButtonHelp.Name = "mButtonHelp";
         this.mButtonHelp.UseVisualStyleBackColor = true;
         this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
         // 
         // DialogBase
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mButtonHelp);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "DialogBase";
         this.ResumeLayout(false);
      }

      #endregion Windows Form Designer generated code
    }
}

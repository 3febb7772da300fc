/*
 * Welcome panel that ContainerView shows when no physical entities exist. Its button calls
 * Helpers.InvokeInitialSetupWizardIfNecessaryAndAddSystems, and ContainerView switches views once
 * the analysis list gets its first item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClientCommon.Util;
using VpxClientCommon;
using VirtualInfrastructure;
using VmomiSupport;
using System.ComponentModel;

namespace VpxClient.VirtualizationManagement.Analysis
{
   public class StartView : UserControl
   {
       private System.ComponentModel.IContainer components;
       private Button mButtonStart;
       private Label staticLabelHelpText;
       private Label staticLabelHeader;
       private PictureBox mLogoBox;

       public StartView()
       {
           InitializeComponent();
           // The logo is loaded from localized resources at run time, after the designer layout
           // has been built.
           mLogoBox.Image = VpxClient.Common.Localization.Resource.GetImage("virtualizationManagement/big-logo");
       }

       private void mButtonStart_Click(object sender, EventArgs e)
       {
           Helpers.InvokeInitialSetupWizardIfNecessaryAndAddSystems();
       }

       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
           }
           base.Dispose(disposing);
       }

       private void InitializeComponent()
       {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartView));
           this.mButtonStart = new System.Windows.Forms.Button();
           this.staticLabelHelpText = new System.Windows.Forms.Label();
           this.staticLabelHeader = new System.Windows.Forms.Label();
           this.mLogoBox = new System.Windows.Forms.PictureBox();
           ((System.ComponentModel.ISupportInitialize)(this.mLogoBox)).BeginInit();
           this.SuspendLayout();
           // 
           // mButtonStart
           // 
           this.mButtonStart.BackColor = System.Drawing.SystemColors.Control;
           resources.ApplyResources(this.mButtonStart, "mButtonStart");
           this.mButtonStart.Name = "mButtonStart";
           this.mButtonStart.UseVisualStyleBackColor = false;
           this.mButtonStart.Click += new System.EventHandler(this.mButtonStart_Click);
           // 
           // staticLabelHelpText
           // 
           resources.ApplyResources(this.staticLabelHelpText, "staticLabelHelpText");
           this.staticLabelHelpText.Name = "staticLabelHelpText";
           // 
           // staticLabelHeader
           // 
           resources.ApplyResources(this.staticLabelHeader, "staticLabelHeader");
           this.staticLabelHeader.Name = "staticLabelHeader";
           // 
           // mLogoBox
           // 
           resources.ApplyResources(this.mLogoBox, "mLogoBox");
           this.mLogoBox.Name = "mLogoBox";
           this.mLogoBox.TabStop = false;
           // 
           // StartView
           // 
           resources.ApplyResources(this, "$this");
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           this.BackColor = System.Drawing.Color.White;
           this.Controls.Add(this.mLogoBox);
           this.Controls.Add(this.mButtonStart);
           this.Controls.Add(this.staticLabelHelpText);
           this.Controls.Add(this.staticLabelHeader);
           this.Name = "StartView";
           ((System.ComponentModel.ISupportInitialize)(this.mLogoBox)).EndInit();
           this.ResumeLayout(false);
           this.PerformLayout();

       }
   }
}

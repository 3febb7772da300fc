/*
 * A start page that shows a header, a block of text and two links, with all four texts read from
 * resources. The add-systems link hands over to Helpers, which first runs the setup wizard when
 * the service says its collector has no account. The settings link shows a FormStatus dialog
 * modally over this view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon;

namespace VpxClient.VirtualizationManagement.GettingStarted
{
   /// <summary>
   /// The consolidation's Getting Started tab: what consolidation does, and links to start it -
   /// adding systems to the analysis (with the setup wizard first when the service needs it) and
   /// the consolidation settings.
   /// </summary>
   public class GettingStartedView : ViewData
   {
      #region Controls

      private System.Windows.Forms.Label staticLabelHeader;
      private System.Windows.Forms.Label staticLabelText;
      private System.Windows.Forms.LinkLabel mLinkAddSystems;
      private System.Windows.Forms.LinkLabel mLinkSettings;

      #endregion

      #region Construction/Destruction

      public GettingStartedView()
      {
         InitializeComponent();
         // The texts are set only after InitializeComponent, because that is where the labels and
         // links are created; any earlier, the fields would still be null.
         staticLabelHeader.Text = Resource.GetString("VirtualizationManagement.GettingStarted.Header");
         staticLabelText.Text = Resource.GetString("VirtualizationManagement.GettingStarted.Text");
         mLinkAddSystems.Text = Resource.GetString("VirtualizationManagement.GettingStarted.AddSystems");
         mLinkSettings.Text = Resource.GetString("VirtualizationManagement.GettingStarted.Settings");
      }

      #endregion

      #region Event handlers

      private void mLinkAddSystems_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The helper catches and shows its own exceptions, so this handler needs no try block.
         Helpers.InvokeInitialSetupWizardIfNecessaryAndAddSystems();
      }

      private void mLinkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // The using block disposes the form once ShowDialog returns, because a form shown modally
         // is not disposed when it closes.
         using (FormStatus form = new FormStatus())
         {
            form.ShowDialog(this);
         }
      }

      #endregion

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.staticLabelHeader = new System.Windows.Forms.Label();
         this.staticLabelText = new System.Windows.Forms.Label();
         this.mLinkAddSystems = new System.Windows.Forms.LinkLabel();
         this.mLinkSettings = new System.Windows.Forms.LinkLabel();
         this.SuspendLayout();
         // 
         // staticLabelHeader
         // 
         this.staticLabelHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
         this.staticLabelHeader.Location = new System.Drawing.Point(16, 16);
         this.staticLabelHeader.Name = "staticLabelHeader";
         this.staticLabelHeader.Size = new System.Drawing.Size(500, 24);
         // 
         // staticLabelText
         // 
         this.staticLabelText.Location = new System.Drawing.Point(16, 48);
         this.staticLabelText.Name = "staticLabelText";
         this.staticLabelText.Size = new System.Drawing.Size(500, 80);
         // 
         // mLinkAddSystems
         // 
         this.mLinkAddSystems.Location = new System.Drawing.Point(16, 136);
         this.mLinkAddSystems.Name = "mLinkAddSystems";
         this.mLinkAddSystems.Size = new System.Drawing.Size(300, 18);
         this.mLinkAddSystems.TabIndex = 0;
         this.mLinkAddSystems.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkAddSystems_LinkClicked);
         // 
         // mLinkSettings
         // 
         this.mLinkSettings.Location = new System.Drawing.Point(16, 160);
         this.mLinkSettings.Name = "mLinkSettings";
         this.mLinkSettings.Size = new System.Drawing.Size(300, 18);
         this.mLinkSettings.TabIndex = 1;
         this.mLinkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkSettings_LinkClicked);
         // 
         // GettingStartedView
         // 
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.staticLabelHeader);
         this.Controls.Add(this.staticLabelText);
         this.Controls.Add(this.mLinkAddSystems);
         this.Controls.Add(this.mLinkSettings);
         this.Name = "GettingStartedView";
         this.ResumeLayout(false);
      }
      #endregion
   }
}

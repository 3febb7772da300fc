/*
 * A Windows Forms panel shows one host service's startup policy and running state, and lets the
 * user start, stop or restart it. Setting Service fills the radio buttons, the status label and
 * the enabled state of the buttons. Both Service and ServiceSystem must be set before any button
 * is clicked, because each handler passes the service's key to ServiceSystem. The Policy getter
 * turns the chosen radio button back into a server policy string.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Vmomi.Host;
using VpxClient.Common.Localization;
using VirtualInfrastructure.Utils;


namespace VpxClient.HostConfig
{
   public class GeneralServicePanel : UserControl
   {
      /// <summary>
      /// These hold the server-given names of the automatic, off and on policies. InitFromService
      /// compares them with Service.Policy_, and Policy returns them.
      /// </summary>
      private string mAuto;
      private string mManual;
      private string mNormal;

      private Service mService;

      private ServiceSystem mServiceSystem;
      private FirewallSystem mFirewallSystem;

      private IContainer components;
      private GroupBox groupStatus;
      private GroupBox groupPolicy;
      private GroupBox groupCommands;
      private Label labelStatus;
      private RadioButton radioManual;
      private RadioButton radioAtStart;
      private RadioButton radioAuto;
      private Button buttonRestart;
      private Button buttonStop;
      private Button buttonStart;

      public GeneralServicePanel()
      {
         InitializeComponent();

         mAuto = TypeOps.ServerGivenEnumName(Service.Policy.automatic);
         mManual = TypeOps.ServerGivenEnumName(Service.Policy.off);
         mNormal = TypeOps.ServerGivenEnumName(Service.Policy.on);

         buttonStart.Click += new EventHandler(buttonStart_Click);
         buttonStop.Click += new EventHandler(buttonStop_Click);
         buttonRestart.Click += new EventHandler(buttonRestart_Click);
      }

      private void buttonRestart_Click(object sender, EventArgs e)
      {
         // The status label changes only in InitFromService, so it keeps its old text after this
         // call until Service is set again.
         mServiceSystem.Restart(mService.Key);
      }

      private void buttonStop_Click(object sender, EventArgs e)
      {
         mServiceSystem.Stop(mService.Key);
      }

      private void buttonStart_Click(object sender, EventArgs e)
      {
         mServiceSystem.Start(mService.Key);
      }

      /// <summary>
      /// Any other state maps to the on policy, including radioAtStart or no button being checked.
      /// </summary>
      public string Policy
      {
         get
         {
            if (radioAuto.Checked)
            {
               return mAuto;
            }
            else if (radioManual.Checked)
            {
               return mManual;
            }
            else
            {
               return mNormal;
            }
         }
      }
      
      public Service Service
      {
         set
         {
            mService = value;
            InitFromService();
         }
      }
      
      public ServiceSystem ServiceSystem
      {
         set
         {
            mServiceSystem = value;
         }
      }

      public FirewallSystem FirewallSystem
      {
         set
         {
            mFirewallSystem = value;
            // A null firewall system changes only the caption of the automatic option.
            if (null == mFirewallSystem)
            {
               radioAuto.Text = Resource.GetString("GeneralPanel.NoFirewallAuto");
            }
         }
      }

      private void InitFromService()
      {
         // Any policy string other than automatic or off, such as an unknown one, checks
         // radioAtStart.
         if ( mService.Policy_ == mAuto)
         {
            radioAuto.Checked = true;
         }
         else if (mService.Policy_ == mManual)
         {
            radioManual.Checked = true;
         }
         else
         {
            radioAtStart.Checked = true;
         }

         if (mService.Running)
         {
            labelStatus.Text = Resource.GetString("HostConfig.FormSecurityProfile.Running");
         }
         else
         {
            labelStatus.Text = Resource.GetString("HostConfig.FormSecurityProfile.Stopped");
         }

         // Start is enabled only while the service is stopped, and Stop and Restart only while it
         // runs.
         buttonRestart.Enabled = mService.Running;
         buttonStart.Enabled = !mService.Running;
         buttonStop.Enabled = mService.Running;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Texts, positions and sizes come from the resource file through ApplyResources, keyed by
      /// each control's name.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(GeneralServicePanel));
         groupStatus = new GroupBox();
         labelStatus = new Label();
         groupPolicy = new GroupBox();
         radioManual = new RadioButton();
         radioAtStart = new RadioButton();
         radioAuto = new RadioButton();
         groupCommands = new GroupBox();
         buttonRestart = new Button();
         buttonStop = new Button();
         buttonStart = new Button();
         groupStatus.SuspendLayout();
         groupPolicy.SuspendLayout();
         groupCommands.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupStatus
         // 
         resources.ApplyResources(groupStatus, "groupStatus");
         groupStatus.Controls.Add(labelStatus);
         groupStatus.Name = "groupStatus";
         groupStatus.TabStop = false;
         // 
         // labelStatus
         // 
         resources.ApplyResources(labelStatus, "labelStatus");
         labelStatus.Name = "labelStatus";
         // 
         // groupPolicy
         // 
         resources.ApplyResources(groupPolicy, "groupPolicy");
         groupPolicy.Controls.Add(radioManual);
         groupPolicy.Controls.Add(radioAtStart);
         groupPolicy.Controls.Add(radioAuto);
         groupPolicy.Name = "groupPolicy";
         groupPolicy.TabStop = false;
         // 
         // radioManual
         // 
         resources.ApplyResources(radioManual, "radioManual");
         radioManual.Name = "radioManual";
         radioManual.TabStop = true;
         radioManual.UseVisualStyleBackColor = true;
         // 
         // radioAtStart
         // 
         resources.ApplyResources(radioAtStart, "radioAtStart");
         radioAtStart.Name = "radioAtStart";
         radioAtStart.TabStop = true;
         radioAtStart.UseVisualStyleBackColor = true;
         // 
         // radioAuto
         // 
         resources.ApplyResources(radioAuto, "radioAuto");
         radioAuto.Name = "radioAuto";
         radioAuto.TabStop = true;
         radioAuto.UseVisualStyleBackColor = true;
         // 
         // groupCommands
         // 
         resources.ApplyResources(groupCommands, "groupCommands");
         groupCommands.Controls.Add(buttonRestart);
         groupCommands.Controls.Add(buttonStop);
         groupCommands.Controls.Add(buttonStart);
         groupCommands.Name = "groupCommands";
         groupCommands.TabStop = false;
         // 
         // buttonRestart
         // 
         resources.ApplyResources(buttonRestart, "buttonRestart");
         buttonRestart.Name = "buttonRestart";
         buttonRestart.UseVisualStyleBackColor = true;
         // 
         // buttonStop
         // 
         resources.ApplyResources(buttonStop, "buttonStop");
         buttonStop.Name = "buttonStop";
         buttonStop.UseVisualStyleBackColor = true;
         // 
         // buttonStart
         // 
         resources.ApplyResources(buttonStart, "buttonStart");
         buttonStart.Name = "buttonStart";
         buttonStart.UseVisualStyleBackColor = true;
         // 
         // GeneralServicePanel
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(groupCommands);
         this.Controls.Add(groupPolicy);
         this.Controls.Add(groupStatus);
         this.Name = "GeneralServicePanel";
         groupStatus.ResumeLayout(false);
         groupStatus.PerformLayout();
         groupPolicy.ResumeLayout(false);
         groupPolicy.PerformLayout();
         groupCommands.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}

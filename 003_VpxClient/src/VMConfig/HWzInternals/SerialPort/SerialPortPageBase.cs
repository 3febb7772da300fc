/*
 * Gives the serial port pages of the add hardware wizard two shared bases. SerialPortPageBase
 * finds the serial port builder through the page's attached device builder.
 * SerialPortBackingBasePage adds the Device Status and I/O Mode groups. When the page loads, it
 * binds the two check boxes to the builder's connect-at-power-on and yield-CPU switches, but only
 * if a builder is attached by then.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;

namespace VpxClient.VMConfig.HWzInternals.SerialPort {
   /// <summary>
   /// Base of the serial port pages of the add hardware wizard: Port is the serial port builder
   /// the page manager attached.
   /// </summary>
   internal class SerialPortPageBase : HWzBasePage {
      public SerialPortPageBase() {
      }

      public SerialPortPageBase(TocWizard myBoss)
         : base(myBoss) {
      }

      /// <summary>The serial port being built; null until the page manager attaches it.</summary>
      protected VirtualSerialPortBuilder Port {
         get {
            // The "as" cast also gives null when the attached builder is of another kind, so
            // callers must check for null either way.
            return GetDeviceBuilder() as VirtualSerialPortBuilder;
         }
      }
   }

   /// <summary>
   /// Base of the pages of one serial port backing (host port, output file, named pipe): below
   /// the backing's own controls each has the Device Status group ("Connect at power on") and the
   /// I/O Mode group ("Yield CPU on poll"), bound to the builder's switches when the page loads.
   /// </summary>
   internal class SerialPortBackingBasePage : SerialPortPageBase {
      private System.ComponentModel.IContainer components = null;

      protected System.Windows.Forms.GroupBox staticGroupBoxDeviceStatus;
      protected System.Windows.Forms.CheckBox mCheckBoxConnectAtPowerOn;
      protected System.Windows.Forms.GroupBox staticGroupBoxIoMode;
      protected System.Windows.Forms.Label staticLabelIoMode;
      protected System.Windows.Forms.CheckBox mCheckBoxYieldCpu;

      public SerialPortBackingBasePage() {
         InitializeComponent();
      }

      public SerialPortBackingBasePage(TocWizard myBoss)
         : base(myBoss) {
         InitializeComponent();
      }

      protected override void OnLoad(EventArgs e) {
         base.OnLoad(e);
         // The page list is built before the builder is attached, so the binding waits for it.
         if (null != Port) {
            // Binding happens on each load, not in the constructor; without a builder both check
            // boxes stay unbound.
            GuiMediator.Bind(Port.ConnectAtPowerOnSwitch, mCheckBoxConnectAtPowerOn);
            GuiMediator.Bind(Port.YieldCpuOnPollSwitch, mCheckBoxYieldCpu);
         }
      }

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// The two groups sit at y=150 and y=206 on the 460×300 page, which leaves the area above
      /// them free for each backing page's own controls.
      /// </summary>
      private void InitializeComponent() {
         this.staticGroupBoxDeviceStatus = new System.Windows.Forms.GroupBox();
         this.mCheckBoxConnectAtPowerOn = new System.Windows.Forms.CheckBox();
         this.staticGroupBoxIoMode = new System.Windows.Forms.GroupBox();
         this.staticLabelIoMode = new System.Windows.Forms.Label();
         this.mCheckBoxYieldCpu = new System.Windows.Forms.CheckBox();
         this.staticGroupBoxDeviceStatus.SuspendLayout();
         this.staticGroupBoxIoMode.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxDeviceStatus
         // 
         this.staticGroupBoxDeviceStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxDeviceStatus.Controls.Add(this.mCheckBoxConnectAtPowerOn);
         this.staticGroupBoxDeviceStatus.Location = new System.Drawing.Point(8, 150);
         this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
         this.staticGroupBoxDeviceStatus.Size = new System.Drawing.Size(440, 48);
         this.staticGroupBoxDeviceStatus.TabStop = false;
         this.staticGroupBoxDeviceStatus.Text = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPort.DeviceStatus");
         // 
         // mCheckBoxConnectAtPowerOn
         // 
         this.mCheckBoxConnectAtPowerOn.Location = new System.Drawing.Point(12, 18);
         this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
         this.mCheckBoxConnectAtPowerOn.Size = new System.Drawing.Size(400, 20);
         this.mCheckBoxConnectAtPowerOn.Text = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPort.ConnectAtPowerOn");
         // 
         // staticGroupBoxIoMode
         // 
         this.staticGroupBoxIoMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxIoMode.Controls.Add(this.staticLabelIoMode);
         this.staticGroupBoxIoMode.Controls.Add(this.mCheckBoxYieldCpu);
         this.staticGroupBoxIoMode.Location = new System.Drawing.Point(8, 206);
         this.staticGroupBoxIoMode.Name = "staticGroupBoxIoMode";
         this.staticGroupBoxIoMode.Size = new System.Drawing.Size(440, 76);
         this.staticGroupBoxIoMode.TabStop = false;
         this.staticGroupBoxIoMode.Text = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPort.IoMode");
         // 
         // staticLabelIoMode
         // 
         this.staticLabelIoMode.Location = new System.Drawing.Point(12, 18);
         this.staticLabelIoMode.Name = "staticLabelIoMode";
         this.staticLabelIoMode.Size = new System.Drawing.Size(416, 30);
         this.staticLabelIoMode.Text = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPort.IoModeNote");
         // 
         // mCheckBoxYieldCpu
         // 
         this.mCheckBoxYieldCpu.Location = new System.Drawing.Point(12, 50);
         this.mCheckBoxYieldCpu.Name = "mCheckBoxYieldCpu";
         this.mCheckBoxYieldCpu.Size = new System.Drawing.Size(400, 20);
         this.mCheckBoxYieldCpu.Text = VpxClient.Common.Localization.Resource.GetString("HWz.SerialPort.YieldCpuOnPoll");
         // 
         // SerialPortBackingBasePage
         // 
         this.Controls.Add(this.staticGroupBoxDeviceStatus);
         this.Controls.Add(this.staticGroupBoxIoMode);
         this.Name = "SerialPortBackingBasePage";
         this.Size = new System.Drawing.Size(460, 300);
         this.staticGroupBoxDeviceStatus.ResumeLayout(false);
         this.staticGroupBoxIoMode.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }
}

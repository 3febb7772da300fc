/*
 * Edits a virtual machine's serial port on one configuration editor page. ScanOptions records
 * which file, device and pipe backings the host offers, and CheckDeviceStatus rejects a port whose
 * current backing is not among them. Activate disables the choices the host lacks, lists the host
 * serial devices and loads the port's current state into the controls. While mIsActivated is true,
 * control events write changes into mDevice.Backing through UpdateBacking, UpdateDevice and
 * UpdatePipe and mark the page dirty through mCE. Deactivate checks for a file or pipe name and
 * copies the final name and yield setting before handing over to the base page.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Vmomi;
using Vmomi.Vm;
using Vmomi.Vm.Device;

using VpxClient.Common.Localization;

using VpxClientCommon.Util;
using VBD = VpxClientCommon.Util.Dialogs;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

#endregion

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Page for VirtualSerialPort devices; InitializeComponent lays out the inherited
   /// mGrpConnectable group next to this page's own connection and I/O mode groups.
   /// </summary>
   public class HPSerial : HPRemovableDevice
   {
      #region Designer fields
      private System.Windows.Forms.GroupBox mConnection;
      private System.Windows.Forms.Button mBrowseBtn;
      private System.Windows.Forms.Panel mNamedPanel;
      private System.Windows.Forms.Panel mNamePanel;
      private System.Windows.Forms.RadioButton radPipe;
      private System.Windows.Forms.RadioButton radFile;
      private System.Windows.Forms.TextBox txtFile;
      private System.Windows.Forms.ComboBox cmbDevice;
      private System.Windows.Forms.RadioButton radDevice;
      private System.Windows.Forms.GroupBox grpIoMode;
      private System.Windows.Forms.Label staticYield;
      private System.Windows.Forms.CheckBox chkYield;
      private System.Windows.Forms.GroupBox grpConn;
      private System.Windows.Forms.Label staticNear;
      private System.Windows.Forms.Label staticFar;
      private System.Windows.Forms.ComboBox cmbFarEnd;
      private System.Windows.Forms.ComboBox cmbNearEnd;
      private System.Windows.Forms.TextBox txtPipeName;
      private System.Windows.Forms.Label staticPipeName;
      private System.ComponentModel.IContainer components;
      #endregion

      public HPSerial()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Used with a live editor; the parameterless constructor only builds the controls.
      /// </summary>
      public HPSerial(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();
         mHelpID = 1094;
      }

      /// <summary>
      /// Any serial port is claimed here, whatever its backing type.
      /// </summary>
      public override bool HandlesDevice(VirtualDevice dev)
      {
         return dev is VirtualSerialPort;
      }

      public override string NewDeviceName(VirtualDevice device)
      {
         return VpxClient.Common.Localization.Resource.GetString("CfgEdit.HPSerial.NewLabel");
      }

      // These are a subset of the valid backing option types
      // for a serial port device
      VirtualSerialPortOption mOption = null;
      /// <summary>
      /// Each stays null when the host offers no backing of that kind; Activate and
      /// CheckDeviceStatus read null as "not supported".
      /// </summary>
      VirtualSerialPortOption.DeviceBackingOption mOptDev = null;
      VirtualSerialPortOption.FileBackingOption mOptFile = null;
      VirtualSerialPortOption.PipeBackingOption mOptPipe = null;

      /// <summary>
      /// All four caches are reset first, so a rescan never keeps options from an earlier scan. If
      /// several serial port options are listed, the last one wins, and within each the last
      /// backing of each kind wins.
      /// </summary>
      protected override OptionsStatus ScanOptions()
      {
         mOption = null;
         mOptFile = null;
         mOptDev = null;
         mOptPipe = null;

         foreach (VirtualDeviceOption option in mCE.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (option is VirtualSerialPortOption)
            {
               mOption = (VirtualSerialPortOption) option;

               foreach (VirtualDeviceOption.BackingOption backing in option.BackingOption_)
               {
                  if (backing is VirtualSerialPortOption.FileBackingOption)
                     mOptFile = backing as VirtualSerialPortOption.FileBackingOption;
                  else if (backing is VirtualSerialPortOption.DeviceBackingOption)
                     mOptDev = backing as VirtualSerialPortOption.DeviceBackingOption;
                  else if (backing is VirtualSerialPortOption.PipeBackingOption)
                     mOptPipe = backing as VirtualSerialPortOption.PipeBackingOption;
               }
            }
         }
         // Without a serial port option the page is Invalid and the base scan is not consulted.
         if (mOption == null)
         {
            Log.Trace("Serial: No Option found");
            return OptionsStatus.Invalid;
         }
         // check pipe type supported
         if (mOptPipe != null)
         {
            // The near-end combo offers both client and server and UpdatePipe can write either, so
            // a pipe option lacking one of them makes the whole page Invalid, not only the pipe
            // choice.
            bool client = false;
            bool server = false;
            foreach (ElementDescription pipeEnd in mOptPipe.Endpoint.ChoiceInfo)
            {
               string sKey = pipeEnd.Key;
               if (sKey == sClient) client = true;
               else if (sKey == sServer) server = true;
            }
            if (!client || !server)
            {
               Log.Trace("Serial: Pipe option missing one or both expected endpoint types");
               return OptionsStatus.Invalid;
            }
         }
         // The base decides only once the serial-specific checks pass.
         return base.ScanOptions();
      }

      /// <summary>
      /// A port that already uses, say, a pipe on a host without pipe support reports
      /// InvalidSetting. A backing of none of the three kinds falls through to the base check.
      /// </summary>
      protected override DeviceStatus CheckDeviceStatus()
      {
         // Device (VM)  --- to ---  Option (Host)
         VirtualSerialPort.BackingInfo backingInfo = mDevice.Backing;

         if (backingInfo is VirtualSerialPort.FileBackingInfo && mOptFile == null)
         {
            Log.Trace("Serial: VM has file backing but environment doesn't support it.");
            return DeviceStatus.InvalidSetting;
         }
         if (backingInfo is VirtualSerialPort.DeviceBackingInfo && mOptDev == null)
         {
            Log.Trace("Serial: VM has device backing but environment doesn't support it.");
            return DeviceStatus.InvalidSetting;
         }
         if (backingInfo is VirtualSerialPort.PipeBackingInfo && mOptPipe == null)
         {
            Log.Trace("Serial: VM has pipe backing but environment doesn't support it.");
            return DeviceStatus.InvalidSetting;
         }
         return base.CheckDeviceStatus();
      }

      public override void Activate(object token, VirtualDevice device)
      {
         base.Activate(token, device);
         // Cleared so that the radio, combo and text assignments below, which raise
         // CheckedChanged, TextChanged and SelectedIndexChanged, do not write into the backing or
         // mark the page dirty; it is set again at the end.
         mIsActivated = false;

         Align(grpConn);

         #region Connection type support
         if (mOptFile == null)
         {
            radFile.Enabled = false;
         }
         if (mOptDev == null)
         {
            radDevice.Enabled = false;
         }
         if (mOptPipe == null)
         {
            radPipe.Enabled = false;
         }

         // Select the Client End as default
         cmbNearEnd.SelectedIndex = 0;
         // Index 0 is Client for the near end and VM for the far end, per NearValues and
         // FarValues; a pipe backing overrides both below.
         cmbFarEnd.SelectedIndex = 0;

         cmbDevice.Items.Clear();
         foreach (SerialInfo si in mCE.Target.Serial)
         {
            cmbDevice.Items.Add(si.Name);
         }
         if (cmbDevice.Items.Count > 0)
         {
            cmbDevice.SelectedIndex = 0;
         }
         else
         {
            // With no host serial devices, the device choice cannot be picked.
            radDevice.Enabled = false;
         }
         #endregion

         #region IO mode support
         // A missing or unsupported yield option hides the whole I/O mode group.
         if (mOption.YieldOnPoll == null || !mOption.YieldOnPoll.Supported)
         {
            // Hide it now, since it has never been visible
            grpIoMode.Hide();
         }
         #endregion

         #region Current state
         VirtualSerialPort serial = (VirtualSerialPort) mDevice;
         #region Yield
         chkYield.Checked = serial.YieldOnPoll;
         #endregion
         #region Backing-specific
         // One radio is checked from the current backing; any other backing type leaves the
         // designer default, radDevice, checked.
         if (mDevice.Backing is VirtualSerialPort.DeviceBackingInfo)
         {
            radDevice.Checked = true;
            VirtualSerialPort.DeviceBackingInfo devInfo = mDevice.Backing as VirtualSerialPort.DeviceBackingInfo;
            cmbDevice.Text = devInfo.DeviceName;
         }
         else if (mDevice.Backing is VirtualSerialPort.FileBackingInfo)
         {
            radFile.Checked = true;
            VirtualSerialPort.FileBackingInfo fileInfo = mDevice.Backing as VirtualSerialPort.FileBackingInfo;
            txtFile.Text = fileInfo.FileName;
         }
         else if (mDevice.Backing is VirtualSerialPort.PipeBackingInfo)
         {
            radPipe.Checked = true;
            VirtualSerialPort.PipeBackingInfo pipeInfo = mDevice.Backing as VirtualSerialPort.PipeBackingInfo;

            txtPipeName.Text = pipeInfo.PipeName;
            // Take what vCenter gave us, basically, within the set
            // permitted for that vCenter version/OS
            if (String.Compare(pipeInfo.Endpoint, sClient, true) == 0)
            {
               cmbNearEnd.SelectedIndex = (int) NearValues.Client;
            }
            else
            {
               VpxDebug.Assert(0 == string.Compare(pipeInfo.Endpoint, sServer, true));
               cmbNearEnd.SelectedIndex = (int) NearValues.Server;
            }

            // NoRxLoss true maps to the far end Process, and false maps to VM.
            if ((bool) pipeInfo.NoRxLoss)
            {
               cmbFarEnd.SelectedIndex = (int) FarValues.Process;
            }
            else
            {
               cmbFarEnd.SelectedIndex = (int) FarValues.VM;
            }
         }
         #endregion
         #endregion

         // This runs after the radios are set, so only the chosen backing's inputs are enabled.
         AbleControls();

         mCE.SetPageInfo("", "");
         mIsActivated = true;
      }

      /// <summary>
      /// Each input is enabled only for its own backing type; the Browse button also needs the
      /// datastore-browse privilege.
      /// </summary>
      protected void AbleControls()
      {
         bool isDevice = radDevice.Checked;
         bool isFile = radFile.Checked;
         bool isPipe = radPipe.Checked;

         cmbDevice.Enabled = isDevice;
         mBrowseBtn.Enabled = isFile && mCE.Privileges.BrowseDatastores;
         txtFile.Enabled = isFile;
         txtPipeName.Enabled = isPipe;
         cmbNearEnd.Enabled = isPipe;
         cmbFarEnd.Enabled = isPipe;
      }

      // backing handlers: if a different type is selected, use default values to create the needed instance
      protected void UpdateBacking()
      {
         // The backing is replaced only when the checked radio differs from the current backing
         // type, so re-checking the same type keeps the existing values. A new device backing gets
         // its name through UpdateDevice, and a new pipe backing gets its name and endpoint
         // settings through UpdatePipe. A new file backing takes the trimmed text directly.
         bool isDevice = mDevice.Backing is VirtualSerialPort.DeviceBackingInfo;
         bool isFile = mDevice.Backing is VirtualSerialPort.FileBackingInfo;
         bool isPipe = mDevice.Backing is VirtualSerialPort.PipeBackingInfo;

         bool wantDevice = radDevice.Checked;
         bool wantFile = radFile.Checked;
         bool wantPipe = radPipe.Checked;

         if (wantDevice && !isDevice)
         {
            mDevice.Backing = VirtualSerialPort.DeviceBackingInfo.NewInstance();
            UpdateDevice();
         }
         if (wantFile && !isFile)
         {
            VirtualSerialPort.FileBackingInfo file = VirtualSerialPort.FileBackingInfo.NewInstance();
            file.FileName = txtFile.Text.Trim();
            mDevice.Backing = file;
            mCE.MarkDirty(mToken);
         }
         if (wantPipe && !isPipe)
         {
            VirtualSerialPort.PipeBackingInfo pipe = VirtualSerialPort.PipeBackingInfo.NewInstance();
            pipe.PipeName = txtPipeName.Text.Trim();
            mDevice.Backing = pipe;
            UpdatePipe();
         }

      }
      // backing handlers: if the same backing, copy updated values into it
      protected void UpdateDevice()
      {
         // The trimmed combo text goes into the device backing. The page is then marked dirty and
         // the summary for this token is refreshed.
         VirtualSerialPort.DeviceBackingInfo info = mDevice.Backing as VirtualSerialPort.DeviceBackingInfo;
         info.DeviceName = cmbDevice.Text.Trim();

         mCE.MarkDirty(mToken);
         mCE.UpdateSummary(mToken);
      }
      protected void UpdatePipe()
      {
         // Near index 0 writes client and index 1 writes server; far index 0 (VM) writes NoRxLoss
         // false and index 1 (Process) writes true. For example, near Server with far Process
         // gives endpoint server and NoRxLoss true.
         VirtualSerialPort.PipeBackingInfo info = mDevice.Backing as VirtualSerialPort.PipeBackingInfo;

         info.PipeName = txtPipeName.Text.Trim();
         if (cmbNearEnd.SelectedIndex == (int) NearValues.Client)
         {
            info.Endpoint = sClient;
         }
         else
         {
            VpxDebug.Assert(cmbNearEnd.SelectedIndex == (int) NearValues.Server);
            info.Endpoint = sServer;
         }
         if (cmbFarEnd.SelectedIndex == (int) FarValues.VM)
         {
            info.NoRxLoss = (BoolOptional) false;
         }
         else
         {
            VpxDebug.Assert(cmbFarEnd.SelectedIndex == (int) FarValues.Process);
            info.NoRxLoss = (BoolOptional) true;
         }

         mCE.MarkDirty(mToken);
         mCE.UpdateSummary(mToken);
      }

      /// <summary>
      /// Returns false after an error dialog when the file or pipe choice has an empty trimmed
      /// name; for example, "   " counts as empty. Otherwise the trimmed name is stored in the
      /// current backing. The casts rely on UpdateBacking having already switched the backing to
      /// match the checked radio.
      /// </summary>
      public override bool Deactivate()
      {
         if (radFile.Checked)
         {
            string fileName = txtFile.Text.Trim();
            if (fileName == String.Empty)
            {
               VBD.ShowError(VpxClient.Common.Localization.Resource.GetString("VMConfig.HPSerial.TheOutPutFile"), VpxClient.Common.Localization.Resource.GetString("VMConfig.HPSerial.UseOutputFile"));
               return false;
            }
            VirtualSerialPort.FileBackingInfo info = (VirtualSerialPort.FileBackingInfo) mDevice.Backing;
            info.FileName = fileName;
            mCE.UpdateSummary(mToken);
         }
         else if (radPipe.Checked)
         {
            string pipeName = txtPipeName.Text.Trim();
            if (pipeName == String.Empty)
            {
               VBD.ShowError(VpxClient.Common.Localization.Resource.GetString("VMConfig.HPSerial.PipeName"), VpxClient.Common.Localization.Resource.GetString("VMConfig.HPSerial.UseNamedPipe"));
               return false;
            }
            VirtualSerialPort.PipeBackingInfo info = (VirtualSerialPort.PipeBackingInfo) mDevice.Backing;
            info.PipeName = pipeName;
            mCE.UpdateSummary(mToken);
         }

         // Yield is copied for every backing type, whether or not the I/O mode group is shown.
         VirtualSerialPort serial = (VirtualSerialPort) mDevice;
         serial.YieldOnPoll = chkYield.Checked;


         return base.Deactivate();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPSerial));
         this.mConnection = new System.Windows.Forms.GroupBox();
         this.mNamedPanel = new System.Windows.Forms.Panel();
         this.radPipe = new System.Windows.Forms.RadioButton();
         this.radFile = new System.Windows.Forms.RadioButton();
         this.mBrowseBtn = new System.Windows.Forms.Button();
         this.txtFile = new System.Windows.Forms.TextBox();
         this.cmbDevice = new System.Windows.Forms.ComboBox();
         this.radDevice = new System.Windows.Forms.RadioButton();
         this.grpIoMode = new System.Windows.Forms.GroupBox();
         this.staticYield = new System.Windows.Forms.Label();
         this.chkYield = new System.Windows.Forms.CheckBox();
         this.grpConn = new System.Windows.Forms.GroupBox();
         this.mNamePanel = new System.Windows.Forms.Panel();
         this.staticNear = new System.Windows.Forms.Label();
         this.staticFar = new System.Windows.Forms.Label();
         this.cmbFarEnd = new System.Windows.Forms.ComboBox();
         this.cmbNearEnd = new System.Windows.Forms.ComboBox();
         this.txtPipeName = new System.Windows.Forms.TextBox();
         this.staticPipeName = new System.Windows.Forms.Label();
         this.mGrpConnectable.SuspendLayout();
         this.mConnection.SuspendLayout();
         this.grpIoMode.SuspendLayout();
         this.grpConn.SuspendLayout();
         this.mNamePanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGrpConnectable
         // 
         resources.ApplyResources(this.mGrpConnectable, "mGrpConnectable");
         // 
         // mChkStartConnected
         // 
         resources.ApplyResources(this.mChkStartConnected, "mChkStartConnected");
         // 
         // mChkConnected
         // 
         resources.ApplyResources(this.mChkConnected, "mChkConnected");
         // 
         // mConnection
         // 
         resources.ApplyResources(this.mConnection, "mConnection");
         this.mConnection.Controls.Add(this.mNamedPanel);
         this.mConnection.Name = "mConnection";
         this.mConnection.TabStop = false;
         // 
         // mNamedPanel
         // 
         resources.ApplyResources(this.mNamedPanel, "mNamedPanel");
         this.mNamedPanel.Name = "mNamedPanel";
         // 
         // radPipe
         // 
         resources.ApplyResources(this.radPipe, "radPipe");
         this.radPipe.Name = "radPipe";
         this.radPipe.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
         // 
         // radFile
         // 
         resources.ApplyResources(this.radFile, "radFile");
         this.radFile.Name = "radFile";
         this.radFile.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
         // 
         // mBrowseBtn
         // 
         resources.ApplyResources(this.mBrowseBtn, "mBrowseBtn");
         this.mBrowseBtn.Name = "mBrowseBtn";
         this.mBrowseBtn.Click += new System.EventHandler(this.mBrowseBtn_Click);
         // 
         // txtFile
         // 
         resources.ApplyResources(this.txtFile, "txtFile");
         this.txtFile.Name = "txtFile";
         this.txtFile.TextChanged += new System.EventHandler(this.OnTextTouched);
         // 
         // cmbDevice
         // 
         this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbDevice, "cmbDevice");
         this.cmbDevice.Name = "cmbDevice";
         this.cmbDevice.SelectedIndexChanged += new System.EventHandler(this.OnDeviceChanged);
         this.cmbDevice.TextChanged += new System.EventHandler(this.OnDeviceChanged);
         // 
         // radDevice
         // 
         this.radDevice.Checked = true;
         resources.ApplyResources(this.radDevice, "radDevice");
         this.radDevice.Name = "radDevice";
         this.radDevice.TabStop = true;
         this.radDevice.CheckedChanged += new System.EventHandler(this.OnTypeChanged);
         // 
         // grpIoMode
         // 
         this.grpIoMode.Controls.Add(this.staticYield);
         this.grpIoMode.Controls.Add(this.chkYield);
         resources.ApplyResources(this.grpIoMode, "grpIoMode");
         this.grpIoMode.Name = "grpIoMode";
         this.grpIoMode.TabStop = false;
         // 
         // staticYield
         // 
         resources.ApplyResources(this.staticYield, "staticYield");
         this.staticYield.Name = "staticYield";
         // 
         // chkYield
         // 
         resources.ApplyResources(this.chkYield, "chkYield");
         this.chkYield.Name = "chkYield";
         this.chkYield.CheckedChanged += new System.EventHandler(this.OnYieldChanged);
         // 
         // grpConn
         // 
         this.grpConn.Controls.Add(this.mNamePanel);
         this.grpConn.Controls.Add(this.txtFile);
         this.grpConn.Controls.Add(this.mBrowseBtn);
         this.grpConn.Controls.Add(this.radFile);
         this.grpConn.Controls.Add(this.radPipe);
         this.grpConn.Controls.Add(this.radDevice);
         this.grpConn.Controls.Add(this.cmbDevice);
         resources.ApplyResources(this.grpConn, "grpConn");
         this.grpConn.Name = "grpConn";
         this.grpConn.TabStop = false;
         // 
         // mNamePanel
         // 
         this.mNamePanel.Controls.Add(this.staticNear);
         this.mNamePanel.Controls.Add(this.staticFar);
         this.mNamePanel.Controls.Add(this.cmbFarEnd);
         this.mNamePanel.Controls.Add(this.cmbNearEnd);
         this.mNamePanel.Controls.Add(this.txtPipeName);
         this.mNamePanel.Controls.Add(this.staticPipeName);
         resources.ApplyResources(this.mNamePanel, "mNamePanel");
         this.mNamePanel.Name = "mNamePanel";
         // 
         // staticNear
         // 
         resources.ApplyResources(this.staticNear, "staticNear");
         this.staticNear.Name = "staticNear";
         // 
         // staticFar
         // 
         resources.ApplyResources(this.staticFar, "staticFar");
         this.staticFar.Name = "staticFar";
         // 
         // cmbFarEnd
         // 
         this.cmbFarEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbFarEnd, "cmbFarEnd");
         this.cmbFarEnd.Items.AddRange(new object[] {
            resources.GetString("cmbFarEnd.Items"),
            resources.GetString("cmbFarEnd.Items1")});
         this.cmbFarEnd.Name = "cmbFarEnd";
         this.cmbFarEnd.SelectedIndexChanged += new System.EventHandler(this.OnEndpointChanged);
         // 
         // cmbNearEnd
         // 
         this.cmbNearEnd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbNearEnd, "cmbNearEnd");
         this.cmbNearEnd.Items.AddRange(new object[] {
            resources.GetString("cmbNearEnd.Items"),
            resources.GetString("cmbNearEnd.Items1")});
         this.cmbNearEnd.Name = "cmbNearEnd";
         this.cmbNearEnd.SelectedIndexChanged += new System.EventHandler(this.OnEndpointChanged);
         // 
         // txtPipeName
         // 
         resources.ApplyResources(this.txtPipeName, "txtPipeName");
         this.txtPipeName.Name = "txtPipeName";
         this.txtPipeName.TextChanged += new System.EventHandler(this.OnTextTouched);
         // 
         // staticPipeName
         // 
         resources.ApplyResources(this.staticPipeName, "staticPipeName");
         this.staticPipeName.Name = "staticPipeName";
         // 
         // HPSerial
         // 
         this.Controls.Add(this.grpConn);
         this.Controls.Add(this.grpIoMode);
         this.Controls.Add(this.mConnection);
         resources.ApplyResources(this, "$this");
         this.Name = "HPSerial";
         this.Controls.SetChildIndex(this.mGrpConnectable, 0);
         this.Controls.SetChildIndex(this.mConnection, 0);
         this.Controls.SetChildIndex(this.grpIoMode, 0);
         this.Controls.SetChildIndex(this.grpConn, 0);
         this.mGrpConnectable.ResumeLayout(false);
         this.mConnection.ResumeLayout(false);
         this.grpIoMode.ResumeLayout(false);
         this.grpConn.ResumeLayout(false);
         this.grpConn.PerformLayout();
         this.mNamePanel.ResumeLayout(false);
         this.mNamePanel.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion

      #region Enum support
      /// <summary>
      /// Endpoint strings compared in ScanOptions and Activate and written by UpdatePipe.
      /// </summary>
      private static string sClient = ConfigHelpers.StringifyEnum(VirtualSerialPortOption.EndPoint.client);
      private static string sServer = ConfigHelpers.StringifyEnum(VirtualSerialPortOption.EndPoint.server);
      /// <summary>
      /// Positions of the items in cmbFarEnd; these must match the item order added in
      /// InitializeComponent.
      /// </summary>
      private enum FarValues
      {
         VM = 0,
         Process
      }
      /// <summary>
      /// Positions of the items in cmbNearEnd; these must match the item order added in
      /// InitializeComponent.
      /// </summary>
      private enum NearValues
      {
         Client = 0,
         Server
      }
      #endregion

      #region Event Handlers
      /// <summary>
      /// The browser starts from an empty name, and the text box is replaced only when the call
      /// returns true.
      /// </summary>
      private void mBrowseBtn_Click(object sender, System.EventArgs e)
      {
         string filename = string.Empty;
         bool cancel = this.mCE.mDatastoreBrowserUI.BrowseForExistingOrNewFile(ref filename);
         if (cancel)
         {
            txtFile.Text = filename;
         }
      }
      /// <summary>
      /// Ignored while Activate loads state; otherwise the inputs are re-enabled, then the backing
      /// is swapped if its type changed.
      /// </summary>
      private void OnTypeChanged(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            AbleControls();
            UpdateBacking();
         }
      }
      /// <summary>
      /// Only marks the page dirty; the yield value itself is written in Deactivate.
      /// </summary>
      private void OnYieldChanged(object sender, EventArgs e)
      {
         if (mIsActivated)
         {
            mCE.MarkDirty(mToken);
         }
      }
      /// <summary>
      /// Wired to both the selection change and the text change, so one pick can run UpdateDevice
      /// twice with the same result.
      /// </summary>
      private void OnDeviceChanged(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            UpdateDevice();
         }
      }
      /// <summary>
      /// File and pipe names reach the backing only in Deactivate or when a new backing is created,
      /// so typing only marks the page dirty.
      /// </summary>
      private void OnTextTouched(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            mCE.MarkDirty(mToken);
         }
      }

      /// <summary>
      /// Either endpoint combo rewrites the pipe name, endpoint and NoRxLoss together.
      /// </summary>
      private void OnEndpointChanged(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            UpdatePipe();
         }
      }
      #endregion
   }
}

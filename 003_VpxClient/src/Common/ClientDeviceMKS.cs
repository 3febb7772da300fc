/*
 * Connects a virtual machine's floppy and CD-ROM drives to media on the client machine through the
 * embedded remote-console ActiveX control, and tracks which client devices each VM has attached.
 * ConnectFloppy and ConnectCDROM acquire a console ticket, store the VM, device node, key, path,
 * ticket and result in shared fields, and ask the control to attach. The control later reports the
 * outcome through mQuickMks_OnDeviceConnectionStateChange. On a connect report, that handler
 * copies the shared fields into a per-VM VmDeviceInfo and then updates the matching toolbar
 * button. Because the handler reads the fields left by the most recent Connect call, the recorded
 * entry reflects whichever call ran last before the event.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using VmomiSupport;

using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using VpxClientCommon;


using AxQuickMksAxLib;


using VpxClient.Toolbars;

namespace VpxClient.Common
{
   public class ClientDeviceMKS : ViewData
   {
      private System.ComponentModel.Container components = null;
      private AxQuickMksAxCtl mQuickMks;
      #region custom_code
      /// <summary>
      /// Toolbar whose buttons mirror device connection state. It must be set through SetToolbar
      /// before the control reports a device change, because the callback dereferences it to find
      /// and update buttons.
      /// </summary>
      private VirtualMachineToolbar mVToolbar;
      /// <summary>
      /// These fields hold the arguments and outcome of the latest ConnectFloppy or ConnectCDROM
      /// call. FillVMClientMap reads them when the control reports a connection, so each new
      /// Connect call replaces what the previous one left.
      /// </summary>
      private Vmomi.VirtualMachine mVm;
      private string mVNode;
      private int mKey;
      private bool mRetval;
      private string mDevicePath;
      private Vmomi.VirtualMachine.MksTicket mTicket;
      /**
       * This dictionary is to keep track of the devices that are connected to the Virtual Machine.
       * The key is the VM and the value is the VmDeviceInfo which consists of the device label and device key
       * that are used to identify a device 
       **/
      private System.Collections.Generic.Dictionary<Vmomi.VirtualMachine, VmDeviceInfo> mVmClientMap;
      
      public void SetToolbar(VirtualMachineToolbar vToolbar)
      {
         this.mVToolbar = vToolbar;
      }	
      
      
      
      public ClientDeviceMKS()
      {
         InitializeComponent();
         
         // InitializeComponent must run first because it creates mQuickMks. Subscribing here
         // routes every attach and detach report from the control into this class.
         mQuickMks.OnDeviceConnectionStateChange += new _IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEventHandler(mQuickMks_OnDeviceConnectionStateChange);
         mVmClientMap = new System.Collections.Generic.Dictionary<Vmomi.VirtualMachine, VmDeviceInfo>();
      }
      
       #endregion
       /// <summary>
       /// Clean up any resources being used.
       /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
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
         this.components = new System.ComponentModel.Container();
         this.mQuickMks = new AxQuickMksAxLib.AxQuickMksAxCtl();
         ((System.ComponentModel.ISupportInitialize)(this.mQuickMks)).BeginInit();
         this.SuspendLayout();
         // 
         // mQuickMks
         // 
         this.mQuickMks.AccessibleDescription = null;
         this.mQuickMks.AccessibleName = null;
         this.mQuickMks.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.mQuickMks.BackColor = System.Drawing.Color.White;
         this.mQuickMks.BackgroundImage = null;
         this.mQuickMks.Dock = System.Windows.Forms.DockStyle.None;
         this.mQuickMks.Enabled = true;
         this.mQuickMks.Font = null;
         this.mQuickMks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.mQuickMks.Location = new System.Drawing.Point(0, 0);
         this.mQuickMks.Name = "mQuickMks";
         this.mQuickMks.RightToLeft = false;
         this.mQuickMks.Size = new System.Drawing.Size(432, 276);
         this.mQuickMks.TabIndex = 5;
         this.mQuickMks.Text = "";
         this.mQuickMks.Visible = true;
         // 
         // ClientDeviceMKS
         // 
         this.Controls.Add(this.mQuickMks);
         this.Enabled = true;
         ((System.ComponentModel.ISupportInitialize)(this.mQuickMks)).EndInit();
      }
      #endregion

      
      #region custom_code
      /**
       * Return the IDs of the devices that are connected to the VM.
       **/
      public Collection<string> GetConnectedClientDevices(Vmomi.VirtualMachine vm) 
      {
         // Returns the collection held in the map itself, so callers see later additions and
         // removals. Returns null when the VM has never had a device recorded.
         if(mVmClientMap.ContainsKey(vm))
         {
            return mVmClientMap[vm].Devices;
         }
         return null; 
      }
      
      /**
       * Return the keys that are connected to the virtual machine.
       * 
       **/
      public ICollection GetClientDeviceKeys(Vmomi.VirtualMachine vm)
      {
         if(mVmClientMap.ContainsKey(vm))
         {
            // The keys come from a dictionary keyed by device label, so each label contributes one
            // key even if it was connected more than once.
            return mVmClientMap[vm].GetDeviceKeys();
         }
         return null;
      }
      
      public string GetCurrentDrivePath(Vmomi.VirtualMachine vm, string device)
      {
         string path = "";
         // A VM missing from the map makes the indexer throw, and that becomes an empty string,
         // the same result DevicePathFor gives for an unknown device.
         try
         {
            path = mVmClientMap[vm].DevicePathFor(device);
         }
         catch (Exception)
         {
            path = string.Empty;
         }
         return path;
      }
      
      public bool ConnectFloppy(Vmomi.VirtualMachine vm, string floppyPath, string vNode, string backingType, int key)
      {
         this.mVm = vm;
         this.mVNode = vNode;
         this.mKey = key;
         this.mDevicePath = floppyPath;
         
         bool retval = false;
         
         // Certificate checking on the control is set to the inverse of the service's
         // IgnoreCertificates setting, and it is applied again before each attach.
         mQuickMks.VerifySSLCertificates = (!(Globals.Vmomi.Service.SSLSettings.IgnoreCertificates));
         
         
         MethodNameISet disabledMethods = VpxClient.Common.Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(vm);
         
         // The fields above have already been overwritten when this early return happens.
         if (disabledMethods.Contains(MetaTypes.Vmomi.VirtualMachine.AcquireMksTicket))
         {
            return false;
         }
         
         Vmomi.VirtualMachine.MksTicket ticket = vm.AcquireMksTicket();
         this.mTicket = ticket;
         
         // An empty or null host in the ticket falls back to the name of the service the client is
         // connected to.
         string host = ticket.Host;
         if (host == "" || host == null)
         {
            host = VpxClient.Common.Globals.Vmomi.Service.ServiceName;
         }
         
         // The drive index is the single character after "floppy" in the node name, so "floppy1"
         // gives 1. Node names that do not start with "floppy" use 0.
         int floppyNumber = 0;
         if(vNode.StartsWith("floppy"))
            floppyNumber = Convert.ToInt32(vNode.Substring(6,1));
         
         // The ticket string is passed twice. The boolean result goes into mRetval so that
         // FillVMClientMap records the device only when this attach call returned true.
         retval = mQuickMks.AttachRemoteFloppy2(host, ticket.Port, ticket.SslThumbprint, ticket.CfgFile, ticket.Ticket, ticket.Ticket, vNode, backingType, floppyNumber, floppyPath);
         
         this.mRetval = retval;
         
         return retval;
      }
      
      public bool ConnectCDROM(Vmomi.VirtualMachine vm, string cdPath, string vNode, bool rawDevice, bool imageISO, int key)
      {	
         this.mVm = vm;
         this.mVNode = vNode;
         this.mKey = key;
         
         bool retval = false;
         
         this.mDevicePath = cdPath;
         mQuickMks.VerifySSLCertificates = (!(Globals.Vmomi.Service.SSLSettings.IgnoreCertificates));
         
         
         MethodNameISet disabledMethods = VpxClient.Common.Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity(vm);
         // When acquiring a console ticket is disabled for this VM, the method fails early.
         if (disabledMethods.Contains(MetaTypes.Vmomi.VirtualMachine.AcquireMksTicket))
         {
            return false;
         }
         Vmomi.VirtualMachine.MksTicket ticket = vm.AcquireMksTicket();
         this.mTicket = ticket;
         
         string host = ticket.Host;
         if (host == "" || host == null)
         {
            host = VpxClient.Common.Globals.Vmomi.Service.ServiceName;
         }
         
         // CD-ROMs are attached with the legacy flag off. rawDevice and imageISO come from the
         // caller.
         bool legacyCD = false;
         retval = mQuickMks.AttachRemoteCDROM2(host, ticket.Port, ticket.SslThumbprint, ticket.CfgFile,
                                               ticket.Ticket, ticket.Ticket, vNode, rawDevice, legacyCD, imageISO, cdPath);
         this.mRetval = retval;
         return retval;
      }
      
      /// <summary>
      /// Runs from the connect callback and uses the state left by the last Connect call. The VM's
      /// entry is created on first use, its CfgFile is refreshed from the last ticket even when the
      /// attach returned false, and the device is added only when mRetval is true.
      /// </summary>
      private void FillVMClientMap()
      {
         if ( ! mVmClientMap.ContainsKey(this.mVm) ) 
         {
            mVmClientMap[mVm] = new VmDeviceInfo();
         }
         this.mVmClientMap[mVm].CfgFile = this.mTicket.CfgFile;
         if ( mRetval )
            this.mVmClientMap[mVm].FillVMClientMap(this.mVNode, this.mKey, this.mDevicePath);
      }
      
      public void DisconnectClientDevice(Vmomi.VirtualMachine vm, string path, string vNode)
      {
         // When the VM has no recorded entry, a null config path is passed on to the control.
         string cfgPath = null;
         if ( mVmClientMap.ContainsKey(vm))
         {
            cfgPath = mVmClientMap[vm].CfgFile;
         }
         mQuickMks.DetachRemoteDevice(path, cfgPath);
      }
      
      
      /// <summary>
      /// Maps the config path reported by the control back to a VM by linear search over the
      /// recorded entries, returning the first match or null.
      /// </summary>
      private Vmomi.VirtualMachine GetVmFor(string cfgFile)	
      {
         foreach (Vmomi.VirtualMachine vm in mVmClientMap.Keys)
         {
            if ( mVmClientMap[vm].CfgFile == cfgFile )
            {
               return vm;
            }
         }
         return null;
      }
      
      /**
       * Callback function of the OCX on a device connection state change.
       * This callback fires both on connect and disconnect. 
       * On connect: the device is recorded and the corresponding toolbar button is shown as connected.
       * On disconnect: the user is informed, the device is removed and the button is reset.
       */ 
      private void mQuickMks_OnDeviceConnectionStateChange(object sender, AxQuickMksAxLib._IQuickMksAxCtlEvents_OnDeviceConnectionStateChangeEvent e)
      {
         // Recording first lets the lookups below find the device that was just attached.
         if (e.connected)
         {
            this.FillVMClientMap();
         }
         // The control reports paths as ANSI text, so they are converted before being compared
         // with the stored config and device paths.
         string cfgFile = I18N.ConvertANSIToUCS2(e.vmCfgPath);
         
         Vmomi.VirtualMachine vm = GetVmFor(cfgFile);
         // A report for a config path that no recorded VM has, or a button the toolbar does not
         // return, leaves the toolbar untouched.
         if ( null != vm )	
         {
            string device = mVmClientMap[vm].GetDeviceFor(I18N.ConvertANSIToUCS2(e.localDevicePath));
            // Toolbar buttons are looked up by the VM's Suid, a plus sign and the device label;
            // for example, a label cdrom0 gives a key ending in "+cdrom0".
            string key = vm.Suid + '+' + device;
            
            VirtualMachineToolbar vToolbar = mVToolbar;
            EvteTo.CustomControls.ButtonEx button = vToolbar.GetButton(key);
            
            // The Tag text, empty or "connected", is stored on the button alongside its visual
            // Normal or Pressed state.
            if (!e.connected)    
            {
               string name = Globals.Vmomi.Service.Inventory.GetName(vm);
               string path = I18N.ConvertANSIToUCS2(e.localDevicePath);
               Dialogs.ShowMessage(string.Format(Common.Localization.Resource.GetString("Common.ClientDeviceMKS.Error"), name, path), Common.Localization.Resource.GetString("Common.ClientDeviceMKS.RemoteDeviceDisconnect"));
               mVmClientMap[vm].RemoveDevice(device);
               if (null != button)
               {
                  button.Tag = "";
                  vToolbar.UpdateConnectDisconnectInButton(button, EvteTo.CustomControls.ButtonState.Normal);
               }
            }
            else if (null != button)
            {
               button.Tag = "connected";
               vToolbar.UpdateConnectDisconnectInButton(button, EvteTo.CustomControls.ButtonState.Pressed);
            }
         }
      }

      public bool IsRemoteDeviceConnected(string devicePath)
      {
         // Null or empty paths return false without querying the control.
         if (null == devicePath || devicePath == string.Empty)
            return false;
         return mQuickMks.IsRemoteDeviceConnected(devicePath);
      }

      /*
         Keeps track of the devices that are connected to a single virtual machine. 
         Each device is identified by its label eg: floppy0, cdrom0 
         and is mapped to the device path and the 
         key used to connect the device.
      */
      private class VmDeviceInfo
      {
         /// <summary>
         /// mDevices keeps every added label in order and holds a label twice if it is added twice.
         /// mDevicePath and mDeviceKeys keep one latest value per label.
         /// </summary>
         private Collection<string> mDevices;
         private string mCfgFile;
         private Dictionary<string, string> mDevicePath;
         private Dictionary<string, int> mDeviceKeys;
         public VmDeviceInfo()
         {
            mDevices = new Collection<string>();
            mDevicePath = new Dictionary<string, string>();
            mDeviceKeys = new Dictionary<string, int>();
         }
         
         public Collection<string> Devices
         {
            get
            {
               return this.mDevices;
            }
         }
         
         public ICollection GetDeviceKeys()
         {
            return  mDeviceKeys.Values ;
         }
         
         public string CfgFile
         {
            get
            {
               return this.mCfgFile;
            }
            set
            {
               mCfgFile = value;
            }
         }
         
         public void FillVMClientMap(string device, int deviceKey, string devicePath)
         {
            this.mDevices.Add(device);
            this.mDevicePath[device] = devicePath;
            this.mDeviceKeys[device] = deviceKey;
         }
         
         /// <summary>
         /// Reverse lookup from a client path to a device label. The first label whose path matches
         /// wins, and no match gives an empty string.
         /// </summary>
         public string GetDeviceFor(string localPath)
         {
            foreach (KeyValuePair<string, string> pair in mDevicePath)
            {
               if (pair.Value == localPath)
               {
                  return pair.Key;
               }
            }
            return string.Empty;
         }
         
         public string DevicePathFor(string device)
         {
            if (mDevicePath.ContainsKey(device))
            {
               return mDevicePath[device];
            }
            return string.Empty;
         }
         
         public void RemoveDevice(string device)
         {
            // Collection.Remove drops only the first occurrence of the label, while both
            // dictionaries drop it entirely.
            mDevices.Remove(device);
            mDevicePath.Remove(device);
            mDeviceKeys.Remove(device);
         }
      }
      
       #endregion

   }
}

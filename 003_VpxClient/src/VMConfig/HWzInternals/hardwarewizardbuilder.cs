/*
 * Builds the hardware wizard from the device options of the VM's configuration options. One
 * VirtualContext is made from the editor's state and shared by every page group. Then
 * DevicePageGroupBuilder creates a page group for each distinct option type. Each group's device
 * builder gets the context and is initialized before the group is added. With no Options, the
 * option array is empty and the wizard gets no groups.
 */
using System;
using System.Collections;
using VpxClientCommon.WizardFramework;
using VpxClient.VMConfig.HWzInternals;
using Vmomi.Host;
using static Vmomi.VirtualMachine;
using Vmomi.Vm.Device;

namespace VpxClient.VMConfig.HWzInternals
{
   internal class HardwareWizardBuilder
   {
      //This creates the HWz, depending on the virtual hardware supported by vm
      //target.
      public static HWz CreateHardwareWizard(ConfigEditor parent, DatastoreBrowser datastoreBrowser)
      {
         HWz vmConfigSubWizard = new HWz();

         VirtualDeviceOptionArray vdOptions;
         // When Options is null the loop below adds nothing, although the context still receives
         // the null Options.
         if (null != parent.Options)
         {
            vdOptions = parent.Options.HardwareOptions.VirtualDeviceOption;
         }
         else
         {
            vdOptions = new VirtualDeviceOptionArray();
         }

         // The powered-on flag is true for every state except poweredOff.
         VirtualContext deviceContext = new VirtualContext(parent.VIService,
            parent.VM, datastoreBrowser, parent.OutSpec, parent.mBmgrSCSI, parent.mBmgrIDE, parent.Target,
            vdOptions, 
            parent.Options, parent.Privileges,
            parent.VMPowerState != PowerState.poweredOff,
            parent.LimitChecker.IsDeviceAllowed(typeof(VirtualSCSIControllerOption)),
            parent.mNextNewDeviceKey);
         
         // Keyed by runtime type, so a second option of the same class is skipped; 16 is only the
         // initial capacity.
         Hashtable typeInfo = new Hashtable(16);
         bool hasEthernetCard = false;
            
         foreach (Object option in vdOptions)
         {
            if (option is VirtualDeviceOption)
            {
               VirtualDeviceOption vdOption = option as VirtualDeviceOption;
               Type myType = option.GetType();
               if (false == typeInfo.ContainsKey(myType))
               {
                  typeInfo.Add(myType, true);
                  
                  // Only the first Ethernet option type is used. The flag is set even when
                  // CreatePageGroup returns null, and the skipped type is already recorded above.
                  if (vdOption is VirtualEthernetCardOption && hasEthernetCard)
                  {
                     continue;                     
                  }

                  DevicePageGroup pageGroup = DevicePageGroupBuilder.CreatePageGroup(vdOption, vmConfigSubWizard);
                  
                  if (vdOption is VirtualEthernetCardOption)
                  {
                     hasEthernetCard = true;
                  }
                  
                  // An option with no page group adds nothing to the wizard.
                  if (null != pageGroup)
                  {
                     // The context is attached before Initialize, and the group is added only
                     // after both steps.
                     pageGroup.DeviceBuilder.AttachContext(deviceContext);
                     pageGroup.DeviceBuilder.Initialize();
                     vmConfigSubWizard.AddPageGroup(pageGroup);
                  }
               }
            }
         }
         return vmConfigSubWizard;
      }
   }
}

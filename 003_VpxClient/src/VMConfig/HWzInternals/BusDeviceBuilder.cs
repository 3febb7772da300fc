/*
 * Base for hardware-wizard device builders that place a new device on an IDE or SCSI bus. The
 * chosen bus lives in an IEnum switch exposed as Bus and BusSwitch, and SelectedVirtualNode and
 * AttachDeviceToBusSlot use it to pick the matching node list from the VirtualContext.
 * CheckNodeAvailability caches whether each bus manager reports a free node, and pages read that
 * back through the NodeAvailable properties. CreateDeviceSpec adds bus attachment to the base spec
 * creation; if attachment fails it shows an error, drops the spec from the output device changes
 * and returns null.
 */
using System;
using System.Collections;

using VpxClientCommon.Util;
using VirtualInfrastructure;
using VpxClient.VMConfig.HWzInternals;
using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;
using Vmomi.Vm.Device;

namespace VpxClient.VMConfig.HWzInternals
{
    internal abstract class BusDeviceBuilder : VirtualDeviceBuilder
    {
        protected bool mScsiSupported;
        protected bool mIdeSupported;

        /// <summary>
        /// These hold the result of the last CheckNodeAvailability call. They stay false until it
        /// runs, and a bus whose manager is null keeps its previous value.
        /// </summary>
        protected bool mNodeAvailableSCSI;
        protected bool mNodeAvailableIDE;

        public bool ScsiSupported
        {
            get { return mScsiSupported; }
        }

        public bool IdeSupported
        {
            get { return mIdeSupported; }
        }

        public bool NodeAvailableSCSI
        {
            get { return mNodeAvailableSCSI; }
        }

        public bool NodeAvailableIDE
        {
            get { return mNodeAvailableIDE; }
        }

        /// <summary>
        /// Bus casts this choice to and from Buses, so the stored ints follow the enum order: None
        /// 0, SCSI 1, IDE 2.
        /// </summary>
        IEnum mBusSwitch = new IEnumImpl(0);

        public enum Buses { None, SCSI, IDE };

        public BusDeviceBuilder()
        {
        }

        public Buses Bus
        {
            get { return (Buses) mBusSwitch.GetChoice(); }
            set { mBusSwitch.SetChoice((int) value); }
        }

        public IEnum BusSwitch
        {
            get { return mBusSwitch; }
        }

        /// <summary>
        /// This does nothing when VirtualContext is not a VirtualContext instance. The SCSI check
        /// also passes the context's AllowNewScsiController flag to the manager.
        /// </summary>
        public void CheckNodeAvailability()
        {
            VirtualContext context = VirtualContext as VirtualContext;
            if (context !=null)
            {
                if (context.IdeBusManager !=null)
                {
                    mNodeAvailableIDE = context.IdeBusManager.NodeAvailable();
                }
                if (context.ScsiBusManager !=null)
                {
                    mNodeAvailableSCSI = context.ScsiBusManager.NodeAvailable(context.AllowNewScsiController);
                }
            }
        }

        /// <summary>
        /// Each call builds a new ArrayList, and an empty DeviceChange list gives an empty result.
        /// IsInstanceOfType also matches subclasses of deviceType.
        /// </summary>
        public ICollection GetVirtualDevices(Type deviceType)
        {
            ArrayList virtualDevices = new ArrayList();

            // Skips specs marked for removal, so the list holds every device of the given type
            // that remains after the change, including ones being added.
            foreach (VirtualDeviceSpec virtualDeviceSpec in VirtualContext.OutputDeviceSpecs.DeviceChange)
            {
                if (VirtualDeviceSpec.Operation.remove != virtualDeviceSpec.Operation_ &&
                    deviceType.IsInstanceOfType(virtualDeviceSpec.Device))
                {
                    virtualDevices.Add(virtualDeviceSpec.Device);
                }
            }
            return virtualDevices;
        }


        public ISingleSelection GetScsiVirtualNodes()
        {
            return VirtualContext.GetScsiVirtualNodes();
        }

        public ISingleSelection GetScsiVirtualNodes(int unit)
        {
            return VirtualContext.GetScsiVirtualNodes(unit);
        }

        public ISingleSelection GetIdeVirtualNodes()
        {
            return VirtualContext.GetIdeVirtualNodes();
        }

        /// <summary>
        /// This returns whatever the current bus's node list has selected. With Bus at None it hits
        /// VpxDebug.Assert(false) and returns null.
        /// </summary>
        public object SelectedVirtualNode
        {
            get
            {
                object selectedItem = null;
                switch (Bus)
                {
                    case Buses.SCSI:
                        selectedItem = VirtualContext.GetScsiVirtualNodes().SelectedItem;
                        break;
                    case Buses.IDE:
                        selectedItem = VirtualContext.GetIdeVirtualNodes().SelectedItem;
                        break;
                    default:
                        VpxDebug.Assert(false);
                        selectedItem = null;
                        break;
                }
                return selectedItem;
            }
        }

        /// <summary>
        /// With Bus at None this asserts and returns false, so CreateDeviceSpec treats the device
        /// as not attached.
        /// </summary>
        protected bool AttachDeviceToBusSlot(VirtualDevice device)
        {
            bool result = false;

            switch (Bus)
            {
                case Buses.SCSI:
                    result = AttachToScsiNode(device);
                    break;
                case Buses.IDE:
                    result = AttachToIdeNode(device);
                    break;
                default:
                    VpxDebug.Assert(false);
                    break;
            }
            return result;
        }

        bool AttachToScsiNode(VirtualDevice device)
        {
            object scsiNode = GetScsiVirtualNodes().SelectedItem;
            // A selection that is not a BusNodeBoxTag reaches AssignScsiNode as null.
            BusNodeManager.BusNodeBoxTag busBox = scsiNode as BusNodeManager.BusNodeBoxTag;
            bool attachSucceeded = VirtualContext.AssignScsiNode(busBox, device);
            return attachSucceeded;
        }

        bool AttachToIdeNode(VirtualDevice device)
        {
            bool attachSucceeded = VirtualContext.AssignIdeNode(GetIdeVirtualNodes().SelectedItem as BusNodeManager.BusNodeBoxTag, device);
            VpxDebug.Assert(attachSucceeded);
            return attachSucceeded;
        }

        /// <summary>
        /// A null spec from the base passes straight through. If attaching fails, the spec is
        /// removed from OutputDeviceSpecs.DeviceChange so the pending changes keep no device
        /// without a bus slot, and null is returned.
        /// </summary>
        protected override VirtualDeviceSpec CreateDeviceSpec()
        {
            VirtualDeviceSpec deviceSpec = base.CreateDeviceSpec();
            if (deviceSpec != null &&
                !AttachDeviceToBusSlot(deviceSpec.Device))
            {
                string errorText = Resource.GetString("HWzInternals.BusDeviceBuilder.DeviceBus");
                string errorTitle = Resource.GetString("HWzInternals.BusDeviceBuilder.AddNewHardware");
                Dialogs.ShowError(errorText, errorTitle);

                VirtualContext.OutputDeviceSpecs.DeviceChange.Remove(deviceSpec);
                return null;
            }
            return deviceSpec;
        }

        /// <summary>
        /// This returns false, with device set to the box's text, when the selected node already
        /// holds a device. It returns true, with device empty, for a free node, a null selection or
        /// a selection that is not a BusNodeBoxTag.
        /// </summary>
        public bool ValidateVirtualNode(object selectedNode, out string device)
        {
            device = string.Empty;
            BusNodeManager.BusNodeBoxTag box = selectedNode as BusNodeManager.BusNodeBoxTag;
            
            if (box != null && box.CurrentDevice != null)
            {
                device = box.ToString();
                return false;
            }
            return true;
        }
    }
}

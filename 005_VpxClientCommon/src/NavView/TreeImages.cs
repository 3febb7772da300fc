/*
 * Builds the 16-pixel, 32-bit image list of the inventory tree and picks an index into it for each
 * inventory node. The index constants and the names in sImageNames share one order:
 * CreateImageList adds the images in array order, and ImageFor returns the constants as positions
 * in that list. ImageFor tests the node's managed object type by type and picks a variant from a
 * host's connection state or a VM's template flag and power state. Anything it does not recognise
 * gets Blank.
 */
namespace VpxClientCommon
{
   using System.Drawing;
   using System.Windows.Forms;

   using VmomiSupport;
   using VpxClientCommon.Localization;

   /// <summary>
   /// The images of the inventory tree, in image-list order, and the image of each kind of
   /// inventory node.
   /// </summary>
   public class TreeImages
   {
      /// <summary>
      /// Each constant is an index into the image list, so it must equal the position of its name
      /// in sImageNames. Adding an image means putting its name at the same place and renumbering
      /// the constants after it.
      /// </summary>
      public const int Folder                  = 0;
      public const int Datacenter              = 1;
      public const int Cluster                 = 2;
      public const int Host                    = 3;
      public const int HostDisconnected        = 4;
      public const int ResourcePool            = 5;
      public const int VirtualMachine          = 6;
      public const int VirtualMachinePoweredOn = 7;
      public const int VirtualMachineSuspended = 8;
      public const int Template                = 9;
      public const int Datastore               = 10;
      public const int Network                 = 11;
      public const int Blank                   = 12;

      /// <summary>The resource names of the images, in the order of the constants above.</summary>
      private static readonly string[] sImageNames = new string[] {
         "icons/folder",
         "icons/datacenter",
         "icons/cluster",
         "icons/host",
         "icons/host-disconnected",
         "icons/resource-pool",
         "icons/vm",
         "icons/vm-poweredon",
         "icons/vm-suspended",
         "icons/template",
         "icons/datastore",
         "icons/network",
         "icons/blank",
      };

      /// <summary>A new image list holding the tree's images.</summary>
      public static ImageList CreateImageList()
      {
         ImageList images = new ImageList();
         images.ImageSize = new Size(16, 16);
         images.ColorDepth = ColorDepth.Depth32Bit;
         // Adding the images in array order is what makes each constant the index of its image.
         foreach (string name in sImageNames)
         {
            images.Images.Add(Resource.GetImage(name));
         }
         return images;
      }

      /// <summary>The image of an inventory node, following a host's connection and a VM's power.</summary>
      public static int ImageFor(InventoryTreeNode node)
      {
         object mo = node.ManagedObject;
         if (mo is Vmomi.Folder)
         {
            return Folder;
         }
         if (mo is Vmomi.Datacenter)
         {
            return Datacenter;
         }
         // Tested before ComputeResource because in the vSphere API a cluster is also a compute
         // resource. In the other order a cluster would take the host branch.
         if (mo is Vmomi.ClusterComputeResource)
         {
            return Cluster;
         }
         if (mo is Vmomi.ComputeResource)
         {
            // A standalone compute resource is shown as its host.
            HostSystemNode host = ((ComputeResourceNode)node).HostSystemNode;
            // The cast needs the node of a compute resource to be a ComputeResourceNode. With no
            // host node the plain Host image is used; otherwise the host's own image is used, so a
            // disconnected standalone host shows as disconnected.
            return host == null ? Host : ImageFor(host);
         }
         if (mo is Vmomi.HostSystem)
         {
            Vmomi.Host.RuntimeInfo runtime = ((Vmomi.HostSystem)mo).GetRuntime();
            // A host with no runtime info counts as connected. Any connection state other than
            // connected picks HostDisconnected.
            return runtime != null && runtime.ConnectionState != Vmomi.HostSystem.ConnectionState.connected
               ? HostDisconnected : Host;
         }
         if (mo is Vmomi.ResourcePool)
         {
            return ResourcePool;
         }
         if (mo is Vmomi.VirtualMachine)
         {
            VirtualMachineNode vmNode = (VirtualMachineNode)node;
            // Checked before the power state, so a template never shows as powered on or
            // suspended.
            if (vmNode.IsTemplate)
            {
               return Template;
            }
            switch (vmNode.PowerState)
            {
               case Vmomi.VirtualMachine.PowerState.poweredOn: return VirtualMachinePoweredOn;
               case Vmomi.VirtualMachine.PowerState.suspended: return VirtualMachineSuspended;
               // Any other power state, such as poweredOff, gets the plain VM image.
               default:                                        return VirtualMachine;
            }
         }
         if (mo is Vmomi.Datastore)
         {
            return Datastore;
         }
         if (mo is Vmomi.Network)
         {
            return Network;
         }
         // Unknown object types, and a null managed object (every type test above then fails), get
         // Blank.
         return Blank;
      }
   }
}

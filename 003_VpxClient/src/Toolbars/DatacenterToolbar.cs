/*
 * Supplies the toolbar shown when a datacenter is selected, with buttons for a new folder, a new
 * cluster and adding a host. SetObject looks up the datacenter's inventory node and caches its
 * root host folder and root VM folder, and OnButtonClicked hands those cached folders to the UI
 * commands. RefreshToolbar picks the new-folder image from the navigation tree style and enables
 * each button only if a child of the matching type may be created. It runs whenever the tree style
 * changes and again at the start of DisableNoPrivilegeButtons, which then applies privilege checks
 * on top of those states.
 */
using System;
using System.Text;
using EvteTo.CustomControls;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using VirtualInfrastructure;
using VpxClient.Common;
using Util = VpxClient.Common.Util;
using Localization = VpxClient.Common.Localization;
using VpxClientCommon;


namespace VpxClient.Toolbars
{
   /// <summary>
   /// Summary description for DatacenterToolbar.
   /// </summary>
   public class DatacenterToolbar : InventoryToolbar
   {
      /// <summary>
      /// Each ID is passed to AddButton and later matched in OnButtonClicked and GetButton, so the
      /// three uses must stay the same string.
      /// </summary>
      public const string ID_NEWFOLDER = "NewFolder";
      public const string ID_NEWCLUSTER = "NewCluster";
      public const string ID_ADDHOST = "AddHost";
  
      /// <summary>
      /// Created in InitializeComponent and disposed in Dispose.
      /// </summary>
      private System.ComponentModel.Container components;
      /// <summary>
      /// Root compute-resource folder of the current datacenter, or null when it has none. It is
      /// the parent for new clusters and added hosts, and for new folders in the hosts-and-clusters
      /// tree.
      /// </summary>
      private Vmomi.Folder mRootHostFolder;
      /// <summary>
      /// Root VM folder of the current datacenter, or null; it is the parent for new folders when
      /// the tree is not in the hosts-and-clusters style.
      /// </summary>
      private Vmomi.Folder mRootVmFolder;

      /// <summary>
      /// Kept as fields so RefreshToolbar can change state and image without looking the buttons up
      /// by ID.
      /// </summary>
      private ButtonEx mButtonNewFolder;
      private ButtonEx mButtonAddHost;
      private ButtonEx mButtonNewCluster;
      
      public DatacenterToolbar()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         // The same resource string is passed twice, once for each text argument; the last
         // argument is the image resource key.
         mButtonNewFolder =
            AddButton(
                      ID_NEWFOLDER,
                      Localization.Resource.GetString("Toolbars.DatacenterToolbar.NewFolder"),
                      Localization.Resource.GetString("Toolbars.DatacenterToolbar.NewFolder"),
                      "buttons/new-folder"
                      );
                      
         mButtonNewCluster =
             AddButton(
                       ID_NEWCLUSTER,
                       Localization.Resource.GetString("Toolbars.DatacenterToolbar.NewCluster"),
                       Localization.Resource.GetString("Toolbars.DatacenterToolbar.NewCluster"),
                       "buttons/new-cluster"
                       );

         mButtonAddHost =
            AddButton(
                      ID_ADDHOST,
                      Localization.Resource.GetString("Toolbars.DatacenterToolbar.AddHost"),
                      Localization.Resource.GetString("Toolbars.DatacenterToolbar.AddHost"),
                      "buttons/new-host"
                     );
                      
         // The global navigation view holds this handler and so a reference to the toolbar, which
         // is why Dispose must detach it.
         Globals.TheNavView.TreeStyleChanged += OnNavViewTreeStyleChange;
      }
      
      public override void SetObject(ManagedObject obj)
      {
         // Selecting the same object again skips the node lookup and keeps the cached folders. A
         // null passed while nothing is set also returns here.
         if (obj == ManagedObject)
         {
            return;
         }

         // The base is updated before the null check, so clearing with null reaches the base while
         // the cached folders keep their earlier values.
         base.SetObject(obj);
         
         if (obj == null)
         {
            return;
         }

         VmomiSupport.DatacenterNode datacenter =
            (VmomiSupport.DatacenterNode)
               Globals.Vmomi.Service.Inventory.GetNode(obj);

         // If the inventory has no node for the object, the cached folders are left unchanged.
         if (datacenter == null)
         {
            return;
         }
         // Each root folder field is set from this datacenter, or cleared when the datacenter
         // does not have that folder yet.
         if (datacenter.RootComputeResourceFolder != null)
         {
            // The tree node is cast to InventoryTreeNode to get the managed folder that the
            // commands take.
            mRootHostFolder =
               (Vmomi.Folder)((InventoryTreeNode)datacenter.RootComputeResourceFolder).ManagedObject;
         }
         else
         {
            mRootHostFolder = null;
         }
         if (datacenter.RootVirtualMachineFolder != null)
         {
            mRootVmFolder =
               (Vmomi.Folder)((InventoryTreeNode)datacenter.RootVirtualMachineFolder).ManagedObject;
         }
         else
         {
            mRootVmFolder = null;
         }
      }
      
      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);
            
         // The base handler runs first, then the button ID chooses the command.
         switch (button.ID)
         {
          case ID_NEWFOLDER:
            {
               // The parent folder follows the current tree style: host folder in
               // hosts-and-clusters, VM folder otherwise.
               if(Globals.TheNavView.TreeStyle == NavView.TreeStyles.HostsAndClusters)
               {
                  UiCommands.Folder.CreateFolder(mRootHostFolder);
               }
               else
               {
                  UiCommands.Folder.CreateFolder(mRootVmFolder);
               }
               
               break;
            }
            
         case ID_NEWCLUSTER:
            {
               // Clusters and hosts always go under the host folder, whatever the tree style.
               UiCommands.Folder.CreateCluster(mRootHostFolder);
               break;
            }
                 
                 
         case ID_ADDHOST:
            {
               UiCommands.Folder.AddHost(mRootHostFolder);
               
               break;
            }
         }
      }

      /// <summary>
      /// Called on tree-style change and by DisableNoPrivilegeButtons, so it has to cope with
      /// running more than once for the same object.
      /// </summary>
      private void RefreshToolbar()
      {
         System.Drawing.Bitmap buttonNewFolderBmp;
         
         if(Globals.TheNavView.TreeStyle == NavView.TreeStyles.HostsAndClusters)
         {
            // A new Bitmap is built from the resource image on every refresh.
            buttonNewFolderBmp =
               new System.Drawing.Bitmap(
                                         Localization.Resource.GetImage(
                                                                        "buttons/new-folder"
                                                                       )
                                        );
         }
         else
         {
            buttonNewFolderBmp =
               new System.Drawing.Bitmap(
                                         Localization.Resource.GetImage(
                                                                        "buttons/new-vm-folder"
                                                                       )
                                        );
         }
         mButtonNewFolder.BackgroundImageEx = buttonNewFolderBmp;

         // Assumes the current object is a datacenter, which SetObject's node cast ensures.
         Vmomi.Datacenter datacenter = (Vmomi.Datacenter)mManagedObject;
         
         // Each button is enabled exactly when IsNewOfChildTypePermitted allows a child of its
         // type: HostSystem for Add Host, ClusterComputeResource for New Cluster, Folder for New
         // Folder.
         if(
            UiCommands.Datacenter.IsNewOfChildTypePermitted(
                                                            datacenter,
                                                            typeof(Vmomi.HostSystem)
                                                           )
           )
         {
            mButtonAddHost.State = ButtonState.Enabled;
         }
         else
         {
            mButtonAddHost.State = ButtonState.Disabled;
         }
         
         if(
            UiCommands.Datacenter.IsNewOfChildTypePermitted(
                                                            datacenter,
                                                            typeof(Vmomi.ClusterComputeResource)
                                                           )
           )
         {
            mButtonNewCluster.State = ButtonState.Enabled;
         }
         else
         {
            mButtonNewCluster.State = ButtonState.Disabled;
         }                                                  
         
         if(
            UiCommands.Datacenter.IsNewOfChildTypePermitted(
                                                            datacenter,
                                                            typeof(Vmomi.Folder)
                                                           )
           )
         {
            mButtonNewFolder.State = ButtonState.Enabled;
         }
         else
         {
            mButtonNewFolder.State = ButtonState.Disabled;
         }
      }

      /// <summary>
      /// RefreshToolbar runs first and sets every state. Each Show* check can then only disable a
      /// button: when it passes, just the tooltip is removed. For example, if RefreshToolbar
      /// disabled Add Host and ShowAddHostCommandInDatacenter returns true, the button stays
      /// disabled.
      /// </summary>
      public override void DisableNoPrivilegeButtons()
      {
          RefreshToolbar();

          Vmomi.ManagedEntity me = (Vmomi.ManagedEntity)mManagedObject;
          ButtonEx button = GetButton(DatacenterToolbar.ID_NEWFOLDER);
          // The no-privilege tooltip is added only when the privilege check also fails, so a
          // button can be disabled without that tooltip.
          if (!Util.Helper.ShowNewFolderCommandInDatacenter(mManagedObject))
          {
              button.State = ButtonState.Disabled;
              if (!Util.Helper.CheckPrivilegeOnEntity(me, PrivilegeIds.Folder.Create))
              {                  
                  Util.Helper.SetNoPrivilegeTooltip(this, button);
              }
          }
          else
          {
              Util.Helper.RemoveNoPrivilegeTooltip(this, button);
          }

          button = GetButton(DatacenterToolbar.ID_NEWCLUSTER);
          if (!Util.Helper.ShowNewClusterCommandInFolder(mManagedObject))
          {
              button.State = ButtonState.Disabled;
              // Cluster creation is checked with HasPrivilege, not CheckPrivilegeOnEntity, unlike
              // the other two buttons.
              if (!Util.Helper.HasPrivilege(me, null, null, PrivilegeIds.Host.Inventory.CreateCluster))
              {
                  Util.Helper.SetNoPrivilegeTooltip(this, button);
              }
          }
          else
          {
              Util.Helper.RemoveNoPrivilegeTooltip(this, button);
          }
          
          button = GetButton(DatacenterToolbar.ID_ADDHOST);
          if (!Util.Helper.ShowAddHostCommandInDatacenter(mManagedObject))
          {
              button.State = ButtonState.Disabled;
              if (!Util.Helper.CheckPrivilegeOnEntity(
                mManagedObject as Vmomi.ManagedEntity, 
                PrivilegeIds.Host.Inventory.AddStandaloneHost))
              {                  
                  Util.Helper.SetNoPrivilegeTooltip(this, button);
              }
          }
          else
          {
              Util.Helper.RemoveNoPrivilegeTooltip(this, button);
          }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Managed cleanup runs only on explicit disposal, not from a finalizer.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
            
            // Detaches the handler subscribed in the constructor so tree-style changes stop
            // calling RefreshToolbar on a disposed toolbar.
            Globals.TheNavView.TreeStyleChanged -= OnNavViewTreeStyleChange;
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }
      #endregion

      /// <summary>
      /// Refreshes only the image and states; the cached folders are not recomputed.
      /// </summary>
      private void OnNavViewTreeStyleChange(object sender, EventArgs e)
      {
         RefreshToolbar();
      }
   }
}

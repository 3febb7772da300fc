/*
 * Supplies the toolbar for a selected host, with New VM and New Resource Pool buttons. SetObject
 * first maps the selection through ContainedHostIfNonClusterCompRes, so a non-cluster compute
 * resource is shown as its host. New VM acts on the host itself, while New Resource Pool opens the
 * editor on the root resource pool of the host's parent compute resource. Button states are
 * recomputed each time the host's inventory node changes.
 */
using System.Text;
using EvteTo.CustomControls;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using VirtualInfrastructure;
using VpxClient.Common;
using Util = VpxClient.Common.Util;
using Localization = VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Summary description for HostSystemToolbar.
   /// </summary>
   public class HostSystemToolbar : InventoryToolbar
   {
      /// <summary>
      /// Created in InitializeComponent and disposed in Dispose.
      /// </summary>
      private System.ComponentModel.Container components;

      public HostSystemToolbar()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

          // The "NewVM" and "NewResPool" IDs must match the cases in OnButtonClicked and the
          // GetButton lookups.
          AddButton(
                     "NewVM", Localization.Resource.GetString("Toolbars.HostSystemToolbar.NewVM"), 
                     Localization.Resource.GetString("Toolbars.HostSystemToolbar.NewVM"), 
                     "buttons/new-vm"
                    );

          AddButton(
                     "NewResPool", Localization.Resource.GetString("Toolbars.HostSystemToolbar.NewResPool"),
                     Localization.Resource.GetString("Toolbars.HostSystemToolbar.NewResPool"), 
                     "buttons/new-rp"
                    );
      }

      public override void  SetObject(ManagedObject obj)
      {
         // The mapped object is cast to HostSystem, so the mapping must yield a host or null.
         Vmomi.HostSystem hs = (Vmomi.HostSystem)Helper.ContainedHostIfNonClusterCompRes(obj);
         
         // The comparison uses the mapped host, so reselecting a compute resource that wraps the
         // current host does not reset the toolbar.
         if(hs == mManagedObject )
         {
            return;
         }

         base.SetObject((ManagedObject)hs);
      }

      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);

         switch(button.ID)
         {
            case "NewVM":
               {
                  UiCommands.VirtualMachine.NewVM((Vmomi.HostSystem)mManagedObject);
                  break;
               }            
            case "NewResPool":
               {
                   // The host's parent node is cast to ComputeResourceNode to reach its root
                   // resource pool, which becomes the parent of the new pool.
                   VmomiSupport.HostSystemNode hsNode =
                   (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mManagedObject);
                
                   VmomiSupport.ComputeResourceNode crNode =
                    (VmomiSupport.ComputeResourceNode)hsNode.ParentNode;

                  UiCommands.ResourcePool.EditResourcePool(
                        ((InventoryTreeNode)crNode.RootResourcePool).ManagedObject as Vmomi.ResourcePool,
                        null,
                        null);
                  break;
               }            
         }
      }
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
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
      /// After the base handles the node change, the buttons are re-evaluated against the updated
      /// node.
      /// </summary>
      protected override void OnInventoryNodeChanged(VmomiSupport.InventoryTreeNode node)
      {
         base.OnInventoryNodeChanged(node);
         
         DisableNoPrivilegeButtons();
      }

      public override void DisableNoPrivilegeButtons()
      {
          VmomiSupport.HostSystemNode hsNode =
                (VmomiSupport.HostSystemNode)Globals.Vmomi.Service.Inventory.GetNode(mManagedObject);

          // With no inventory node for the host, both buttons keep their previous states.
          if (hsNode == null)
          {
              return;
          }

          ButtonEx button = GetButton("NewVM");
          // Unlike DatacenterToolbar, both branches set the state, so the result depends only on
          // the Show* check.
          if (!Util.Helper.ShowNewVmCommandInHost(hsNode))
          {
              button.State = ButtonState.Disabled;
              if (!Util.Helper.CheckPrivilegeOnEntity(
                mManagedObject as Vmomi.ManagedEntity, 
                PrivilegeIds.VirtualMachine.Inventory.Create))
              {                  
                  Util.Helper.SetNoPrivilegeTooltip(this, button);
              }
          }
          else
          {
              button.State = ButtonState.Enabled;
              Util.Helper.RemoveNoPrivilegeTooltip(this, button);
          }
          
          button = GetButton("NewResPool");
          if (!Util.Helper.ShowNewResPoolCommandInHost(mManagedObject, hsNode))
          {
              button.State = ButtonState.Disabled;
              // The tooltip needs both a root pool and a missing CreatePool privilege on it; with
              // no root pool the button is disabled without a tooltip.
              Vmomi.ManagedEntity rpRootEntity = Util.Helper.GetRootResPool(mManagedObject);
              if ((rpRootEntity != null)
                    && (!Util.Helper.CheckPrivilegeOnEntity(
                                                rpRootEntity, 
                                                PrivilegeIds.Resource.CreatePool)))
              {                  
                  Util.Helper.SetNoPrivilegeTooltip(this, button);
              }
          }
          else
          {
              button.State = ButtonState.Enabled;
              Util.Helper.RemoveNoPrivilegeTooltip(this, button);
          }
      }
   }
}

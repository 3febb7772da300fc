/*
 * Supplies the toolbar for a selected resource pool, with New VM and New Resource Pool buttons
 * that act on that pool. DisableNoPrivilegeButtons sets each button's state from a Show* check.
 * When a check fails, the no-privilege tooltip is added only if a privilege is also missing:
 * AssignVMToPool on the pool for New VM, or CreatePool on the root pool for New Resource Pool.
 */
using System.Text;
using EvteTo.CustomControls;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using VpxClient.Common;
using Util = VpxClient.Common.Util;
using Localization = VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Summary description for ResourcePoolToolbar.
   /// </summary>
   public class ResourcePoolToolbar : InventoryToolbar
   {
      /// <summary>
      /// Disposed in Dispose when not null.
      /// </summary>
      private System.ComponentModel.IContainer components;




      public ResourcePoolToolbar()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
            
         // The first string reuses the HostSystemToolbar resource key, so the text matches the
         // host toolbar; the second uses this toolbar's own key.
         AddButton(
                      "NewVM",
                      Localization.Resource.GetString("Toolbars.HostSystemToolbar.NewVM"),
                      Localization.Resource.GetString(
                            "Toolbars.ResourcePoolToolbar.NewVM"
                                                     ),
                      "buttons/new-vm"
                      );
         AddButton(
                      "NewResPool",
                      Localization.Resource.GetString(
                            "Toolbars.HostSystemToolbar.NewResPool"
                                                     ),
                      Localization.Resource.GetString(
                            "Toolbars.ResourcePoolToolbar.NewResPool"
                                                     ),
                      "buttons/new-rp"
                   );      
 
      }

      public override void OnButtonClicked(ButtonEx button)
      {
         base.OnButtonClicked(button);
         switch(button.ID)
         {
            case "NewVM":
               {
                  // A direct cast, which throws if the current object is not a ResourcePool, while
                  // the next case uses as, which yields null instead.
                  UiCommands.VirtualMachine.NewVM((Vmomi.ResourcePool)mManagedObject);
                  break;
               }            
            case "NewResPool":
               {
                  // The current pool becomes the parent of the new pool.
                  UiCommands.ResourcePool.EditResourcePool(
                        mManagedObject as Vmomi.ResourcePool,
                        null,
                        null);
                  break;
               }            
         }
      }
      

      /// <summary>
      /// Both branches set the state explicitly, so the result depends only on the Show* check for
      /// the current pool.
      /// </summary>
      public override void DisableNoPrivilegeButtons()
      {
          ButtonEx button = GetButton("NewVM");
          if (!Util.Helper.ShowNewVmCommandInResPool(mManagedObject))
          {
              button.State = ButtonState.Disabled;
              if (!Util.Helper.CheckPrivilegeOnEntity(
                mManagedObject as Vmomi.ManagedEntity, 
                PrivilegeIds.Resource.AssignVMToPool))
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
          if (!Util.Helper.ShowNewResPoolCommandInResPool(mManagedObject))
          {
              button.State = ButtonState.Disabled;
              // The CreatePool privilege is checked on the root resource pool, not on the selected
              // pool; with no root pool the button is disabled without a tooltip.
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
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResourcePoolToolbar));
         this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
         this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "ResourcePoolToolbar";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

      }
      #endregion
   }
}

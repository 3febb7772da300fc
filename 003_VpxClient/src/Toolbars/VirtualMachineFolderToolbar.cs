/*
 * Builds a toolbar with two buttons, one to create a folder and one to create a virtual machine,
 * both acting on the inventory object the toolbar is attached to. The constructor registers each
 * button under a string ID. Clicks go to the base class first and are then dispatched by that ID
 * to a UI command, with the attached object cast to Folder. DisableNoPrivilegeButtons sets each
 * button's state from a helper check, and adds a no-privilege tooltip only when the matching
 * create privilege is missing.
 */
using VpxClient.Common.Util;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using Vmomi;
using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.Toolbars
{
   /// <summary>
   /// Toolbar for virtual machine folders.
   /// </summary>
   public class VirtualMachineFolderToolbar : InventoryToolbar
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public VirtualMachineFolderToolbar()
      {
         InitializeComponent();

         // The first argument is the button ID that OnButtonClicked and DisableNoPrivilegeButtons
         // look up, so the strings must stay identical.
         this.AddButton("NewFolder", Resource.GetString("Toolbars.DatacenterToolbar.NewFolder"),
            Resource.GetString("Toolbars.DatacenterToolbar.NewFolder"), "buttons/new-vm-folder"
            );

         this.AddButton("NewVM", Resource.GetString("Toolbars.HostSystemToolbar.NewVM"),
                    Resource.GetString("Toolbars.HostSystemToolbar.NewVM"), "buttons/new-vm"
            );
      }

      public override void OnButtonClicked(EvteTo.CustomControls.ButtonEx button)
      {
         base.OnButtonClicked(button);
         switch (button.ID) {

            case "NewFolder":
               // The cast throws if the attached object is not a Folder.
               UiCommands.Folder.CreateFolder((Folder)mManagedObject);
               break;

            case "NewVM":
               UiCommands.VirtualMachine.NewVM((Folder)mManagedObject);
               break;

         }
      }

      public override void DisableNoPrivilegeButtons()
      {
         // Privilege checks need the object as a ManagedEntity, and this cast throws for any other
         // type.
         ManagedEntity me = (ManagedEntity)ManagedObject;
         EvteTo.CustomControls.ButtonEx button;
        
         button = GetButton("NewFolder");
         if (Helper.ShowNewFolderCommandInFolder(ManagedObject))
         {
             button.State = EvteTo.CustomControls.ButtonState.Idle;
             Helper.RemoveNoPrivilegeTooltip(this, button);
         }
         else
         {
             button.State = EvteTo.CustomControls.ButtonState.Disabled;
             // A button disabled for a reason other than a missing Folder.Create privilege gets no
             // tooltip here.
             if (!Helper.CheckPrivilegeOnEntity(me, PrivilegeIds.Folder.Create))
                 Helper.SetNoPrivilegeTooltip(this, button);
         }
         
         button = GetButton("NewVM");
         if (Helper.ShowNewVmCommandInFolder(mManagedObject))
         {
             button.State = EvteTo.CustomControls.ButtonState.Idle;
             Helper.RemoveNoPrivilegeTooltip(this, button);
         }
         else
         {
             button.State = EvteTo.CustomControls.ButtonState.Disabled;
             if (!Helper.CheckPrivilegeOnEntity(me, PrivilegeIds.VirtualMachine.Inventory.Create))
                 Helper.SetNoPrivilegeTooltip(this, button);
         }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Contained components are disposed only on an explicit Dispose call, not when a
         // finalizer passes false.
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
         this.components = new System.ComponentModel.Container();
      }
      #endregion
   }
}

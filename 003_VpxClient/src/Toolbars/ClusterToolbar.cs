/*
 * Toolbar for a selected cluster, with Add Host, New VM and New Resource Pool buttons. SetObject
 * caches the object as a ClusterComputeResource, and the click handlers pass that cached cluster
 * to the UI commands. DisableNoPrivilegeButtons decides each button from a Helper show-command
 * check. It adds the no-privilege tooltip only when the specific privilege check also fails, so a
 * button disabled for another reason shows no such tooltip. New Resource Pool first looks up the
 * cluster's resource pool in the inventory.
 */
using System.Windows.Forms;
using VmomiSupport;
using PrivilegeIds = VmomiSupport.PrivilegeIds;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using UICommands = VpxClient.Common.UiCommands;
using VpxClientCommon.Toolbars;
using VirtualInfrastructure;
using EvteTo.CustomControls;

namespace VpxClient.Toolbars
{
	public class ClusterToolbar : InventoryToolbar
	{
		private System.ComponentModel.Container components = null;
      private ButtonEx mButtonAddHost;

      /// <summary>
      /// Null whenever the current object is not a cluster, because SetObject uses an "as" cast.
      /// </summary>
      private Vmomi.ClusterComputeResource mCurrentCluster;

		public ClusterToolbar()
		{
			InitializeComponent();

         mButtonAddHost = AddButton(
				"AddHost",
				Resource.GetString("Toolbars.ClusterToolbar.AddHost"),
				Resource.GetString("Toolbars.ClusterToolbar.AddHost"),
            "buttons/new-host");

			AddButton(
				"NewVM",
				Resource.GetString("Toolbars.ResourcePoolToolbar.NewVM"),
				Resource.GetString("Toolbars.ResourcePoolToolbar.NewVM"),
				"buttons/new-vm");
					
			AddButton(
				"NewResPool",
				Resource.GetString("Toolbars.ResourcePoolToolbar.NewResPool"),
				Resource.GetString("Toolbars.ResourcePoolToolbar.NewResPool"),
				"buttons/new-rp");
         
		}

      public override void SetObject(ManagedObject obj)
      {
         // Setting the same object again returns early, leaving the cached cluster and the base
         // state untouched.
         if (obj == ManagedObject)
            return;

         mCurrentCluster = obj as Vmomi.ClusterComputeResource;
         base.SetObject(obj);
      }

		public override void OnButtonClicked(ButtonEx b)
		{
			base.OnButtonClicked(b);
 
			switch (b.ID)
			{
				case "AddHost":
					UICommands.Cluster.AddHost(mCurrentCluster, null);
					break;
 				case "NewVM": 
					UICommands.VirtualMachine.NewVM(mCurrentCluster);
					break;

				case "NewResPool":
					// The cluster is mapped to its resource pool through the inventory, and that
					// pool is passed to the edit command with the other two arguments null.
					Vmomi.ResourcePool pool = Globals.Vmomi.Service.Inventory.ResourcePoolFor[mCurrentCluster];
					UICommands.ResourcePool.EditResourcePool(pool, null, null);
					break;
			}
      }

      public override void DisableNoPrivilegeButtons()
      {
         Vmomi.ManagedEntity current = (Vmomi.ManagedEntity)ManagedObject;
         ButtonEx button = GetButton("AddHost");

         if(!Helper.ShowAddHostCommandInCluster(ManagedObject))
         {
            button.State = EvteTo.CustomControls.ButtonState.Disabled;
            // The tooltip is added only when the AddHostToCluster privilege is really missing.
            if (!Helper.CheckPrivilegeOnEntity(mCurrentCluster, PrivilegeIds.Host.Inventory.AddHostToCluster))
            {
               Helper.SetNoPrivilegeTooltip(this, button);
            }
         }
         else
         {
            // Unlike the folder toolbars, this one explicitly sets Normal when the command is
            // allowed, so a button disabled earlier is re-enabled here.
            button.State = EvteTo.CustomControls.ButtonState.Normal;
            Helper.RemoveNoPrivilegeTooltip(this, button);
         }

         button = GetButton("NewVM");
         if (!Helper.ShowNewVmCommandInCluster(ManagedObject))
         {
            button.State = EvteTo.CustomControls.ButtonState.Disabled;
            if (!Helper.CheckPrivilegeOnEntity(mCurrentCluster, PrivilegeIds.Resource.AssignVMToPool))
            {
               Helper.SetNoPrivilegeTooltip(this, button);
            }
         }
         else
         {
			  button.State = EvteTo.CustomControls.ButtonState.Normal;
			  Helper.RemoveNoPrivilegeTooltip(this, button);
         }
            
			button = GetButton("NewResPool");			
			if (!Helper.ShowNewResPoolCommandInCluster(ManagedObject))
			{
				button.State = EvteTo.CustomControls.ButtonState.Disabled;
				// If no root resource pool is found, the button stays disabled without a tooltip.
				Vmomi.ManagedEntity rootEntity = Helper.GetRootResPool(ManagedObject);
			
				if (rootEntity != null && !Helper.CheckPrivilegeOnEntity(rootEntity, PrivilegeIds.Resource.CreatePool))
				{
					Helper.SetNoPrivilegeTooltip(this, button);			
				}
			}
			else
			{ 
				button.State = EvteTo.CustomControls.ButtonState.Normal;
				Helper.RemoveNoPrivilegeTooltip(this, button);
			}
		 }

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

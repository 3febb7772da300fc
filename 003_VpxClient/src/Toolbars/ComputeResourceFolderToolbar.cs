/*
 * Toolbar for a folder of compute resources, offering New Folder, New Cluster and Add Host. Each
 * button is registered with its Folder method name through the InventoryToolbar AddButton
 * overload. That lets server disabled-method updates disable it. DisableNoPrivilegeButtons then
 * disables buttons further from the Helper checks. Every click casts ManagedObject to a Folder and
 * hands it to the matching folder command.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VmomiSupport;
using VpxClient.Common;
using UICommands = VpxClient.Common.UiCommands;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VpxClientCommon.Toolbars;

namespace VpxClient.Toolbars
{
	public class ComputeResourceFolderToolbar : InventoryToolbar
	{
      /// <summary>
      /// Public IDs shared by the AddButton calls and the switch in OnButtonClicked, so the two
      /// cannot drift apart.
      /// </summary>
      public const string ID_NEWFOLDER = "NewFolder";
      public const string ID_NEWCLUSTER = "NewCluster";
      public const string ID_ADDHOST = "AddHost";

      private System.ComponentModel.Container components = null;

      public ComputeResourceFolderToolbar()
      {
         InitializeComponent();

         // The trailing method name places this button in the base class's method map, keyed by
         // CreateFolder.
         AddButton(
            ID_NEWFOLDER,
            Resource.GetString("Toolbars.ComputeResourceFolderToolbar.NewFolder"),
            Resource.GetString("Toolbars.ComputeResourceFolderToolbar.NewFolder"),
            "buttons/new-folder",
            VmomiSupport.MetaTypes.Vmomi.Folder.CreateFolder);

         AddButton(
            ID_NEWCLUSTER,
            Resource.GetString("Toolbars.ComputeResourceFolderToolbar.NewCluster"),
            Resource.GetString("Toolbars.ComputeResourceFolderToolbar.NewCluster"),
            "buttons/new-cluster",
            VmomiSupport.MetaTypes.Vmomi.Folder.CreateCluster);

         AddButton(
				ID_ADDHOST,
				Resource.GetString("Toolbars.ComputeResourceFolderToolbar.AddHost"),
				Resource.GetString("Toolbars.ComputeResourceFolderToolbar.AddHost"),
				"buttons/new-host",
				VmomiSupport.MetaTypes.Vmomi.Folder.AddStandaloneHost);
      }

		public override void OnButtonClicked(ButtonEx button)
		{
			base.OnButtonClicked(button);
			switch (button.ID)
			{
				case ID_NEWFOLDER:
					// Assumes ManagedObject is a Folder. Another type throws InvalidCastException
					// here, and null is passed on as null.
					UICommands.Folder.CreateFolder((Vmomi.Folder) ManagedObject);		
					break;
				case ID_NEWCLUSTER:
					UICommands.Folder.CreateCluster((Vmomi.Folder) ManagedObject);
					break;
				case ID_ADDHOST:
					UICommands.Folder.AddHost((Vmomi.Folder) ManagedObject);
					break;
			}
		}

      public override void DisableNoPrivilegeButtons()
      {
         Vmomi.ManagedEntity folder = (Vmomi.ManagedEntity) ManagedObject;
		 ButtonEx button = GetButton(ID_NEWFOLDER);
		 // A failing check disables the button and sets the tooltip. A passing check only removes
		 // the tooltip and keeps the state set earlier, for example by OnDisabledMethodChange or
		 // the reset in CleanupManagedObjectRelatedData.
		 if (!Helper.ShowNewFolderCommandInFolder(ManagedObject))
         {
            button.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);			
         } 
		 else
			 Helper.RemoveNoPrivilegeTooltip(this, button);
	    
         button = GetButton(ID_NEWCLUSTER);
         if (!Helper.ShowNewClusterCommandInFolder(ManagedObject))
         {
            button.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);			
         }
		 else
			 Helper.RemoveNoPrivilegeTooltip(this, button);


         button = GetButton(ID_ADDHOST);
         // Same pattern for Add Host, decided by the folder-level check rather than the cluster
         // one used by ClusterToolbar.
         if (!Helper.ShowAddHostCommandInFolder(ManagedObject))
         {
            button.State = EvteTo.CustomControls.ButtonState.Disabled;
            Helper.SetNoPrivilegeTooltip(this, button);			
         }
		 else
			 Helper.RemoveNoPrivilegeTooltip(this, button);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComputeResourceFolderToolbar));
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
			this.Name = "ComputeResourceFolderToolbar";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion
	}
}

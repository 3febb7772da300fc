/*
 * Toolbar for a datacenter folder, with New Folder and New Datacenter buttons. Each button is tied
 * to its Folder method name, so server disabled-method updates can disable it.
 * DisableNoPrivilegeButtons also disables buttons that the Helper folder checks reject. Clicks
 * cast ManagedObject to a Folder and call the matching folder command.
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
	public class DatacenterFolderToolbar : InventoryToolbar
	{
		private System.ComponentModel.Container components = null;

		public DatacenterFolderToolbar()
      {
			InitializeComponent();

         AddButton(
            "NewFolder", 
            Resource.GetString("Toolbars.DatacenterFolderToolbar.NewFolder"),
            Resource.GetString("Toolbars.DatacenterFolderToolbar.NewFolder"),
            "buttons/new-folder",
            VmomiSupport.MetaTypes.Vmomi.Folder.CreateFolder);

         AddButton(
				"NewDatacenter",
				Resource.GetString("Toolbars.DatacenterFolderToolbar.NewDatacenter"),
				Resource.GetString("Toolbars.DatacenterFolderToolbar.NewDatacenter"),
				"buttons/new-datacenter",
				VmomiSupport.MetaTypes.Vmomi.Folder.CreateDatacenter);

         // The only toolbar in these files that turns on AutoArrangeButtons.
         AutoArrangeButtons = true;
		}

		public override void OnButtonClicked(ButtonEx button)
		{
			base.OnButtonClicked(button);
			switch (button.ID)
			{
				case "NewFolder":
					UICommands.Folder.CreateFolder((Vmomi.Folder) ManagedObject);		
					break;
				case "NewDatacenter":
					UICommands.Folder.CreateDatacenter((Vmomi.Folder) ManagedObject);
					break;
				// IDs other than the two buttons here are ignored.
				default:
					break;
			}
		}

        public override void DisableNoPrivilegeButtons()
        {
   	        Vmomi.ManagedEntity folder = (Vmomi.ManagedEntity)ManagedObject;
	        ButtonEx button = GetButton("NewFolder");
            // A rejected command is disabled with a tooltip. An allowed one only loses the
            // tooltip, and its state stays as the disabled-method handling left it.
            if (!Helper.ShowNewFolderCommandInFolder(ManagedObject))
            {
               button.State = EvteTo.CustomControls.ButtonState.Disabled;
               Helper.SetNoPrivilegeTooltip(this, button);
            }
            else
               Helper.RemoveNoPrivilegeTooltip(this, button);
	       
            button = GetButton("NewDatacenter");
            if (!Helper.ShowNewDatacenterCommandInFolder(ManagedObject))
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DatacenterFolderToolbar));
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
			this.Name = "DatacenterFolderToolbar";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		}
		#endregion
	}
}

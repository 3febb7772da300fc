/*
 * Shows one NAS datastore in a white details panel: its name, the remote host and remote path it
 * is mounted from, and a capacity bar. The constructor only builds the designer layout. Each call
 * to RenderNasDetails overwrites the labels and capacity values from the DatastoreItemInfo it is
 * given, so the control can be reused for another datastore.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using VpxClientCommon.Util;
using Vmomi.Host;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;

using EvteTo.CustomControls;
namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	public class DetailsNasDatastore : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label staticLocation;
		private System.Windows.Forms.Label mLabelServer;
		private System.Windows.Forms.Label mLabelFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label mLabelDatastoreName;
		private DiskCapacity mDiskCapacity;
		private HeaderLabel staticHeader1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DetailsNasDatastore()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Expects info.info to be a NasDatastoreInfo; the name and capacity values come from
		/// info.summary, not from the NAS info.
		/// </summary>
		public void RenderNasDetails(VpxClientCommon.DatastoreList.DatastoreItemInfo info)
		{
			NasDatastoreInfo nasInfo = info.info as NasDatastoreInfo;
			mLabelDatastoreName.Text = info.summary.Name;

			// When Nas is null, the server and folder labels keep whatever text an earlier call
			// set.
			if (nasInfo.Nas != null)
			{
				mLabelServer.Text = nasInfo.Nas.RemoteHost;
				mLabelFolder.Text = nasInfo.Nas.RemotePath;
			}

			// Each value is passed twice: as a raw number for the bar and as text built by
			// Format.Storage with the arguments 2, "B" and 1024L.
			mDiskCapacity.Units = VpxClient.Common.Localization.Resource.GetString("DatastoresAndVolumes.DetailsVmfsDatastore.GB");
			mDiskCapacity.MaxCapacity = info.summary.Capacity;
			mDiskCapacity.MaxCapacityString = VpxClient.Common.Util.Format.Storage(info.summary.Capacity, 2, null, null, "B", 1024L);
			mDiskCapacity.FreeCapacity = info.summary.FreeSpace;
			mDiskCapacity.FreeCapacityString = VpxClient.Common.Util.Format.Storage(info.summary.FreeSpace, 2, null, null, "B", 1024L);
			// Used space is derived rather than read; for example, capacity 500 and free space 120
			// give used 380, in the same units as the summary.
			mDiskCapacity.UsedCapacity = info.summary.Capacity - info.summary.FreeSpace;
			mDiskCapacity.UsedCapacityString = VpxClient.Common.Util.Format.Storage(info.summary.Capacity - info.summary.FreeSpace, 2, null, null, "B", 1024L);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailsNasDatastore));
            this.mLabelDatastoreName = new System.Windows.Forms.Label();
            this.mLabelServer = new System.Windows.Forms.Label();
            this.staticLocation = new System.Windows.Forms.Label();
            this.mLabelFolder = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mDiskCapacity = new EvteTo.CustomControls.DiskCapacity();
            this.staticHeader1 = new VpxClient.HeaderLabel();
            this.SuspendLayout();
            // 
            // mLabelDatastoreName
            // 
            resources.ApplyResources(this.mLabelDatastoreName, "mLabelDatastoreName");
            this.mLabelDatastoreName.Name = "mLabelDatastoreName";
            // 
            // mLabelServer
            // 
            resources.ApplyResources(this.mLabelServer, "mLabelServer");
            this.mLabelServer.AutoEllipsis = true;
            this.mLabelServer.Name = "mLabelServer";
            // 
            // staticLocation
            // 
            resources.ApplyResources(this.staticLocation, "staticLocation");
            this.staticLocation.Name = "staticLocation";
            // 
            // mLabelFolder
            // 
            resources.ApplyResources(this.mLabelFolder, "mLabelFolder");
            this.mLabelFolder.AutoEllipsis = true;
            this.mLabelFolder.Name = "mLabelFolder";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mDiskCapacity
            // 
            this.mDiskCapacity.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mDiskCapacity, "mDiskCapacity");
            this.mDiskCapacity.FreeCapacity = 0F;
            this.mDiskCapacity.FreeColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mDiskCapacity.MaxCapacity = 0F;
            this.mDiskCapacity.Name = "mDiskCapacity";
            this.mDiskCapacity.Units = null;
            this.mDiskCapacity.UsedCapacity = 0F;
            this.mDiskCapacity.UsedColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(136)))), ((int)(((byte)(184)))));
            // 
            // staticHeader1
            // 
            resources.ApplyResources(this.staticHeader1, "staticHeader1");
            this.staticHeader1.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
            this.staticHeader1.Caption = null;
            this.staticHeader1.Closed = false;
            this.staticHeader1.Name = "staticHeader1";
            // 
            // DetailsNasDatastore
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.staticHeader1);
            this.Controls.Add(this.mDiskCapacity);
            this.Controls.Add(this.mLabelFolder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mLabelDatastoreName);
            this.Controls.Add(this.mLabelServer);
            this.Controls.Add(this.staticLocation);
            this.Name = "DetailsNasDatastore";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
		#endregion
	}
}

/*
 * Builds a wizard page where the user either keeps the new virtual disk with the virtual machine
 * or picks a datastore for it from a list. On load, the list is filled from the disk builder's
 * datastore summaries and the page starts in store-with-VM mode. Each radio button's handler
 * switches mode. A switch writes the chosen datastore, or null, into DiskBuilder.Datastore and
 * sets the Next button. List selection changes update the datastore only while select-datastore
 * mode is checked.
 */
using System;
using VirtualInfrastructure;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig.HWzInternals.HardDisk
{
	internal class HDSelectDataStorePage 
		: VirtualDiskBasePage
	{
		private System.Windows.Forms.Label staticLabelTitlePage;
		private System.Windows.Forms.ColumnHeader columnHeaderDatastore;
		private System.Windows.Forms.ColumnHeader columnHeaderHosts;
		private System.Windows.Forms.ListView mListViewDatastores;
		private System.Windows.Forms.RadioButton mRadioButtonStoreWithVm;
		private System.Windows.Forms.RadioButton mRadioButtonSelectDatastore;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public HDSelectDataStorePage()
		{
			InitializeComponent();
			this.LoadStrings();
			this.mPageContextID = 1016;
		}

		private void LoadStrings()
		{
			this.mTitle = Resource.GetString("HWz.VirtualDiskDatastorePage.Title");
			this.mSubtitle = Resource.GetString("HWz.VirtualDiskDatastorePage.SubTitle");
			this.mTocEntry = Resource.GetString("HWz.VirtualDiskDatastorePage.TocEntry");
			this.mSummaryOption = string.Empty;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			this.PopulateListViewDatastores();			
			this.SwitchToStoreWithVm();
		}

		/// <summary>
		/// Each row shows the datastore name and keeps the Datastore object in the row's Tag, so
		/// the selection code can read it back. Entries that are not Datastore.Summary objects are
		/// skipped.
		/// </summary>
		private void PopulateListViewDatastores()
		{
			Vmomi.Datastore.SummaryArray datastoreSummaryArray =
				this.DiskBuilder.GetDatastoreSummaryArray();

			foreach (object obj in (VirtualInfrastructure.ArrayObject)datastoreSummaryArray)
			{
				if (obj is Vmomi.Datastore.Summary)
				{
					Vmomi.Datastore.Summary datastoreSummary = obj as Vmomi.Datastore.Summary;
					if (datastoreSummary.Type != "NFS")
					{
						// Only allow non NFS datastores as data drive targets
						string name = datastoreSummary.Name;
						
						ListViewItem listViewItemDatastore = this.mListViewDatastores.Items.Add(name);
						// A summary whose Datastore is null still gets a row, but with a null Tag
						// and no host-count cell. Selecting that row leaves DiskBuilder.Datastore
						// null, so CheckDatastoreName returns false and Next stays disabled.
						Vmomi.Datastore datastore = datastoreSummary.Datastore;
						listViewItemDatastore.Tag = datastore;

						// Host count column.
						if (datastore != null)
						{
							long hostCount = ((VirtualInfrastructure.ArrayObject)datastore.GetHost()).Count;
							listViewItemDatastore.SubItems.Add(hostCount.ToString());
						}
					} // if
				} // if
			} // foreach
		}

		public override void OnActivate()
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HDSelectDataStorePage));
			this.staticLabelTitlePage = new System.Windows.Forms.Label();
			this.mListViewDatastores = new System.Windows.Forms.ListView();
			this.columnHeaderDatastore = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderHosts = new System.Windows.Forms.ColumnHeader();
			this.mRadioButtonStoreWithVm = new System.Windows.Forms.RadioButton();
			this.mRadioButtonSelectDatastore = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// staticLabelTitlePage
			// 
			this.staticLabelTitlePage.AccessibleDescription = resources.GetString("staticLabelTitlePage.AccessibleDescription");
			this.staticLabelTitlePage.AccessibleName = resources.GetString("staticLabelTitlePage.AccessibleName");
			this.staticLabelTitlePage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticLabelTitlePage.Anchor")));
			this.staticLabelTitlePage.AutoSize = ((bool)(resources.GetObject("staticLabelTitlePage.AutoSize")));
			this.staticLabelTitlePage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticLabelTitlePage.Dock")));
			this.staticLabelTitlePage.Enabled = ((bool)(resources.GetObject("staticLabelTitlePage.Enabled")));
			this.staticLabelTitlePage.Font = ((System.Drawing.Font)(resources.GetObject("staticLabelTitlePage.Font")));
			this.staticLabelTitlePage.Image = ((System.Drawing.Image)(resources.GetObject("staticLabelTitlePage.Image")));
			this.staticLabelTitlePage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelTitlePage.ImageAlign")));
			this.staticLabelTitlePage.ImageIndex = ((int)(resources.GetObject("staticLabelTitlePage.ImageIndex")));
			this.staticLabelTitlePage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticLabelTitlePage.ImeMode")));
			this.staticLabelTitlePage.Location = ((System.Drawing.Point)(resources.GetObject("staticLabelTitlePage.Location")));
			this.staticLabelTitlePage.Name = "staticLabelTitlePage";
			this.staticLabelTitlePage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticLabelTitlePage.RightToLeft")));
			this.staticLabelTitlePage.Size = ((System.Drawing.Size)(resources.GetObject("staticLabelTitlePage.Size")));
			this.staticLabelTitlePage.TabIndex = ((int)(resources.GetObject("staticLabelTitlePage.TabIndex")));
			this.staticLabelTitlePage.Text = resources.GetString("staticLabelTitlePage.Text");
			this.staticLabelTitlePage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticLabelTitlePage.TextAlign")));
			this.staticLabelTitlePage.Visible = ((bool)(resources.GetObject("staticLabelTitlePage.Visible")));
			// 
			// mListViewDatastores
			// 
			this.mListViewDatastores.AccessibleDescription = resources.GetString("mListViewDatastores.AccessibleDescription");
			this.mListViewDatastores.AccessibleName = resources.GetString("mListViewDatastores.AccessibleName");
			this.mListViewDatastores.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mListViewDatastores.Alignment")));
			this.mListViewDatastores.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mListViewDatastores.Anchor")));
			this.mListViewDatastores.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mListViewDatastores.BackgroundImage")));
			this.mListViewDatastores.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeaderDatastore,
																								   this.columnHeaderHosts});
			this.mListViewDatastores.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mListViewDatastores.Dock")));
			this.mListViewDatastores.Enabled = ((bool)(resources.GetObject("mListViewDatastores.Enabled")));
			this.mListViewDatastores.Font = ((System.Drawing.Font)(resources.GetObject("mListViewDatastores.Font")));
			this.mListViewDatastores.FullRowSelect = true;
			this.mListViewDatastores.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.mListViewDatastores.HideSelection = false;
			this.mListViewDatastores.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mListViewDatastores.ImeMode")));
			this.mListViewDatastores.LabelWrap = ((bool)(resources.GetObject("mListViewDatastores.LabelWrap")));
			this.mListViewDatastores.Location = ((System.Drawing.Point)(resources.GetObject("mListViewDatastores.Location")));
			this.mListViewDatastores.MultiSelect = false;
			this.mListViewDatastores.Name = "mListViewDatastores";
			this.mListViewDatastores.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mListViewDatastores.RightToLeft")));
			this.mListViewDatastores.Size = ((System.Drawing.Size)(resources.GetObject("mListViewDatastores.Size")));
			this.mListViewDatastores.TabIndex = ((int)(resources.GetObject("mListViewDatastores.TabIndex")));
			this.mListViewDatastores.Text = resources.GetString("mListViewDatastores.Text");
			this.mListViewDatastores.View = System.Windows.Forms.View.Details;
			this.mListViewDatastores.Visible = ((bool)(resources.GetObject("mListViewDatastores.Visible")));
			this.mListViewDatastores.SelectedIndexChanged += new System.EventHandler(this.mListViewDatastores_SelectedIndexChanged);
			// 
			// columnHeaderDatastore
			// 
			this.columnHeaderDatastore.Text = resources.GetString("columnHeaderDatastore.Text");
			this.columnHeaderDatastore.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderDatastore.TextAlign")));
			this.columnHeaderDatastore.Width = ((int)(resources.GetObject("columnHeaderDatastore.Width")));
			// 
			// columnHeaderHosts
			// 
			this.columnHeaderHosts.Text = resources.GetString("columnHeaderHosts.Text");
			this.columnHeaderHosts.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderHosts.TextAlign")));
			this.columnHeaderHosts.Width = ((int)(resources.GetObject("columnHeaderHosts.Width")));
			// 
			// mRadioButtonStoreWithVm
			// 
			this.mRadioButtonStoreWithVm.AccessibleDescription = resources.GetString("mRadioButtonStoreWithVm.AccessibleDescription");
			this.mRadioButtonStoreWithVm.AccessibleName = resources.GetString("mRadioButtonStoreWithVm.AccessibleName");
			this.mRadioButtonStoreWithVm.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonStoreWithVm.Anchor")));
			this.mRadioButtonStoreWithVm.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonStoreWithVm.Appearance")));
			this.mRadioButtonStoreWithVm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonStoreWithVm.BackgroundImage")));
			this.mRadioButtonStoreWithVm.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonStoreWithVm.CheckAlign")));
			this.mRadioButtonStoreWithVm.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonStoreWithVm.Dock")));
			this.mRadioButtonStoreWithVm.Enabled = ((bool)(resources.GetObject("mRadioButtonStoreWithVm.Enabled")));
			this.mRadioButtonStoreWithVm.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonStoreWithVm.FlatStyle")));
			this.mRadioButtonStoreWithVm.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonStoreWithVm.Font")));
			this.mRadioButtonStoreWithVm.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonStoreWithVm.Image")));
			this.mRadioButtonStoreWithVm.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonStoreWithVm.ImageAlign")));
			this.mRadioButtonStoreWithVm.ImageIndex = ((int)(resources.GetObject("mRadioButtonStoreWithVm.ImageIndex")));
			this.mRadioButtonStoreWithVm.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonStoreWithVm.ImeMode")));
			this.mRadioButtonStoreWithVm.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonStoreWithVm.Location")));
			this.mRadioButtonStoreWithVm.Name = "mRadioButtonStoreWithVm";
			this.mRadioButtonStoreWithVm.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonStoreWithVm.RightToLeft")));
			this.mRadioButtonStoreWithVm.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonStoreWithVm.Size")));
			this.mRadioButtonStoreWithVm.TabIndex = ((int)(resources.GetObject("mRadioButtonStoreWithVm.TabIndex")));
			this.mRadioButtonStoreWithVm.Text = resources.GetString("mRadioButtonStoreWithVm.Text");
			this.mRadioButtonStoreWithVm.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonStoreWithVm.TextAlign")));
			this.mRadioButtonStoreWithVm.Visible = ((bool)(resources.GetObject("mRadioButtonStoreWithVm.Visible")));
			this.mRadioButtonStoreWithVm.CheckedChanged += new System.EventHandler(this.mRadioButtonStoreWithVm_CheckedChanged);
			// 
			// mRadioButtonSelectDatastore
			// 
			this.mRadioButtonSelectDatastore.AccessibleDescription = resources.GetString("mRadioButtonSelectDatastore.AccessibleDescription");
			this.mRadioButtonSelectDatastore.AccessibleName = resources.GetString("mRadioButtonSelectDatastore.AccessibleName");
			this.mRadioButtonSelectDatastore.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioButtonSelectDatastore.Anchor")));
			this.mRadioButtonSelectDatastore.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioButtonSelectDatastore.Appearance")));
			this.mRadioButtonSelectDatastore.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioButtonSelectDatastore.BackgroundImage")));
			this.mRadioButtonSelectDatastore.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonSelectDatastore.CheckAlign")));
			this.mRadioButtonSelectDatastore.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioButtonSelectDatastore.Dock")));
			this.mRadioButtonSelectDatastore.Enabled = ((bool)(resources.GetObject("mRadioButtonSelectDatastore.Enabled")));
			this.mRadioButtonSelectDatastore.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioButtonSelectDatastore.FlatStyle")));
			this.mRadioButtonSelectDatastore.Font = ((System.Drawing.Font)(resources.GetObject("mRadioButtonSelectDatastore.Font")));
			this.mRadioButtonSelectDatastore.Image = ((System.Drawing.Image)(resources.GetObject("mRadioButtonSelectDatastore.Image")));
			this.mRadioButtonSelectDatastore.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonSelectDatastore.ImageAlign")));
			this.mRadioButtonSelectDatastore.ImageIndex = ((int)(resources.GetObject("mRadioButtonSelectDatastore.ImageIndex")));
			this.mRadioButtonSelectDatastore.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioButtonSelectDatastore.ImeMode")));
			this.mRadioButtonSelectDatastore.Location = ((System.Drawing.Point)(resources.GetObject("mRadioButtonSelectDatastore.Location")));
			this.mRadioButtonSelectDatastore.Name = "mRadioButtonSelectDatastore";
			this.mRadioButtonSelectDatastore.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioButtonSelectDatastore.RightToLeft")));
			this.mRadioButtonSelectDatastore.Size = ((System.Drawing.Size)(resources.GetObject("mRadioButtonSelectDatastore.Size")));
			this.mRadioButtonSelectDatastore.TabIndex = ((int)(resources.GetObject("mRadioButtonSelectDatastore.TabIndex")));
			this.mRadioButtonSelectDatastore.Text = resources.GetString("mRadioButtonSelectDatastore.Text");
			this.mRadioButtonSelectDatastore.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioButtonSelectDatastore.TextAlign")));
			this.mRadioButtonSelectDatastore.Visible = ((bool)(resources.GetObject("mRadioButtonSelectDatastore.Visible")));
			this.mRadioButtonSelectDatastore.CheckedChanged += new System.EventHandler(this.mRadioButtonSelectDatastore_CheckedChanged);
			// 
			// HDSelectDataStorePage
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mRadioButtonSelectDatastore);
			this.Controls.Add(this.mRadioButtonStoreWithVm);
			this.Controls.Add(this.mListViewDatastores);
			this.Controls.Add(this.staticLabelTitlePage);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "HDSelectDataStorePage";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion

		private void mListViewDatastores_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selections made while store-with-VM is checked are ignored, so the list cannot
			// overwrite the null datastore that this mode sets.
			if  (this.DiskBuilder != null && this.mListViewDatastores.SelectedItems.Count > 0 && this.mRadioButtonSelectDatastore.Checked)
			{
				this.DiskBuilder.Datastore = this.mListViewDatastores.SelectedItems[0].Tag as Vmomi.Datastore;
				EnableNextPageButton( CheckDatastoreName() );
			}
		}

		private void mRadioButtonStoreWithVm_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.mRadioButtonStoreWithVm.Checked)
			{
				this.SwitchToStoreWithVm();
			}
		}

		private void mRadioButtonSelectDatastore_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.mRadioButtonSelectDatastore.Checked)
			{
				this.SwitchToStoreSelectDatastore();
			}
		}

		/// <summary>
		/// A null datastore means no explicit location is chosen, so Next is always enabled in this
		/// mode. Setting Checked at the end raises CheckedChanged only if the button was not
		/// already checked, as when called from OnLoad. That event calls this method once more, and
		/// the second call raises no further event.
		/// </summary>
		private void SwitchToStoreWithVm()
		{
			if  (this.DiskBuilder != null)
			{
				this.DiskBuilder.Datastore = null;
			}
			this.mListViewDatastores.Visible = false;
			EnableNextPageButton ( true );

			// Make sure radio button is in sync
			this.mRadioButtonStoreWithVm.Checked = true;
		}
		
		private void SwitchToStoreSelectDatastore()
		{
			// When nothing is selected, the first row is preselected, so switching mode with a
			// non-empty list yields a datastore at once. With an empty list the datastore stays
			// null and Next is disabled.
			this.SelectDefaultDatastore();
			this.mListViewDatastores.Visible = true;
			if (this.DiskBuilder != null)
			{
				this.DiskBuilder.Datastore = GetSelectedDatastore();
			}
			EnableNextPageButton ( CheckDatastoreName() ); 

			// Make sure radio button is in sync
			this.mRadioButtonSelectDatastore.Checked = true;
		}

		private Vmomi.Datastore GetSelectedDatastore() 
		{
			if  (this.mListViewDatastores.SelectedItems.Count > 0)
			{
				return this.mListViewDatastores.SelectedItems[0].Tag as Vmomi.Datastore;
			}
			return null;
		}

		private void SelectDefaultDatastore()
		{
			if (this.mListViewDatastores.SelectedItems.Count == 0 && this.mListViewDatastores.Items.Count > 0)
			{
				this.mListViewDatastores.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Returns true when a datastore is assigned or when there is no disk builder at all, so a
		/// missing builder never blocks Next.
		/// </summary>
		private bool CheckDatastoreName()
		{
			return (this.DiskBuilder == null) || (null != this.DiskBuilder.Datastore);
		}
	}
}

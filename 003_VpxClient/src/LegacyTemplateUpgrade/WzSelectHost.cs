/*
 * A wizard page for choosing a destination host from an inventory tree limited to datacenters,
 * compute resources and hosts. Next is enabled only when the selection gives a usable host.
 * OnActivate points the tree at the shared service, builds it and subscribes to selection changes,
 * so each change reruns RefreshNextButton. That check turns the selection into a host, requires
 * the host to be connected, and requires each host-based template's folder to match an accessible
 * datastore URL on that host. ValidateData stores the resolved host on the owning wizard, and
 * AddSummaryItems shows the selected node's text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Vmomi;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VmomiSupport;
using VpxClientCommon;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;

namespace VpxClient.LegacyTemplateUpgrade {
	/// <summary>
	/// Wizard page for selecting the destination host.
	/// </summary>
	public class WzSelectHost : VpxClientCommon.WizardFramework.TocWzPage
	{
      private VpxClientCommon.NavView mNavView;
      private System.Windows.Forms.Label staticHelp;
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the controls; the TOC entry, titles and tree filter are set only by the
		/// constructor that takes the wizard.
		/// </summary>
		public WzSelectHost()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public WzSelectHost(VpxClientCommon.WizardFramework.TocWizard myBoss) : base(myBoss)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
         mGroupDepth = 0;
         mTocEntry = Resource.GetString("VMMigration.MigrationWizardDest.SelectHost");
         mTitle = Resource.GetString("VMMigration.MigrationWizardDest.SelectHost");
         mSubtitle = Resource.GetString("VMMigration.MigrationWizardDest.SelectHostTemplates");
         mNavView.ShowDomainSelector = false;
         // Limits the tree to the node kinds that RefreshNextButton and ValidateData know how to
         // turn into a host.
         mNavView.TreeFilter = NavView.TreeFilters.Datacenter | NavView.TreeFilters.ComputeResource | NavView.TreeFilters.Host;
		}

      public override void OnActivate() {
         base.OnActivate();

         mNavView.Service = Globals.Vmomi.Service;
         mNavView.InitTree(null);
         // Removing the handler before adding it keeps a single subscription, because OnActivate
         // runs each time the page is shown.
         mNavView.SelectionChanged -= new SelectionChangedEventHandler(mNavView_SelectionChanged);
         mNavView.SelectionChanged += new SelectionChangedEventHandler(mNavView_SelectionChanged);

         RefreshNextButton();
      }

      private void RefreshNextButton() {
         bool bEnable = false;
         // An empty selection, or one that is not a ManagedEntity, gives null, so Next stays
         // disabled.
         ManagedEntity selectedObj = mNavView.SelectedObject as ManagedEntity;
         HostSystem selectedHost = null;
         if (selectedObj is HostSystem) {
            selectedHost = selectedObj as HostSystem;
         } else if (selectedObj is ComputeResource && !(selectedObj is ClusterComputeResource)) {
            // Reached only for a compute resource that is not a cluster; its inventory node's host
            // node supplies the host. A cluster selection leaves selectedHost null.
            ComputeResourceNode crNode = Globals.Vmomi.Service.Inventory.GetNode(selectedObj) as ComputeResourceNode;
            selectedHost = crNode.HostSystemNode.ManagedObject as HostSystem;
         }

         // check host connection status
         if(selectedHost != null) {
            HostSystemNode hsNode = Globals.Vmomi.Service.Inventory.GetNode(selectedHost) as HostSystemNode;
            // A host missing from the inventory, or in any other connection state, keeps Next
            // disabled.
            if (hsNode != null && hsNode.ConnectionState == HostSystem.ConnectionState.connected) {
               bEnable = true;
            }
         }

         // check if host has access datastore
         if(bEnable) {
            LegacyTemplateArray templates = (mWizard as Wz).Templates;
            // Only host-based templates need a datastore on the chosen host; if there are none, a
            // connected host is enough.
            LegacyTemplateArray templatesHostBased = new LegacyTemplateArray();
            foreach (LegacyTemplate tplt in templates) {
                if (tplt.HostBased) {
                    templatesHostBased.Append(tplt);
                }
            }
            if (templatesHostBased.Count > 0) {
                try {
                    // build datastore list
                    List<string> lstUrl = new List<string>();
                    foreach (Datastore ds in selectedHost.GetDatastore()) {
                        Datastore.Summary dsSummary = ds.GetSummary();
                        if (dsSummary.Accessible) {
                            lstUrl.Add(dsSummary.Url);
                        }
                    }
                    // go through templates
                    foreach (LegacyTemplate tplt in templatesHostBased) {
                        // Keeps everything up to and including the last slash, so "x/y/t.cfg"
                        // becomes "x/y/". The exact string compare below then needs a datastore
                        // URL that is equal to it, trailing slash included.
                        string tmpDir = tplt.ConfigPath.Substring(0, tplt.ConfigPath.LastIndexOf("/")+1);
                        bool dirFind = false;
                        foreach (string url in lstUrl) {
                            if (tmpDir == url) {
                                dirFind = true;
                                break;
                            }
                        }  // end inner foreach
                        // The first template without a matching datastore shows one error,
                        // disables Next and ends the scan.
                        if (!dirFind) {
                            Dialogs.ShowError(Resource.GetString("LegacyTemplateUpgrade.WzSelectHost.DatastoreNotAccessible"));
                            bEnable = false;
                            break;
                        }
                    }  // end for foreach
                } catch(Exception ex) {
                    // A failure while reading datastores is shown, but bEnable keeps the value it
                    // had before the failure.
                    Dialogs.ShowException(ex);
                }
            }  // end if (templatesHostBased.Count > 0)
         }

         // Every path through the checks above ends here.
         mWizard.NextEnabled = bEnable;
      }

      public override void AddSummaryItems(ListView list) {
         ListViewItem item = new ListViewItem(Resource.GetString("VMMigration.MigrationWizardDest.Host_C"));
         // Uses the tree node's display text, which for a compute resource is that node and not
         // the resolved host.
         item.SubItems.Add(mNavView.SelectedNode.Text);
         list.Items.Add(item);
      }

      public override PageValidationResult ValidateData() {
         // save managed object referece
         ManagedEntity selectedObj = mNavView.SelectedObject as ManagedEntity;
         // Turns the selection into a host in the same way as RefreshNextButton, then saves it on
         // the wizard before base validation. Any other selection leaves HostSystem at its earlier
         // value.
         if (selectedObj is HostSystem) {
            (mWizard as Wz).HostSystem = selectedObj as HostSystem;
         } else if (selectedObj is ComputeResource) {
            ComputeResourceNode crNode = Globals.Vmomi.Service.Inventory.GetNode(selectedObj) as ComputeResourceNode;
            (mWizard as Wz).HostSystem = crNode.HostSystemNode.ManagedObject as HostSystem;
         }

         return base.ValidateData();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzSelectHost));
            this.mNavView = new VpxClientCommon.NavView();
            this.staticHelp = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mNavView
            // 
            this.mNavView.AccessibleDescription = ((string)(resources.GetObject("mNavView.AccessibleDescription")));
            this.mNavView.AccessibleName = ((string)(resources.GetObject("mNavView.AccessibleName")));
            this.mNavView.Active = false;
            this.mNavView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mNavView.Anchor")));
            this.mNavView.AutoArrangeButtons = false;
            this.mNavView.AutoScroll = ((bool)(resources.GetObject("mNavView.AutoScroll")));
            this.mNavView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMargin")));
            this.mNavView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mNavView.AutoScrollMinSize")));
            this.mNavView.BackColor = System.Drawing.SystemColors.Control;
            this.mNavView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mNavView.BackgroundImage")));
            this.mNavView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mNavView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mNavView.BottomSeparator = false;
            this.mNavView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mNavView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ImagesOnly;
            this.mNavView.CanHideToolbar = true;
            this.mNavView.CanShowButtonsTextOptions = true;
            this.mNavView.ControlIndex = 0;
            this.mNavView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mNavView.Dock")));
            this.mNavView.Enabled = ((bool)(resources.GetObject("mNavView.Enabled")));
            this.mNavView.Font = ((System.Drawing.Font)(resources.GetObject("mNavView.Font")));
            this.mNavView.GapBetweenButtons = 4;
            this.mNavView.HasBorder = false;
            this.mNavView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mNavView.ImeMode")));
            this.mNavView.InsertControl = false;
            this.mNavView.LeftSeparator = false;
            this.mNavView.Location = ((System.Drawing.Point)(resources.GetObject("mNavView.Location")));
            this.mNavView.Name = "mNavView";
            this.mNavView.RightSeparator = false;
            this.mNavView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mNavView.RightToLeft")));
            this.mNavView.SelectedObject = null;
            this.mNavView.SelectionOnlyMode = false;
            this.mNavView.Size = ((System.Drawing.Size)(resources.GetObject("mNavView.Size")));
            this.mNavView.SlidingBtnText = "";
            this.mNavView.StyleEx = 0;
            this.mNavView.TabIndex = ((int)(resources.GetObject("mNavView.TabIndex")));
            this.mNavView.TabStyleButtons = false;
            this.mNavView.TopSeparator = false;
            this.mNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.DomainTreeView;
            this.mNavView.ViewID = EvteTo.CustomControls.ViewID.NONE;
            this.mNavView.ViewType = EvteTo.CustomControls.ViewType.Normal;
            this.mNavView.Visible = ((bool)(resources.GetObject("mNavView.Visible")));
            // 
            // staticHelp
            // 
            this.staticHelp.AccessibleDescription = ((string)(resources.GetObject("staticHelp.AccessibleDescription")));
            this.staticHelp.AccessibleName = ((string)(resources.GetObject("staticHelp.AccessibleName")));
            this.staticHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticHelp.Anchor")));
            this.staticHelp.AutoSize = ((bool)(resources.GetObject("staticHelp.AutoSize")));
            this.staticHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticHelp.Dock")));
            this.staticHelp.Enabled = ((bool)(resources.GetObject("staticHelp.Enabled")));
            this.staticHelp.Font = ((System.Drawing.Font)(resources.GetObject("staticHelp.Font")));
            this.staticHelp.Image = ((System.Drawing.Image)(resources.GetObject("staticHelp.Image")));
            this.staticHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticHelp.ImageAlign")));
            this.staticHelp.ImageIndex = ((int)(resources.GetObject("staticHelp.ImageIndex")));
            this.staticHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticHelp.ImeMode")));
            this.staticHelp.Location = ((System.Drawing.Point)(resources.GetObject("staticHelp.Location")));
            this.staticHelp.Name = "staticHelp";
            this.staticHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticHelp.RightToLeft")));
            this.staticHelp.Size = ((System.Drawing.Size)(resources.GetObject("staticHelp.Size")));
            this.staticHelp.TabIndex = ((int)(resources.GetObject("staticHelp.TabIndex")));
            this.staticHelp.Text = resources.GetString("staticHelp.Text");
            this.staticHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticHelp.TextAlign")));
            this.staticHelp.Visible = ((bool)(resources.GetObject("staticHelp.Visible")));
            // 
            // WzSelectHost
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.staticHelp);
            this.Controls.Add(this.mNavView);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WzSelectHost";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }
		#endregion

      /// <summary>
      /// Each tree selection change reruns the full host and datastore check.
      /// </summary>
      private void mNavView_SelectionChanged(object sender) {
         RefreshNextButton();
      }
   }
}

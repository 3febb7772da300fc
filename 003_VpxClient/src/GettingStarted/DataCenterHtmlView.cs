/*
 * Shows the datacenter "getting started" HTML page and turns link clicks in it into datacenter
 * commands. The page chosen depends on the navigation tree style (hosts-and-clusters or VMs), the
 * new-user mode, and whether any host exists. Tree-style, user-mode and visibility changes all
 * reload through LoadHtml(ts). The first add host watches its task and sets mLockHtmlFromUpdates,
 * which blocks those reloads until the task finishes. Dispose removes the two external
 * subscriptions only once, guarded by mDisposed, and the finalizer covers instances that were
 * never disposed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.GettingStarted
{
	  public class DataCenterHtmlView : VpxClient.GettingStarted.HtmlViewBase
   {
			/// <summary>
			/// While true, LoadHtml(ts) does nothing, so the wait page stays up during the first
			/// add-host task.
			/// </summary>
			private bool mLockHtmlFromUpdates = false;
			/// <summary>
			/// The tree style is read once here and then updated only by
			/// TheNavView_TreeStyleChanged.
			/// </summary>
			private VpxClientCommon.NavView.TreeStyles mTreeStyle = VpxClient.Common.Globals.TheNavView.TreeStyle;

			private System.ComponentModel.IContainer components = null;

			/// <summary>
			/// Set once the external handlers have been removed, so a second Dispose or the
			/// finalizer does not remove them again.
			/// </summary>
			bool mDisposed = false;

			public DataCenterHtmlView()
			{
				 // call the InitializeComponent() to initialize the window.
				 InitializeComponent();

				 VpxClient.Common.Globals.TheNavView.TreeStyleChanged += TheNavView_TreeStyleChanged;
				 HtmlViewBase.UserModeChangeListeners += DataCenterHtmlView_UserModeChange;

				 this.LoadHtml(mTreeStyle);
			}

			override protected void mHtmlView_Navigating(System.Windows.Forms.WebBrowserNavigatingEventArgs e)
			{
            // Tutorial links handled by LaunchTutorialLegacy take priority over the command links
            // below.
            if (LaunchTutorialLegacy(e))
               return;
            
				 // The URL host names the command. Each matched link cancels navigation so the
				 // browser stays on the current page, and unmatched URLs navigate normally.
				 if (e.Url.Host.Equals("add_host"))
				 {
					  e.Cancel = true;
					  // The host count is read before the add-host dialog runs, so isFirstHost is
					  // true only when the datacenter had zero hosts before this click.
					  bool hasHosts = (HtmlViewBase.NumHosts == 0) ? false : true;
					  bool isFirstHost = !hasHosts;
					  Vmomi.Task task = VpxClient.Common.UiCommands.Datacenter.AddHost((Vmomi.Datacenter)this.ManagedObject);

					  // A null task, or a host added while hosts already exist, leaves the current
					  // page in place.
					  if (task != null)
					  {
							if (isFirstHost)
							{
								 // The lock is set before watching the task and navigating, so a
								 // reload triggered meanwhile cannot replace the wait page.
								 mLockHtmlFromUpdates = true;
								 VpxClientCommon.TaskMonitor.Watch(task, this.AddHostTaskCompletionHandler,
										 VpxClient.Common.Globals.Vmomi.Service.UpdatesManager);
								 NavigateTo("Getting_Started\\gs_add_host_datacenter_wait.html");
								 return;
							}
					  }
				 }
				 else if (e.Url.Host.Equals("switch"))
				 {
					  e.Cancel = true;

					  VpxClient.Common.Globals.TheNavView.TreeStyle = VpxClientCommon.NavView.TreeStyles.HostAndCluster;
				 }
				 else if (e.Url.Host.Equals("add_folder"))
				 {
					  e.Cancel = true;
					  VpxClient.Common.UiCommands.Datacenter.CreateFolder((Vmomi.Datacenter)this.ManagedObject);
				 }
				 else if (e.Url.Host.Equals("new_cluster"))
				 {
					  e.Cancel = true;
					  VpxClient.Common.UiCommands.Datacenter.CreateCluster((Vmomi.Datacenter)this.ManagedObject);
				 }
				 else if (e.Url.Host.Equals("close"))
				 {
					  e.Cancel = true;

					  this.CloseTab();
				 }
				 else if (e.Url.Host.Equals("new_vm_scratch"))
				 {
					  e.Cancel = true;
					  VpxClient.Common.UiCommands.VirtualMachine.NewVM(null);
				 }
				 else if (e.Url.Host.Equals("external_esx"))
				 {
					  e.Cancel = true;
					  VpxClientCommon.Util.Dialogs.ShowWebPage("http://www.vendor.example");
				 }
			}

			override protected void LoadHtml()
			{
				 LoadHtml(mTreeStyle);
			}

			private void AddHostTaskCompletionHandler(Vmomi.TaskInfo ti)
			{
				 // Unlocking first lets the LoadHtml(ts) call in the failure branch take effect.
				 // Success shows the congratulations page, and any other state shows the normal
				 // page again.
				 mLockHtmlFromUpdates = false;

				 if (ti.State_ == Vmomi.TaskInfo.State.success)
				 {
					  this.NavigateTo("Getting_Started\\gs_congratulations_host.html");
				 }
				 else
				 {
					  this.LoadHtml(mTreeStyle);
				 }
			}

			private void LoadHtml(VpxClientCommon.NavView.TreeStyles ts)
			{
				 if (mLockHtmlFromUpdates)
					  return;

				 switch (ts)
				 {
					  case VpxClientCommon.NavView.TreeStyles.HostAndCluster:
							LoadHtmlForHostsAndClusters();
							break;

					  case VpxClientCommon.NavView.TreeStyles.VM:
							LoadHtmlForVMs();
							break;

					  // Tree styles other than these two leave the current page unchanged.
					  default:
							break;
				 }
			}

			private void LoadHtmlForHostsAndClusters()
			{
				 // Returning users get the explanation page. New users get the add-host prompt
				 // when there are zero hosts, and the datacenter VM page otherwise.
				 if (!HtmlViewBase.mNewUserMode)
				 {
					  NavigateTo("Getting_Started\\gs_what_is_datacenter.html");
				 }
				 else
				 {
					  bool bHasHosts = (HtmlViewBase.NumHosts == 0) ? false : true;

					  if (!bHasHosts)
					  {

							NavigateTo("Getting_Started\\gs_add_host_datacenter.html");
					  }
					  else
					  {
							NavigateTo("Getting_Started\\gs_datacenterview_vm.html");
					  }
				 }
			}

			private void LoadHtmlForVMs()
			{
				 if (HtmlViewBase.mNewUserMode)
				 {
					  NavigateTo("Getting_Started\\gs_inventory_redirect.html");
				 }
				 else
				 {
					  NavigateTo("Getting_Started\\gs_what_is_datacenter_vm.html");
				 }
			}

			private void DataCenterHtmlView_VisibleChanged(System.Object sender, System.EventArgs e)
			{

				 // Reloading on show picks up host-count or mode changes that happened while the
				 // view was hidden.
				 if (this.Visible)
				 {
					  LoadHtml(mTreeStyle);
				 }
			}

			private void DataCenterHtmlView_UserModeChange()
			{
				 LoadHtml(mTreeStyle);
			}


			private void TheNavView_TreeStyleChanged(object sender, EventArgs e)
			{
				 // The new style is read from the sender, which must be a NavView or the cast
				 // throws.
				 mTreeStyle = ((VpxClientCommon.NavView)sender).TreeStyle;
				 LoadHtml(mTreeStyle);
			}

			#region Dispose/destructor
			protected override void Dispose(bool disposing)
			{
				 if (disposing && (components != null))
				 {
					  components.Dispose();
				 }

				 // Unsubscribing here matters because both events live on objects that outlive
				 // this view. The TheNavView null check lets the finalizer path run during
				 // shutdown.
				 if (mDisposed == false)
				 {
					  HtmlViewBase.UserModeChangeListeners -= DataCenterHtmlView_UserModeChange;
					  if (VpxClient.Common.Globals.TheNavView != null)
							VpxClient.Common.Globals.TheNavView.TreeStyleChanged -= TheNavView_TreeStyleChanged;
					  mDisposed = true;
				 }

				 base.Dispose(disposing);
			}

			/// <summary>
			/// Runs Dispose(false) only when no dispose has happened yet, so the event handlers are
			/// still removed for views that were never disposed explicitly.
			/// </summary>
			~DataCenterHtmlView()
			{
				 if (mDisposed == false)
				 {
					  Dispose(false);
				 }
			}
			#endregion

			#region Component Designer generated code
			private void InitializeComponent()
			{
				 System.ComponentModel.ComponentResourceManager resources = new
						 System.ComponentModel.ComponentResourceManager(typeof(DataCenterHtmlView));
				 this.SuspendLayout();
				 resources.ApplyResources(this, "$this");
				 this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				 this.Name = "DataCenterHtmlView";
				 this.VisibleChanged += new System.EventHandler(this.DataCenterHtmlView_VisibleChanged);
				 this.ResumeLayout(false);
			}
			#endregion
	  }
}

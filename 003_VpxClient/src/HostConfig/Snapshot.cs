/*
 * Shows whether background snapshots are enabled on a host and offers a link that opens a dialog
 * for them. When the page refreshes its managed object, CreateSnapshotFilter registers a
 * property-collector filter on the host's config flags, with Updates as the callback. Each
 * reported change to that path is stored in mFlags and shown by UpdatePage. Cleanup removes the
 * filters tied to the same Updates callback, so each refresh is expected to be paired with a
 * cleanup. The properties link passes the host and the last received flags to FormSnapshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.HostConfig;
using Vim               = Vmomi;
using Host              = Vmomi.Host;
using Task              = Vmomi.Task;
using HostConfigManager = Vmomi.Host.ConfigManager;
using PropertyCollector = Vmomi.Core.PropertyCollector;

namespace VpxClient.HostConfig
{
        /// <summary>
        /// "Snapshot" tab in a hosts's Configuration Page.
        /// </summary>

        public class Snapshot : HostConfigPage
        {
            /// <summary>
            /// Last flag info received from the filter, or null before the first update or when a
            /// change value is not a FlagInfo; read by UpdatePage and handed to the properties
            /// dialog.
            /// </summary>
            private Vmomi.Host.FlagInfo mFlags;
            private System.ComponentModel.IContainer components;
            private VpxClient.HeaderLabel headerLabel1;
            private VpxClient.HostConfig.ConfigSummaryRow mRowBackgroundSnapshot;
            private VpxClient.HostConfig.LinkButton mButtonProperties;

            public Snapshot() : base()
            {
                InitializeComponent();
            }
		
            protected override void RefreshManagedObjectRelatedData()
            {
                try
                {

                    // A failure here is shown to the user but not rethrown, so the base refresh
                    // below still runs even when no filter was registered.
                    CreateSnapshotFilter();
                }
                catch (Exception ex)
                {
                    VpxClientCommon.Util.Dialogs.ShowException(ex);
                }
                base.RefreshManagedObjectRelatedData();
            }
		
            private void UpdatePage()
            {
                // The row text changes only when flags are present; otherwise it keeps its earlier
                // value, which is "--" until the first update arrives.
                if(mFlags != null)
                {
                    if (mFlags.BackgroundSnapshotsEnabled)
                      mRowBackgroundSnapshot.RowValue=Resource.GetString("enabled");
                    else
                      mRowBackgroundSnapshot.RowValue = Resource.GetString("disabled");
                }
                else
                {
                 // With no flags the properties link is turned off, and the row value is left
                 // untouched.
                 mButtonProperties.Enabled=false;
                }
            }

            protected override void CleanupManagedObjectRelatedData()
            {
                //Remove the associated filter if it exists
                UpdatesManager updatesManager = Globals.Vmomi.Service.UpdatesManager;
                // Filters are looked up by the Updates delegate, the same one given to
                // CreateFilter, so this removes what CreateSnapshotFilter registered.
                updatesManager.RemoveAssociatedFilters(Updates);
                base.CleanupManagedObjectRelatedData();
            }

            private void CreateSnapshotFilter()
            {
                // Start watching for property changes on hosts first
                UpdatesManager updatesManager = Globals.Vmomi.Service.UpdatesManager;

                Vim.ServiceInstance serviceInstance = Globals.Vmomi.ServiceInstance;
                PropertyCollector.FilterSpec fSpec = PropertyCollector.FilterSpec.NewInstance();

                // prepare object specs
                PropertyCollector.ObjectSpec oSpec = PropertyCollector.ObjectSpec.NewInstance();
                // Only the page's current managed object is watched, so a later refresh builds a
                // new filter for whichever object is set then.
                oSpec.Obj = mManagedObject;
                // prepare property specs
                PropertyCollector.PropertySpec pSpec = PropertyCollector.PropertySpec.NewInstance();
                pSpec.Type = typeof(Vmomi.HostSystem);
                // The path set holds just the config flags, so change sets delivered to Updates
                // should carry only that property.
                pSpec.PathSet.Append(MetaTypes.Vmomi.HostSystem.PropertyPath.Config.Flags);
                fSpec.ObjectSet.Append(oSpec);
                fSpec.PropSet.Append(pSpec);

                // start watching for updates
                updatesManager.CreateFilter(null, fSpec, false, Updates);
            }

            private void Updates(PropertyCollector.FilterUpdateArray fUpdates)
            {
                foreach (PropertyCollector.FilterUpdate fUpdate in fUpdates)
                {
                    PropertyCollector.ObjectUpdateArray oUpdates = fUpdate.ObjectSet;
                    foreach (PropertyCollector.ObjectUpdate oUpdate in oUpdates)
                    {
                        foreach (PropertyCollector.Change change in oUpdate.ChangeSet)
                        {
                            // Changes under any other name are skipped, so only the flags path
                            // reaches mFlags.
                            if (change.Name == MetaTypes.Vmomi.HostSystem.PropertyPath.Config.Flags)
                            {
                                // The as cast yields null for a value of another type, and
                                // UpdatePage then disables the properties link.
                                mFlags = change.Val as Vmomi.Host.FlagInfo;
                                UpdatePage();
                            }
                        }
                    }
                }
            }
        //Events            
            private void mButtonProperties_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
            {
                // The dialog gets the current mFlags as it stands, and the using block disposes
                // the form once the modal ShowDialog returns.
                using (FormSnapshot formSnapshot = new FormSnapshot(ManagedObject as Vmomi.HostSystem, mFlags))
                {
                    formSnapshot.ShowDialog();
                }
            }

            #region Windows Form Designer generated code
            /// <summary> 
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                // Designer components are released only on an explicit dispose, not during
                // finalization.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            #region Designer generated code
            /// <summary>
            /// Required method for Designer support - do not modify
            /// the contents of this method with the code editor.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Snapshot));
                this.headerLabel1 = new VpxClient.HeaderLabel();
                this.mRowBackgroundSnapshot = new VpxClient.HostConfig.ConfigSummaryRow();
                this.mButtonProperties = new VpxClient.HostConfig.LinkButton();
                this.SuspendLayout();
                // 
                // headerLabel1
                // 
                resources.ApplyResources(this.headerLabel1, "headerLabel1");
                this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
                this.headerLabel1.Caption = "Snaphot";
                this.headerLabel1.Closed = false;
                this.headerLabel1.Name = "headerLabel1";
                // 
                // mRowBackgroundSnapshot
                // 
                resources.ApplyResources(this.mRowBackgroundSnapshot, "mRowBackgroundSnapshot");
                this.mRowBackgroundSnapshot.Name = "mRowBackgroundSnapshot";
                this.mRowBackgroundSnapshot.RowName = "Background Snapshots ";
                this.mRowBackgroundSnapshot.RowValue = "--";
                // 
                // mButtonProperties
                // 
                resources.ApplyResources(this.mButtonProperties, "mButtonProperties");
                this.mButtonProperties.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                this.mButtonProperties.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
                this.mButtonProperties.Name = "mButtonProperties";
                this.mButtonProperties.TabStop = true;
                this.mButtonProperties.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
                this.mButtonProperties.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mButtonProperties_LinkClicked);
                // 
                // $this
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.mButtonProperties);
                this.Controls.Add(this.mRowBackgroundSnapshot);
                this.Controls.Add(this.headerLabel1);
                this.Name = "Snapshot";
                this.ResumeLayout(false);

            }
            #endregion Designer generated code

            #endregion Windows Form Designer generated code
        }
}

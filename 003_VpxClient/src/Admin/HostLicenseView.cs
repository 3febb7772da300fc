/*
 * Shows a single-column list of hosts and, for the selected host, its licensed features, its
 * implicit features and its edition name. The constructor trims the host list and wires selection
 * changes to OnHostListSelectionChanged. That handler passes the shared license manager and the
 * selected host to both feature lists, then stacks the lists vertically.
 * RefreshManagedObjectRelatedData subscribes to the license manager's source-available and source
 * properties, and OnUpdates copies their changes into fields. The link label opens the selected
 * host's configuration view on its licensed-features page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;



using VirtualInfrastructure;
using Vmomi;
using Vmomi.Core;

namespace VpxClient.Admin
{
   public class HostLicenseView : VpxClientCommon.ViewData
   {
      /// <summary>
      /// Both license source fields are written only by OnUpdates, from property collector changes.
      /// </summary>
      private bool mLicenseSrcAvailable;
      private LicenseManager.LicenseSource mLicenseSrc;
      /// <summary>
      /// Stays null until InitPropertyCollector runs, so any SetObjects call made before then
      /// passes a null license manager.
      /// </summary>
      private LicenseManager mLicenseManager=null;

      private System.Windows.Forms.LinkLabel mHostConfigLinkLabel;
      private VpxClient.HostConfig.LicenseFeatureList mLicenseFeaturesList;
      private System.Windows.Forms.Label staticHostEdition;
      private EvteTo.CustomControls.LabelEx mHostEdition;
      private System.Windows.Forms.Panel mHostViewContainer;
      private HostView mHostView;
      private VpxClient.HostConfig.LicenseFeatureList mImplicitFeatureList;
      private System.Windows.Forms.Panel panelEdition;
      /// <summary>
      /// Null whenever no host is selected, or when the selected host is legacy or not connected.
      /// </summary>
      private HostSystem mSelectedHost = null;

      public HostLicenseView()
         : base()
      {
         InitializeComponent();
		 
		 // Spans the link over the label's full text so that any part of it can be clicked.
		 mHostConfigLinkLabel.LinkArea = new LinkArea(0, mHostConfigLinkLabel.Text.Length);

         // Columns 1 through 9 are hidden and column 0 is kept; further down, column 0 is
         // stretched to the list's width.
         mHostView.List.HideColumn(1, true);
         mHostView.List.HideColumn(2, true);
         mHostView.List.HideColumn(3, true);
         mHostView.List.HideColumn(4, true);
         mHostView.List.HideColumn(5, true);
         mHostView.List.HideColumn(6, true);
         mHostView.List.HideColumn(7, true);
         mHostView.List.HideColumn(8, true);
         mHostView.List.HideColumn(9, true);

         mHostView.List.MultiSelect = false;
         mHostView.List.EnableDelete = false;
         mHostView.List.EnableContextMenu = false;
         mHostView.List.SavePropWhenModified = false;
         (mHostView.List as ListView).SelectedIndexChanged += new System.EventHandler(OnSelectedIndexChanged);
         // Filtering works on the description and state columns, but the filter bar starts hidden.
         EvteTo.CustomControls.ColumnHeaderCollection filterColumns = new EvteTo.CustomControls.ColumnHeaderCollection();
         filterColumns.Add(mHostView.ColumnDescription);
         filterColumns.Add(mHostView.ColumnState);
         mHostView.List.DefaultFilterColumns = filterColumns;
         mHostView.List.DefaultShowFiltering = false;

         mHostView.ColumnDescription.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host"));
         mHostView.ColumnDescription.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host-x"));
         mHostView.ColumnDescription.AddColumnImage(VpxClient.Common.Localization.Resource.GetImage("icons/host-maintenance-mode"));
         // The count matches the three images added just above.
         mHostView.ColumnDescription.ColumnImageCount = 3;

         mHostView.List.ColumnsEx[0].Width = mHostView.List.Width;
         mHostView.List.ColumnsEx[0].WidthEx = mHostView.List.Width;

         mHostView.MakeFilterControl();
         // Stays disabled until OnHostListSelectionChanged finds a connected, non-legacy host that
         // qualifies.
         mHostConfigLinkLabel.Enabled = false;
         
         mImplicitFeatureList.ShowImplicitFeatures = true;

         Views.Add(mHostView);
         
      }

      public HostView ListView
      {
         get { return mHostView; }
      }

      
      public override void SetObject(ManagedObject obj)
      {
         // Setting the same object again returns early, so neither the base class nor the host
         // view is reset.
         if (obj == ManagedObject)
         {
            return;
         }
         base.SetObject(obj);
         mHostView.SetObject(obj);
      }

      protected override void OnSizeChanged(EventArgs e)
      {
	      base.OnSizeChanged(e);
	      // Guards against a resize that arrives before the host view exists; otherwise it keeps
	      // column 0 as wide as the list.
	      if (mHostView != null)
	      {
	         mHostView.List.ColumnsEx[0].Width = mHostView.List.Width;
	         mHostView.List.ColumnsEx[0].WidthEx = mHostView.List.Width;
	      }
      }


      /// <summary>
      /// Builds a filter for one object, the license manager taken from the service content,
      /// watching two of its properties. This method is also where mLicenseManager gets assigned.
      /// </summary>
      private void InitPropertyCollector()
      {
         PropertyCollector.FilterSpec filterSpec = PropertyCollector.FilterSpec.NewInstance();
         PropertyCollector.ObjectSpec objSpec = PropertyCollector.ObjectSpec.NewInstance();
         
         
         ServiceInstanceContent serviceInstanceContent = VpxClient.Common.Globals.Vmomi.ServiceContent;
         mLicenseManager = serviceInstanceContent.LicenseManager;
         objSpec.Obj = mLicenseManager;
         filterSpec.ObjectSet.Append(objSpec);

      
         PropertyCollector.PropertySpec propSpec = PropertyCollector.PropertySpec.NewInstance();
         propSpec.Type = typeof(LicenseManager);
         propSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.LicenseManager.PropertyPath.SourceAvailable);
         propSpec.PathSet.Append((VirtualInfrastructure.PropertyPath)VmomiSupport.MetaTypes.Vmomi.LicenseManager.PropertyPath.Source);                  
         filterSpec.PropSet.Append(propSpec);         

       
         // Updates for this filter are delivered through OnUpdates.
         CreateFilter(filterSpec);

      }

      protected override void OnUpdates(PropertyCollector.FilterUpdateArray fUpdates)
      {
         // Only the first filter update is read, and only license manager changes are handled.
         // Each value is cast directly to the property's type.
         foreach (PropertyCollector.ObjectUpdate objectUpdate in fUpdates[0].ObjectSet)
         {
            if (objectUpdate.Obj is LicenseManager)
            {
               foreach (PropertyCollector.Change change in objectUpdate.ChangeSet)
               {
                  if (change.Name == VmomiSupport.MetaTypes.Vmomi.LicenseManager.PropertyPath.SourceAvailable)
                  {
                     mLicenseSrcAvailable = (bool)change.Val;
                  }
                  else if (change.Name == (VirtualInfrastructure.PropertyPath)VmomiSupport.MetaTypes.Vmomi.LicenseManager.PropertyPath.Source)
                  {
                     mLicenseSrc = (LicenseManager.LicenseSource)change.Val;
                  }
               }
            }
         }
      }



      public override void Refresh()
      {
         // Runs the selection handler before the base refresh, so the feature lists and edition
         // label match the current selection.
         OnHostListSelectionChanged();
         base.Refresh();
      }
       /// <summary>
      /// Overrides ViewData.RefreshManagedObjectRelatedData
      /// </summary>
      protected override void RefreshManagedObjectRelatedData()
      {
         // Called on each managed-object refresh, so the license manager reference and its filter
         // are rebuilt every time.
         InitPropertyCollector();
         base.RefreshManagedObjectRelatedData();
      }


      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostLicenseView));
         this.staticHostEdition = new System.Windows.Forms.Label();
         this.mHostEdition = new EvteTo.CustomControls.LabelEx();
         this.mHostConfigLinkLabel = new System.Windows.Forms.LinkLabel();
         this.mLicenseFeaturesList = new VpxClient.HostConfig.LicenseFeatureList();
         this.mHostViewContainer = new System.Windows.Forms.Panel();
         this.mHostView = new VpxClient.HostView();
         this.mImplicitFeatureList = new VpxClient.HostConfig.LicenseFeatureList();
         this.panelEdition = new System.Windows.Forms.Panel();
         this.mHostViewContainer.SuspendLayout();
         this.panelEdition.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticHostEdition
         // 
         resources.ApplyResources(this.staticHostEdition, "staticHostEdition");
         this.staticHostEdition.Name = "staticHostEdition";
         // 
         // mHostEdition
         // 
         resources.ApplyResources(this.mHostEdition, "mHostEdition");
         this.mHostEdition.AntiAliasedText = false;
         this.mHostEdition.Name = "mHostEdition";
         // 
         // mHostConfigLinkLabel
         // 
         resources.ApplyResources(this.mHostConfigLinkLabel, "mHostConfigLinkLabel");
         this.mHostConfigLinkLabel.Name = "mHostConfigLinkLabel";
         this.mHostConfigLinkLabel.TabStop = true;
         this.mHostConfigLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mHostConfigLinkLabel_LinkClicked);
         // 
         // mLicenseFeaturesList
         // 
         resources.ApplyResources(this.mLicenseFeaturesList, "mLicenseFeaturesList");
         this.mLicenseFeaturesList.BackColor = System.Drawing.SystemColors.Window;
         this.mLicenseFeaturesList.LicenseUsageInfo = null;
         this.mLicenseFeaturesList.Name = "mLicenseFeaturesList";
         // 
         // mHostViewContainer
         // 
         resources.ApplyResources(this.mHostViewContainer, "mHostViewContainer");
         this.mHostViewContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.mHostViewContainer.Controls.Add(this.mHostView);
         this.mHostViewContainer.DockPadding.All = -4;
         this.mHostViewContainer.Name = "mHostViewContainer";
         // 
         // mHostView
         // 
         resources.ApplyResources(this.mHostView, "mHostView");
         this.mHostView.Active = false;
         this.mHostView.AutoArrangeButtons = true;
         this.mHostView.BackColor = System.Drawing.Color.White;
         this.mHostView.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.mHostView.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.mHostView.BottomSeparator = false;
         this.mHostView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.mHostView.ButtonTextOptions = default(EvteTo.CustomControls.ButtonTextOptions);
         this.mHostView.CanHideToolbar = true;
         this.mHostView.CanShowButtonsTextOptions = true;
         this.mHostView.ControlIndex = 0;
         this.mHostView.DockPadding.All = 4;
         this.mHostView.DockPaddingExtend = 6;
         this.mHostView.GapBetweenButtons = 4;
         this.mHostView.HasBorder = false;
         this.mHostView.InsertControl = false;
         this.mHostView.LeftSeparator = false;
         this.mHostView.Name = "mHostView";
         this.mHostView.Path = "";
         this.mHostView.RightSeparator = false;
         this.mHostView.SlidingBtnText = "{0}";
         this.mHostView.StyleEx = ((long)(0));
         this.mHostView.TabStyleButtons = false;
         this.mHostView.TopSeparator = false;
         this.mHostView.ViewID = EvteTo.CustomControls.ViewID.Hosts;
         this.mHostView.ViewType = EvteTo.CustomControls.ViewType.Normal;
         // 
         // mImplicitFeatureList
         // 
         resources.ApplyResources(this.mImplicitFeatureList, "mImplicitFeatureList");
         this.mImplicitFeatureList.BackColor = System.Drawing.SystemColors.Window;
         this.mImplicitFeatureList.LicenseUsageInfo = null;
         this.mImplicitFeatureList.Name = "mImplicitFeatureList";
         // 
         // panelEdition
         // 
         resources.ApplyResources(this.panelEdition, "panelEdition");
         this.panelEdition.Controls.Add(this.staticHostEdition);
         this.panelEdition.Controls.Add(this.mHostEdition);
         this.panelEdition.Name = "panelEdition";
         // 
         // HostLicenseView
         // 
         resources.ApplyResources(this, "$this");
         this.BackColor = System.Drawing.Color.White;
         this.BorderColor = System.Drawing.SystemColors.Control;
         this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.Controls.Add(this.panelEdition);
         this.Controls.Add(this.mImplicitFeatureList);
         this.Controls.Add(this.mHostViewContainer);
         this.Controls.Add(this.mLicenseFeaturesList);
         this.Controls.Add(this.mHostConfigLinkLabel);
         this.Name = "HostLicenseView";
         this.mHostViewContainer.ResumeLayout(false);
         this.panelEdition.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      private void mHostConfigLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
      {
         try
         {
            // Does nothing when no item is selected. Each item's Tag is an ItemInfo, and that
            // ItemInfo's own Tag holds the host.
            if (0 < mHostView.List.SelectedItems.Count)
            {
               Vmomi.HostSystem host = (Vmomi.HostSystem)((EvteTo.CustomControls.ItemInfo)mHostView.List.SelectedItems[0].Tag).Tag;
               // The cast expects navigation to the Configuration view to return a HostConfig. A
               // failure there is caught below and shown in a dialog.
               VpxClient.HostConfig.HostConfig hostConfigView = (VpxClient.HostConfig.HostConfig)VpxClient.Common.Globals.TheApp.NavigateTo(host, EvteTo.CustomControls.ViewID.Configuration);
               hostConfigView.SwitchSoftwareLink(VpxClient.HostConfig.HostConfig.SoftwareConfigPage.LicensedFeatures);
            }
         }
         catch (System.Exception ex)
         {
            VpxClientCommon.Util.Dialogs.ShowException(ex);
         }      
      }


      private void OnSelectedIndexChanged(object sender, EventArgs e)
      {
         OnHostListSelectionChanged();
      }
   
      /// <summary>
      /// Places the explicit feature list 8 pixels below the bottom of the implicit list. For
      /// example, an implicit list at Y=40 with height 100 puts the explicit list at Y=148.
      /// </summary>
      private void AdjustFeatureListPosition()
      {
         // Set the feature list postion after we know the height of the implicit license
         // feature list.
         mLicenseFeaturesList.Location = new System.Drawing.Point(mLicenseFeaturesList.Location.X, mImplicitFeatureList.Location.Y + mImplicitFeatureList.Height + 8);
      }

      private void OnHostListSelectionChanged()
      {
         try
         {         
             // Cleared first, so only the path below that reaches the server-host check can enable
             // it again.
             mHostConfigLinkLabel.Enabled = false;
             if (mHostView.List.SelectedItems.Count > 0)
             {
                 // There is no license feature information if the server is disconnected or of version < 2.5
                 mSelectedHost = (HostSystem)((EvteTo.CustomControls.ItemInfo)mHostView.List.SelectedItems[0].Tag).Tag;
                 VmomiSupport.HostSystemNode hsn = (VmomiSupport.HostSystemNode)((VmomiSupport.BaseService)VpxClient.Common.Globals.Vmomi.Service).Inventory.GetNode(mSelectedHost);

                 // For a legacy or disconnected host, both lists are given a null host and the
                 // edition label is blanked, the same result as having no selection.
                 if (hsn.IsLegacy() || hsn.ConnectionState != HostSystem.ConnectionState.connected)
                 {
                     mSelectedHost = null;
                     mLicenseFeaturesList.SetObjects(mLicenseManager, mSelectedHost);
                     mImplicitFeatureList.SetObjects(mLicenseManager, mSelectedHost);
                     AdjustFeatureListPosition();
                     mHostEdition.Text = "";
                     // No host selected, or host is not connected or is not of version 2.5.
                     return;
                 }
             }
             else
             {
                 mSelectedHost = null;
                 mLicenseFeaturesList.SetObjects(mLicenseManager, mSelectedHost);
                 mImplicitFeatureList.SetObjects(mLicenseManager, mSelectedHost);
                 AdjustFeatureListPosition();
                 mHostEdition.Text = "";
                 // No host selected, or host is not connected or is not of version 2.5.
                 return;
             }
             // Determine if host configuration link should be enabled
             if (!VpxClient.Common.Util.Helper.IsVMwareServerHost(mSelectedHost))
             {
                 // The link is enabled unless the helper reports the host as a server host.
                 mHostConfigLinkLabel.Enabled = true; 
             }
             mLicenseFeaturesList.SetObjects(mLicenseManager, mSelectedHost);
             mImplicitFeatureList.SetObjects(mLicenseManager, mSelectedHost);
             AdjustFeatureListPosition();
             // Reads the edition name only after SetObjects has loaded the explicit list for this
             // host.
             mHostEdition.Text = mLicenseFeaturesList.EditionName;
         }
         catch (System .Exception e)
         {
             // NotSupported faults are dropped silently, and any other exception is shown. Either
             // way, the lists may keep whatever state they reached before the throw.
             if (!(e is Vmomi.Fault.NotSupported))
                VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }
   }
}

/*
 * Shows and edits a cluster's power management settings: a cluster-wide mode picked with three
 * radio buttons, and per-host overrides listed by host. The cluster and its ConfigInfoEx come from
 * the two-argument constructor, and OnLoad dereferences both, so the parameterless constructor
 * only suits the designer. On load, GetPowerManagement sets the radio buttons from the config,
 * then InitializeList fills one row per host with its override text. The radio handlers write
 * straight into mCfgInfo.DpmConfigInfo. BuildReconfigureSpec compares each row's text with the
 * host entries in mCfgInfo.DpmHostConfig, updates that array in place and returns add, remove and
 * edit specs for the differences.
 */
namespace VpxClient.Cluster.ClusterProperties.DRS
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
                        
   using System.Collections.Specialized;

   using VirtualInfrastructure.Utils;
   using VirtualInfrastructure;

   using VpxClient.Common;


   public class ClusterDrsPowerManagementControl : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Supplies the inventory node whose host children become the rows of mHostList.
      /// </summary>
      private Vmomi.ClusterComputeResource mCluster;
      /// <summary>
      /// Shared, mutable state: the radio handlers and BuildReconfigureSpec both change this object
      /// directly, so whoever passed it in sees every edit even before the returned spec is
      /// applied.
      /// </summary>
      private Vmomi.Cluster.ConfigInfoEx mCfgInfo;
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox mPowerManagementGrpBox;
      private System.Windows.Forms.RadioButton mOffRadioBtn;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.RadioButton mAutomaticRadioBtn;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.RadioButton mManualRadioBtn;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.GroupBox mOverridesGrpBox;
      private System.Windows.Forms.Label label4;
      /// <summary>
      /// Column 0 holds the host name and column 1 the override text; BuildReconfigureSpec reads
      /// column 1 back and compares it with the localized Default, Off, Manual and Automatic
      /// strings.
      /// </summary>
      private EvteTo.CustomControls.ListViewEx mHostList;
      private EvteTo.CustomControls.ColumnHeaderEx mHostColumn;
      private EvteTo.CustomControls.ColumnHeaderEx mPowerManagementColumn;
      private System.Windows.Forms.Label mInstructionLabel;
      private System.Windows.Forms.Label label5;
      

      //----------------------------------------------------------------------
      public ClusterDrsPowerManagementControl()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      //----------------------------------------------------------------------
      public ClusterDrsPowerManagementControl(Vmomi.ClusterComputeResource cluster, Vmomi.Cluster.ConfigInfoEx cfgInfo)
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         mCluster = cluster;
         mCfgInfo = cfgInfo;
      }

      //----------------------------------------------------------------------
      protected override void OnLoad(System.EventArgs e)
      {
         // Setting Checked here raises CheckedChanged, but the handler then writes back the same
         // values it was read from. The designer's initial Off check happens before the handlers
         // are attached, so it writes nothing.
         GetPowerManagement();  //get the saved off PowerManagement 
         InitializeList();  //get the list of hosts in the cluster;

         base.OnLoad(e);
      }
             
         //----------------------------------------------------------------------
      /// <summary>
      /// This function sets the selected radio buttons of the cluster 
      /// Power Management value.
      /// </summary>
         private void GetPowerManagement()
         {
         // If either value is null, no button is set here and Off stays checked from the designer
         // defaults; the same happens when DPM is enabled with a behavior other than automated or
         // manual.
         if (mCfgInfo.DpmConfigInfo != null && mCfgInfo.DpmConfigInfo.DefaultDpmBehavior != null)
         {         
            // A disabled config shows Off whatever DefaultDpmBehavior holds, so disabled plus
            // automated still shows Off.
            if (mCfgInfo.DpmConfigInfo.Enabled == false)
            {
               mOffRadioBtn.Checked = true;
            }
               else if (mCfgInfo.DpmConfigInfo.DefaultDpmBehavior == Vmomi.Cluster.DpmConfigInfo.DpmBehavior.automated)
            {
               // Checking this unchecks Off within the group; Off's handler then sees Checked
               // false and writes nothing.
               mAutomaticRadioBtn.Checked = true;}
               else if (mCfgInfo.DpmConfigInfo.DefaultDpmBehavior == Vmomi.Cluster.DpmConfigInfo.DpmBehavior.manual)
            {
               mManualRadioBtn.Checked = true;
            }
         }
      }

      //----------------------------------------------------------------------
      /// <summary>
      /// This function initializes the list of hosts from the cluster inventory node.
      /// It then calls AssignHostBehavior() to set the value correctly for 
      /// the Power Management behavior.
      /// </summary>
      private void InitializeList()
         {
         // The cast assumes the inventory returns a ClusterNode for this cluster.
         VmomiSupport.ClusterNode clusterNode = (VmomiSupport.ClusterNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(mCluster);

         foreach (VmomiSupport.InventoryTreeNode node in clusterNode.childNodes)
         {
            // Only host children become rows; any other kind of child node is skipped.
            if (node is VmomiSupport.HostSystemNode)
            {
               System.Windows.Forms.ListViewItem lvi = mHostList.AddItem(node.Name, 0);
               Vmomi.HostSystem host = node.ManagedObject as Vmomi.HostSystem;
               // The Tag is how BuildReconfigureSpec maps a row back to its host.
               lvi.Tag = host;
               // The row is added to the list inside AssignHostBehavior, after its override text
               // is set.
               AssignHostBehavior(host, lvi);
            }
         }
      }

      //----------------------------------------------------------------------
      /// <summary>
      /// This function initializes the subitem.text value for the lvi item.
      /// It removes the guesswork of using SubItems.Add to set the values for
      /// host overrides. 
      /// </summary>
      /// <param name="host">The managed object host of the item (lvi).</param>
      /// <param name="item">The item in question.</param>
      private void AssignHostBehavior(Vmomi.HostSystem host, System.Windows.Forms.ListViewItem item)
      {
         bool behaviorFound = false;
         // The indexes passed to AddTextSubItem below follow this order: 0 Default, 1 Off, 2
         // Manual, 3 Automatic.
         StringCollection comboBoxlist = new StringCollection();

         comboBoxlist.Add(VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Default"));
         comboBoxlist.Add(VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Off"));
         comboBoxlist.Add(VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Manual"));
         comboBoxlist.Add(VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Automatic"));

         //fun little loop trying to find the host that belongs to the cluster config data
         foreach (Vmomi.Cluster.DpmHostConfigInfo config in mCfgInfo.DpmHostConfig)
         {
            // Only the first entry whose Key equals this host is used; the break after each branch
            // stops the scan.
            if (config.Key == host)
         {
               behaviorFound = true;
               // An enabled entry maps automated to index 3 and manual to index 2; any other
               // behavior falls through to Default and trips the assert.
               if (config.Enabled == true)
               {
                  if (config.Behavior == Vmomi.Cluster.DpmConfigInfo.DpmBehavior.automated)
            {
                     mHostList.AddTextSubItem(item, comboBoxlist, 3, "", 1);
                     break;
               }
                  if (config.Behavior == Vmomi.Cluster.DpmConfigInfo.DpmBehavior.manual)
               {
                     mHostList.AddTextSubItem(item, comboBoxlist, 2, "", 1);
                     break;
               }
                     mHostList.AddTextSubItem(item, comboBoxlist, 0, "", 1);
                     VpxDebug.Assert(false, "A host has DPM enabled, but has a default value.");
                  break;
               }//config.Enabled == true
                  // A disabled entry shows Off whatever its Behavior field holds.
                  mHostList.AddTextSubItem(item, comboBoxlist, 1, "", 1);
               break; //the host setting
            }
         }//foreach clusterdpmhost
         // A host with no entry has no override and follows the cluster-wide setting, shown as
         // Default.
         if (behaviorFound == false)
         {
            mHostList.AddTextSubItem(item, comboBoxlist, 0, "", 1);
            //assume we set default value.
         }

         // The row is appended only here, so each host gets exactly one row, added after its text
         // is set.
         mHostList.Items.Add(item);
      }
   
    
         //----------------------------------------------------------------------
        #region PowerManagement radio button methods

      private void mOffRadioBtn_CheckedChanged(object sender, System.EventArgs e)
      {
         // CheckedChanged fires for the button losing the check as well; the guard lets only the
         // newly checked button write, so going from Manual to Off writes once.
         if (mOffRadioBtn.Checked)
               {         
            // Off only clears Enabled; DefaultDpmBehavior keeps its last value, which
            // GetPowerManagement then ignores.
            mCfgInfo.DpmConfigInfo.Enabled = false;
               }
            }

      //----------------------------------------------------------------------
      private void mManualRadioBtn_CheckedChanged(object sender, System.EventArgs e)
      {
         if (mManualRadioBtn.Checked)
                  {   
            // Both fields are set so that switching away from Off turns DPM back on with this
            // behavior.
            mCfgInfo.DpmConfigInfo.DefaultDpmBehavior = Vmomi.Cluster.DpmConfigInfo.DpmBehavior.manual;
            mCfgInfo.DpmConfigInfo.Enabled = true;
                  }
               }

      //----------------------------------------------------------------------
      private void mAutomaticRadioBtn_CheckedChanged(object sender, System.EventArgs e)
               {
         if (mAutomaticRadioBtn.Checked)
         {
                     mCfgInfo.DpmConfigInfo.DefaultDpmBehavior = Vmomi.Cluster.DpmConfigInfo.DpmBehavior.automated;
            mCfgInfo.DpmConfigInfo.Enabled = true;
                  }
         }
      #endregion
         //----------------------------------------------------------------------
      /// <summary>
      /// This function finds a matching host in the DpmConfigInfo[] 
      /// and returns it. It returns NULL if no host is found.
      /// </summary>
      /// <param name="host">A managed object host to find in the config array.</param>
      private Vmomi.Cluster.DpmHostConfigInfo FindHostInConfigArray(Vmomi.HostSystem host)
         {
            VpxDebug.Assert(host != null, "Error occured in host override settings, host is null.");
            // A linear scan that returns the first entry whose Key equals the host, matching the
            // lookup AssignHostBehavior uses.
            foreach (Vmomi.Cluster.DpmHostConfigInfo hostConfig in mCfgInfo.DpmHostConfig)
         {
            if (hostConfig.Key == host)
            {
               return hostConfig;
            }
         }
         return null;
      }

      //----------------------------------------------------------------------
      public Vmomi.Cluster.DpmHostConfigSpecArray BuildReconfigureSpec()
      {
         Vmomi.Cluster.DpmHostConfigSpecArray specArray = new Vmomi.Cluster.DpmHostConfigSpecArray();

         foreach (System.Windows.Forms.ListViewItem item in mHostList.Items)
         {
            // The Tag holds the HostSystem stored by InitializeList.
            Vmomi.Cluster.DpmHostConfigInfo hostFound = FindHostInConfigArray((Vmomi.HostSystem)item.Tag);

            // No existing override: a row left at Default needs nothing, and any other value
            // creates a new entry.
            if (hostFound == null)
            {  //means this host is not in the config array -- DpmHostConfigInfo[], 
               //      need to add it with the appropriate values.
               if (item.SubItems[1].Text != VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Default"))
               {
                  Vmomi.Cluster.DpmHostConfigInfo newHost = new Vmomi.Cluster.DpmHostConfigInfo();
                  newHost.Key = (Vmomi.HostSystem)item.Tag;
                  if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Off"))
                  {
                     newHost.Enabled = false;
                  }
                  else if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Manual"))
                  {
                     newHost.Enabled = true;
                     newHost.Behavior = Vmomi.Cluster.DpmConfigInfo.DpmBehavior.manual;
                  }
                  else if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Automatic"))
                  {
                     newHost.Enabled = true;
                     newHost.Behavior = Vmomi.Cluster.DpmConfigInfo.DpmBehavior.automated; 
                  }
                  //Now updated the config, add it.
                  mCfgInfo.DpmHostConfig.Append(newHost);
                  //We also need to add the new DpmHost to the array spec.
                  Vmomi.Cluster.DpmHostConfigSpec add = new Vmomi.Cluster.DpmHostConfigSpec();
                  // The spec carries the same object just appended to mCfgInfo.DpmHostConfig, so
                  // both describe one override.
                  add.Info = newHost;
                  add.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.add;
                  specArray.Append(add);
               }
            }
            else
            {
               // An existing override set back to Default is dropped from the local array and sent
               // as a remove keyed by the host.
               if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Default"))
               {
                  //Setting to default, no overriding Dpm Settings.
                  mCfgInfo.DpmHostConfig.Remove(hostFound);
                  Vmomi.Cluster.DpmHostConfigSpec remove = new Vmomi.Cluster.DpmHostConfigSpec();
                  remove.Info = hostFound;
                  remove.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.remove;
                  remove.RemoveKey = hostFound.Key;
                  specArray.Append(remove);
               }
               else
               {
                  //Dpm has been changed.
                  if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Off") &&
                     hostFound.Enabled == true)
                  {
                     //off
                     hostFound.Enabled = false;
                     // An edit is sent only if the entry is currently enabled; choosing Off for an
                     // already disabled override produces no spec.
                     Vmomi.Cluster.DpmHostConfigSpec edit = new Vmomi.Cluster.DpmHostConfigSpec();
                     edit.Info = hostFound;
                     edit.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.edit;
                     specArray.Append(edit);                  
                  }
                  else
                  { //Manual or automatic change
                     // Example: an entry that is enabled and manual, with the row still Manual,
                     // produces nothing; a disabled entry whose behavior is manual, with the row
                     // Manual, is enabled and sent as an edit.
                     if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Manual") &&
                     (hostFound.Enabled == false || hostFound.Behavior != Vmomi.Cluster.DpmConfigInfo.DpmBehavior.manual))
                     {
                        //Manual
                        hostFound.Enabled = true;
                        hostFound.Behavior = Vmomi.Cluster.DpmConfigInfo.DpmBehavior.manual;
                        Vmomi.Cluster.DpmHostConfigSpec edit = new Vmomi.Cluster.DpmHostConfigSpec();
                        edit.Info = hostFound;
                        edit.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.edit;
                        specArray.Append(edit);
                     }
                     else if (item.SubItems[1].Text == VpxClient.Common.Localization.Resource.GetString("Cluster.DPM.Automatic") &&
                     (hostFound.Enabled == false || hostFound.Behavior != Vmomi.Cluster.DpmConfigInfo.DpmBehavior.automated))
                     {
                        //Automatic;
                        hostFound.Enabled = true;
                        hostFound.Behavior = Vmomi.Cluster.DpmConfigInfo.DpmBehavior.automated;
                        Vmomi.Cluster.DpmHostConfigSpec edit = new Vmomi.Cluster.DpmHostConfigSpec();
                        edit.Info = hostFound;
                        edit.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.edit;
                        specArray.Append(edit);
                     }
                  }
               }
            }
         }
         // Empty when nothing differs, for example when every row is Default and the config had no
         // host entries.
         return specArray;
      }

        //----------------------------------------------------------------------
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the non-control parts created in InitializeComponent; child controls
            // are disposed through the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClusterDrsPowerManagementControl));
         this.mPowerManagementGrpBox = new System.Windows.Forms.GroupBox();
         this.label5 = new System.Windows.Forms.Label();
         this.mInstructionLabel = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.mAutomaticRadioBtn = new System.Windows.Forms.RadioButton();
         this.label2 = new System.Windows.Forms.Label();
         this.mManualRadioBtn = new System.Windows.Forms.RadioButton();
         this.label1 = new System.Windows.Forms.Label();
         this.mOffRadioBtn = new System.Windows.Forms.RadioButton();
         this.mOverridesGrpBox = new System.Windows.Forms.GroupBox();
         this.mHostList = new EvteTo.CustomControls.ListViewEx();
         this.mHostColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.mPowerManagementColumn = new EvteTo.CustomControls.ColumnHeaderEx();
         this.label4 = new System.Windows.Forms.Label();
         this.mPowerManagementGrpBox.SuspendLayout();
         this.mOverridesGrpBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // mPowerManagementGrpBox
         // 
         this.mPowerManagementGrpBox.Controls.Add(this.label5);
         this.mPowerManagementGrpBox.Controls.Add(this.mInstructionLabel);
         this.mPowerManagementGrpBox.Controls.Add(this.label3);
         this.mPowerManagementGrpBox.Controls.Add(this.mAutomaticRadioBtn);
         this.mPowerManagementGrpBox.Controls.Add(this.label2);
         this.mPowerManagementGrpBox.Controls.Add(this.mManualRadioBtn);
         this.mPowerManagementGrpBox.Controls.Add(this.label1);
         this.mPowerManagementGrpBox.Controls.Add(this.mOffRadioBtn);
         resources.ApplyResources(this.mPowerManagementGrpBox, "mPowerManagementGrpBox");
         this.mPowerManagementGrpBox.Name = "mPowerManagementGrpBox";
         this.mPowerManagementGrpBox.TabStop = false;
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // mInstructionLabel
         // 
         resources.ApplyResources(this.mInstructionLabel, "mInstructionLabel");
         this.mInstructionLabel.Name = "mInstructionLabel";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // mAutomaticRadioBtn
         // 
         resources.ApplyResources(this.mAutomaticRadioBtn, "mAutomaticRadioBtn");
         this.mAutomaticRadioBtn.Name = "mAutomaticRadioBtn";
         this.mAutomaticRadioBtn.TabStop = true;
         this.mAutomaticRadioBtn.UseVisualStyleBackColor = true;
         this.mAutomaticRadioBtn.CheckedChanged += new System.EventHandler(this.mAutomaticRadioBtn_CheckedChanged);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // mManualRadioBtn
         // 
         resources.ApplyResources(this.mManualRadioBtn, "mManualRadioBtn");
         this.mManualRadioBtn.Name = "mManualRadioBtn";
         this.mManualRadioBtn.TabStop = true;
         this.mManualRadioBtn.UseVisualStyleBackColor = true;
         this.mManualRadioBtn.CheckedChanged += new System.EventHandler(this.mManualRadioBtn_CheckedChanged);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mOffRadioBtn
         // 
         resources.ApplyResources(this.mOffRadioBtn, "mOffRadioBtn");
         this.mOffRadioBtn.Checked = true;
         this.mOffRadioBtn.Name = "mOffRadioBtn";
         this.mOffRadioBtn.TabStop = true;
         this.mOffRadioBtn.UseVisualStyleBackColor = true;
         this.mOffRadioBtn.CheckedChanged += new System.EventHandler(this.mOffRadioBtn_CheckedChanged);
         // 
         // mOverridesGrpBox
         // 
         this.mOverridesGrpBox.Controls.Add(this.mHostList);
         this.mOverridesGrpBox.Controls.Add(this.label4);
         resources.ApplyResources(this.mOverridesGrpBox, "mOverridesGrpBox");
         this.mOverridesGrpBox.Name = "mOverridesGrpBox";
         this.mOverridesGrpBox.TabStop = false;
         // 
         // mHostList
         // 
         this.mHostList.AntiAliasedText = false;
         this.mHostList.ApplyMultiSelectionChanges = false;
         this.mHostList.AutoResizeVertical = false;
         this.mHostList.AutoSizeLastCol = false;
         this.mHostList.CacheFilteredItems = false;
         this.mHostList.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.mHostList.CenterDraw = true;
         this.mHostList.ChangeSelectionOnRightClick = true;
         this.mHostList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mHostColumn,
            this.mPowerManagementColumn});
         this.mHostList.ColumnsEx.Add(this.mHostColumn);
         this.mHostList.ColumnsEx.Add(this.mPowerManagementColumn);
         this.mHostList.DefaultFilterColumns = null;
         this.mHostList.DefaultImageColumn = 0;
         this.mHostList.DefaultImageColumnIndex = -1;
         this.mHostList.DefaultInlineEditColumnIndex = -1;
         this.mHostList.DefaultShowFiltering = false;
         this.mHostList.DesignProp = true;
         this.mHostList.DisplayMessage = "";
         this.mHostList.DoubleBuffer = true;
         this.mHostList.DrawGrid = false;
         this.mHostList.EnableContextMenu = true;
         this.mHostList.EnableDelete = false;
         this.mHostList.EnableDrag = true;
         this.mHostList.EnableRename = true;
         this.mHostList.EnableSetRedraw = true;
         this.mHostList.EnableShowInView = false;
         this.mHostList.EnableShowInViewColor = false;
         this.mHostList.EnableSubitemSelection = false;
         this.mHostList.EndDrag = false;
         this.mHostList.EndTrack = false;
         this.mHostList.EscapeEdit = false;
         this.mHostList.FullRowSelect = true;
         this.mHostList.HasEmbeddedControls = false;
         this.mHostList.HeaderColumnsWidthProp = "";
         this.mHostList.HeaderControlHeight = 17;
         this.mHostList.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Custom2003;
         this.mHostList.InitialExpandState = true;
         this.mHostList.InsertItems = false;
         this.mHostList.IntegralHeight = false;
         this.mHostList.ItemHeight = 17;
         this.mHostList.Loading = false;
         resources.ApplyResources(this.mHostList, "mHostList");
         this.mHostList.MaxLengthInlineEditing = 80;
         this.mHostList.Name = "mHostList";
         this.mHostList.RemovingItems = false;
         this.mHostList.SavePropWhenDestroyed = false;
         this.mHostList.SavePropWhenModified = true;
         this.mHostList.ShowLines = false;
         this.mHostList.SortedColumnProp = "";
         this.mHostList.SubitemSelectionIndex = -1;
         this.mHostList.UseCompatibleStateImageBehavior = false;
         this.mHostList.UseHeaderFont = true;
         this.mHostList.View = System.Windows.Forms.View.Details;
         // 
         // mHostColumn
         // 
         resources.ApplyResources(this.mHostColumn, "mHostColumn");
         this.mHostColumn.CheckBoxImage = null;
         this.mHostColumn.CollapseExpandImage = null;
         this.mHostColumn.ColumnImage = null;
         this.mHostColumn.ColumnImageEx = null;
         this.mHostColumn.HeaderImage = null;
         this.mHostColumn.RadioButtonImage = null;
         // 
         // mPowerManagementColumn
         // 
         resources.ApplyResources(this.mPowerManagementColumn, "mPowerManagementColumn");
         this.mPowerManagementColumn.CheckBoxImage = null;
         this.mPowerManagementColumn.CollapseExpandImage = null;
         this.mPowerManagementColumn.ColumnImage = null;
         this.mPowerManagementColumn.ColumnImageEx = null;
         this.mPowerManagementColumn.HeaderImage = null;
         this.mPowerManagementColumn.RadioButtonImage = null;
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mOverridesGrpBox);
         this.Controls.Add(this.mPowerManagementGrpBox);
         this.Name = "ClusterDrsPowerManagementControl";
         this.mPowerManagementGrpBox.ResumeLayout(false);
         this.mPowerManagementGrpBox.PerformLayout();
         this.mOverridesGrpBox.ResumeLayout(false);
         this.mOverridesGrpBox.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion
   }
}

/*
 * Shows a cluster's recommendations in one pane and its action history in another, split by a
 * splitter, and keeps both current from property-collector updates. When the managed object is
 * refreshed, a filter is created on the cluster's Recommendation and ActionHistory properties.
 * OnUpdates then routes each changed value by its runtime type to the matching pane. Each pane's
 * placeholder label is shown only while its array is empty.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using EvteTo.CustomControls;
using VirtualInfrastructure;
using static Vmomi.Core.PropertyCollector;
using Vmomi.Cluster;

namespace VpxClient.Cluster.Migration {
   public class MigrationView : VpxClientCommon.ViewData {
      private System.ComponentModel.Container components = null;
      private Label staticNoMigrationRecommendations;
      private Label staticNoMigrations;
      private MigrationHistoryView mMigrationHistoryView;
      private Panel panel1;
      private Splitter splitter1;
      private Panel panel2;
      private Label label2;
      private DRSRecommendationView mDRSRecommendationView;
      private Label label1;

      private Vmomi.ClusterComputeResource mCluster;
      public MigrationView() {
         InitializeComponent();
      }

      protected override void RefreshManagedObjectRelatedData() {
         // The as cast leaves mCluster null when the managed object is not a cluster, and that
         // null is then passed to CreateFilter and InitializeSettings.
         mCluster = ManagedObject as Vmomi.ClusterComputeResource;
         var pathArray = new PropertyPathArray();
         pathArray.Append(VmomiSupport.MetaTypes.Vmomi.ClusterComputeResource.PropertyPath.Recommendation);
         pathArray.Append(VmomiSupport.MetaTypes.Vmomi.ClusterComputeResource.PropertyPath.ActionHistory);
         // Both property paths go into one filter, which OnUpdates relies on by reading only the
         // first filter update.
         CreateFilter(mCluster, pathArray);
         mDRSRecommendationView.InitializeSettings(mCluster);
         base.RefreshManagedObjectRelatedData();
      }

      /// <summary>
      /// Drops the cluster reference when the view detaches; the next refresh sets it again.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData() {
         mCluster = null;
         base.CleanupManagedObjectRelatedData();
      }

      protected override void OnUpdates(FilterUpdateArray fUpdates) {
         VpxDebug.Assert(fUpdates.Count == 1, "Assume that there is only one filter.");
         ObjectUpdateArray ouArray = fUpdates[0].ObjectSet;
         foreach (ObjectUpdate ou in ouArray) {

            foreach (Change change in ou.ChangeSet) {
               // Changes whose value is null or of any other type are ignored, so a change that
               // carries no value leaves both panes as they were.
               if ((change.Val as Vmomi.Cluster.RecommendationArray) != null) {
                  SetRecommendations((Vmomi.Cluster.RecommendationArray)change.Val);
               } else if ((change.Val as Vmomi.Cluster.ActionHistoryArray) != null) {
                  SetMigrationHistory((Vmomi.Cluster.ActionHistoryArray)change.Val);
               }
            }
         }
      }

      private void SetRecommendations(Vmomi.Cluster.RecommendationArray Recommendations) {
         // An empty array is still handed to the child view before the placeholder label is shown.
         if (Recommendations.Count == 0) {
            mDRSRecommendationView.RecieveActions(Recommendations);
            staticNoMigrationRecommendations.Visible = true;
         } else {
            staticNoMigrationRecommendations.Visible = false;

            mDRSRecommendationView.RecieveActions(Recommendations);
         }
      }


      private void SetMigrationHistory(Vmomi.Cluster.ActionHistoryArray actionHistories) {
         // Follows the same pattern as SetRecommendations, for the history pane.
         if (actionHistories.Count == 0) {
            mMigrationHistoryView.AddItems(actionHistories);
            staticNoMigrations.Visible = true;
         } else {
            staticNoMigrations.Visible = false;
            mMigrationHistoryView.AddItems(actionHistories);
         }
      }

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrationView));
            this.staticNoMigrationRecommendations = new System.Windows.Forms.Label();
            this.staticNoMigrations = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.mDRSRecommendationView = new VpxClient.Cluster.Migration.DRSRecommendationView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.mMigrationHistoryView = new VpxClient.Cluster.Migration.MigrationHistoryView();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // staticNoMigrationRecommendations
            // 
            resources.ApplyResources(this.staticNoMigrationRecommendations, "staticNoMigrationRecommendations");
            this.staticNoMigrationRecommendations.Name = "staticNoMigrationRecommendations";
            // 
            // staticNoMigrations
            // 
            resources.ApplyResources(this.staticNoMigrations, "staticNoMigrations");
            this.staticNoMigrations.Name = "staticNoMigrations";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.staticNoMigrationRecommendations);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.mDRSRecommendationView);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mDRSRecommendationView
            // 
            resources.ApplyResources(this.mDRSRecommendationView, "mDRSRecommendationView");
            this.mDRSRecommendationView.MinimumSize = new System.Drawing.Size(583, 168);
            this.mDRSRecommendationView.Name = "mDRSRecommendationView";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.staticNoMigrations);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.mMigrationHistoryView);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mMigrationHistoryView
            // 
            this.mMigrationHistoryView.Active = false;
            resources.ApplyResources(this.mMigrationHistoryView, "mMigrationHistoryView");
            this.mMigrationHistoryView.AutoArrangeButtons = true;
            this.mMigrationHistoryView.BackColor = System.Drawing.SystemColors.Control;
            this.mMigrationHistoryView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.mMigrationHistoryView.BottomSeparator = false;
            this.mMigrationHistoryView.ButtonsStartPosition = new System.Drawing.Point(4, 6);
            this.mMigrationHistoryView.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.UI;
            this.mMigrationHistoryView.CanHideToolbar = true;
            this.mMigrationHistoryView.CanShowButtonsTextOptions = true;
            this.mMigrationHistoryView.ControlIndex = 0;
            this.mMigrationHistoryView.DockPaddingExtend = 6;
            this.mMigrationHistoryView.GapBetweenButtons = 4;
            this.mMigrationHistoryView.HasBorder = false;
            this.mMigrationHistoryView.InsertControl = false;
            this.mMigrationHistoryView.LeftSeparator = false;
            this.mMigrationHistoryView.Name = "mMigrationHistoryView";
            this.mMigrationHistoryView.RightSeparator = false;
            this.mMigrationHistoryView.Serializable = false;
            this.mMigrationHistoryView.SlidingBtnText = "";
            this.mMigrationHistoryView.StyleEx = ((long)(0));
            this.mMigrationHistoryView.TabStyleButtons = false;
            this.mMigrationHistoryView.ToolbarProp = "";
            this.mMigrationHistoryView.TopSeparator = false;
            this.mMigrationHistoryView.ViewID = EvteTo.CustomControls.ViewID.Dummy;
            this.mMigrationHistoryView.ViewType = EvteTo.CustomControls.ViewType.Multi;
            this.mMigrationHistoryView.VIService = null;
            // 
            // MigrationView
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "MigrationView";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

      }
      #endregion
   }
}

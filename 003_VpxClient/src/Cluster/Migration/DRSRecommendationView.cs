/*
 * Hosts a recommendation table for one cluster with apply, generate and override controls, and
 * keeps their enabled state in line with the user's apply privilege. InitializeSettings must run
 * first: it stores the cluster and checks the privilege that RecieveActions and the check handler
 * read. RecieveActions loads a recommendation array and resets override mode; Apply sends the
 * checked rows to the cluster, and Generate flushes the table and asks for fresh recommendations.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common.Controls;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.Migration
{
   /// <summary>
   /// Summary description for DRSRecommendationView.
   /// </summary>
   public class DRSRecommendationView : System.Windows.Forms.UserControl
   {
      private Vmomi.ClusterComputeResource mCluster;
      /// <summary>
      /// Set only in InitializeSettings; while false, the apply button and override checkbox stay
      /// disabled after each RecieveActions call, and table checks leave the button alone.
      /// </summary>
      private bool mHasApplyPrivilege;
      private const int LINK_BEGIN_INDEX = 22;
      private const int LINK_LENGTH = 15;
      
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private RecommendationTable mRecTable;
      private System.Windows.Forms.Label mPriorityLabel;
      private System.Windows.Forms.Label mRecommendationLabel;
      private System.Windows.Forms.Label mApplyLabel;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox mOverrideCheckbox;
      private System.Windows.Forms.Button mApplyButton;
      private System.Windows.Forms.Button mGenerateButton;

      public DRSRecommendationView()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         mCluster = null;

         mRecTable.ItemCheckChanged += new ItemCheckChangedEventHandler( RecTable_ItemCheckChanged );
      }

      private void RecTable_ItemCheckChanged( object sender, EventArgs args )
      {
         // Without the privilege, the button keeps the disabled state RecieveActions gave it,
         // whatever is checked.
         if ( mHasApplyPrivilege )
         {
            mApplyButton.Enabled = mRecTable.IsAnyRecommendationChecked();
         }
      }
      
      public void InitializeSettings( ManagedObject obj )
      {
         mOverrideCheckbox.Checked = false;
               
         // required to invoke methods on cluster object (QueryRecommendations,
         // ApplyRecommendations).  Routed to DrsImpl object.
         mCluster = (Vmomi.ClusterComputeResource) obj;
         mHasApplyPrivilege = Helper.CheckPrivilegeOnEntity( mCluster, VmomiSupport.PrivilegeIds.Resource.ApplyRecommendation );
      }

      public void RecieveActions( Vmomi.Cluster.RecommendationArray recArr )
      {
         mRecTable.FillRecommendationTable( recArr );
         
         // With no recommendations there is nothing to apply or override, so both controls are
         // disabled whatever the privilege.
         if ( recArr.Count > 0 )
         {
            mRecTable.EnableOverrideMode( false );
            // Unchecking raises CheckedChanged when the box was checked, which calls
            // EnableOverrideMode(false) again through the handler.
            mOverrideCheckbox.Checked = false;
            mApplyButton.Enabled = mHasApplyPrivilege;
            mOverrideCheckbox.Enabled = mHasApplyPrivilege;     
         }
         else
         {
            mApplyButton.Enabled = false;
            mOverrideCheckbox.Enabled = false;
            mOverrideCheckbox.Checked = false;
         }
      }

      void mOverrideCheckbox_CheckedChanged(object sender, System.EventArgs e)
      {
         mRecTable.EnableOverrideMode( mOverrideCheckbox.Checked );
      }

      private void mApplyButton_Click( object sender, System.EventArgs e )
      {
         // After a successful apply the button stays disabled until RecieveActions or a check
         // change enables it again.
         mApplyButton.Enabled = false; // avoid double clicks

         // gather checked recommendation strs for apply
         try
         {
            mRecTable.ApplyCheckedRecommendations( mCluster );
         }
         catch ( Vmomi.Fault.InvalidArgument )
         {
            // An InvalidArgument fault from the apply is shown as a stale-recommendation error;
            // other exception types are not caught here.
            DialogBox.ShowError( "Cluster.Migration.DRSRecommendationView.StaleRecommendations" );
         }
      }

      private void mGenerateButton_Click( object sender, System.EventArgs e )
      {
         // Does nothing until InitializeSettings has set a cluster.
         if ( mCluster != null )
         {
            mRecTable.FlushRecommendations();
            VpxClient.Common.UiCommands.Cluster.RefreshRecommendations( mCluster );
         }
      }

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DRSRecommendationView));
        this.mPriorityLabel = new System.Windows.Forms.Label();
        this.mRecommendationLabel = new System.Windows.Forms.Label();
        this.mApplyLabel = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.mOverrideCheckbox = new System.Windows.Forms.CheckBox();
        this.mApplyButton = new System.Windows.Forms.Button();
        this.mGenerateButton = new System.Windows.Forms.Button();
        this.mRecTable = new VpxClient.Cluster.Migration.RecommendationTable();
        this.SuspendLayout();
        // 
        // mPriorityLabel
        // 
        this.mPriorityLabel.BackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.mPriorityLabel, "mPriorityLabel");
        this.mPriorityLabel.Name = "mPriorityLabel";
        // 
        // mRecommendationLabel
        // 
        this.mRecommendationLabel.BackColor = System.Drawing.Color.Transparent;
        resources.ApplyResources(this.mRecommendationLabel, "mRecommendationLabel");
        this.mRecommendationLabel.Name = "mRecommendationLabel";
        // 
        // mApplyLabel
        // 
        resources.ApplyResources(this.mApplyLabel, "mApplyLabel");
        this.mApplyLabel.BackColor = System.Drawing.Color.Transparent;
        this.mApplyLabel.Name = "mApplyLabel";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.BackColor = System.Drawing.Color.Transparent;
        this.label1.Name = "label1";
        // 
        // mOverrideCheckbox
        // 
        resources.ApplyResources(this.mOverrideCheckbox, "mOverrideCheckbox");
        this.mOverrideCheckbox.Name = "mOverrideCheckbox";
        this.mOverrideCheckbox.UseVisualStyleBackColor = true;
        this.mOverrideCheckbox.CheckedChanged += new System.EventHandler(this.mOverrideCheckbox_CheckedChanged);
        // 
        // mApplyButton
        // 
        resources.ApplyResources(this.mApplyButton, "mApplyButton");
        this.mApplyButton.BackColor = System.Drawing.SystemColors.Control;
        this.mApplyButton.Name = "mApplyButton";
        this.mApplyButton.UseVisualStyleBackColor = false;
        this.mApplyButton.Click += new System.EventHandler(this.mApplyButton_Click);
        // 
        // mGenerateButton
        // 
        resources.ApplyResources(this.mGenerateButton, "mGenerateButton");
        this.mGenerateButton.BackColor = System.Drawing.SystemColors.Control;
        this.mGenerateButton.Name = "mGenerateButton";
        this.mGenerateButton.UseVisualStyleBackColor = true;
        this.mGenerateButton.Click += new System.EventHandler(this.mGenerateButton_Click);
        // 
        // mRecTable
        // 
        resources.ApplyResources(this.mRecTable, "mRecTable");
        this.mRecTable.BackColor = System.Drawing.Color.White;
        this.mRecTable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.mRecTable.MinimumSize = new System.Drawing.Size(583, 100);
        this.mRecTable.Name = "mRecTable";
        this.mRecTable.SingleSelect = false;
        // 
        // DRSRecommendationView
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.mGenerateButton);
        this.Controls.Add(this.mApplyLabel);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.mApplyButton);
        this.Controls.Add(this.mOverrideCheckbox);
        this.Controls.Add(this.mRecommendationLabel);
        this.Controls.Add(this.mPriorityLabel);
        this.Controls.Add(this.mRecTable);
        this.MinimumSize = new System.Drawing.Size(583, 168);
        this.Name = "DRSRecommendationView";
        this.ResumeLayout(false);
        this.PerformLayout();

      }
      #endregion
   }
}

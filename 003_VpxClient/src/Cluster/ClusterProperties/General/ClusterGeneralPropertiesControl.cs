/*
 * General settings page with a cluster name box and DAS and DRS enable check boxes, all tied to
 * the shared cluster editor. Attach supplies the editor and binding waits until OnLoad, so Attach
 * must be called first. ClusterName hands the raw typed name to the dialog's OK check.
 */
using System;
using System.Windows.Forms;
using VpxClientCommon.Util;
using Vmomi;
using VirtualInfrastructure;
using VmomiSupport;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.Common;
using VpxClient.Cluster.ClusterProperties.DRS;
using VpxClient.Cluster.ClusterProperties.DRS.Rules;
using VpxClient.Cluster.ClusterProperties.DAS;
using VpxClient.Common.ControlBinding;
using VpxClient.Cluster.NewClusterWizard;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.Cluster.ClusterProperties.General
{
   internal class ClusterGeneralPropertiesControl 
      : System.Windows.Forms.UserControl
   {
      #region Variables
      /// <summary>
      /// Set by Attach; OnLoad asserts that it is present.
      /// </summary>
      IClusterEditor mClusterEditor ;
      /// <summary>
      /// Holds the bindings that OnLoad makes between editor values and controls.
      /// </summary>
      ControlBinder mControlBinder = new ControlBinder ();
      System.Windows.Forms.GroupBox mClusterNameGroupBox;
      System.Windows.Forms.TextBox mClusterNameTextBox;
      System.Windows.Forms.GroupBox mClusterFeaturesGroupBox;
      private System.Windows.Forms.Label mStaticEnableDasLabel;
      private System.Windows.Forms.CheckBox mEnableDasCheckBox;
      private System.Windows.Forms.Label mStaticEnableDrsLabel;
      private System.Windows.Forms.CheckBox mEnableDrsCheckBox;
      #endregion

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      #region Constructor, destructor
      public ClusterGeneralPropertiesControl()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
         // Replaces the text the designer applied from resources with the localized DRS
         // description; the DAS label keeps its designer text.
         mStaticEnableDrsLabel.Text = VpxClient.Common.Localization.Resource.GetString ("Cluster.Drs.Description");
      }
      #endregion
      #region Public
      public void Attach ( IClusterEditor clusterEditor )
      {
         VpxDebug.Assert (null != clusterEditor);
         mClusterEditor = clusterEditor ;
      }
      #endregion

      #region Private

      /// <summary>
      /// Binding waits until load because the editor arrives through Attach, after construction.
      /// </summary>
      protected override void OnLoad (  EventArgs e  )
      {
         base.OnLoad (e);
         VpxDebug.Assert (null != mClusterEditor);

         // These check boxes drive the same EnableService objects whose StateChanged events the
         // editor form uses to rebuild its tree.
         mControlBinder.Bind (mClusterEditor.ClusterDasEditor.EnableService,
                              mEnableDasCheckBox);

         mControlBinder.Bind (mClusterEditor.ClusterDrsEditor.EnableService,
                              mEnableDrsCheckBox);

         mControlBinder.Bind (mClusterEditor.ClusterName, mClusterNameTextBox);
         Helper.SetMaxLength(mClusterNameTextBox);
      }

      /// <summary>
      /// Returns the text untrimmed; the OK handler trims it to detect an empty name.
      /// </summary>
      public String ClusterName
      {
         get
         {
            return mClusterNameTextBox.Text ;
         }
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClusterGeneralPropertiesControl));
			this.mClusterNameGroupBox = new System.Windows.Forms.GroupBox();
			this.mClusterNameTextBox = new System.Windows.Forms.TextBox();
			this.mClusterFeaturesGroupBox = new System.Windows.Forms.GroupBox();
			this.mStaticEnableDasLabel = new System.Windows.Forms.Label();
			this.mEnableDasCheckBox = new System.Windows.Forms.CheckBox();
			this.mStaticEnableDrsLabel = new System.Windows.Forms.Label();
			this.mEnableDrsCheckBox = new System.Windows.Forms.CheckBox();
			this.mClusterNameGroupBox.SuspendLayout();
			this.mClusterFeaturesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mClusterNameGroupBox
			// 
			resources.ApplyResources(this.mClusterNameGroupBox, "mClusterNameGroupBox");
			this.mClusterNameGroupBox.Controls.Add(this.mClusterNameTextBox);
			this.mClusterNameGroupBox.Name = "mClusterNameGroupBox";
			this.mClusterNameGroupBox.TabStop = false;
			// 
			// mClusterNameTextBox
			// 
			resources.ApplyResources(this.mClusterNameTextBox, "mClusterNameTextBox");
			this.mClusterNameTextBox.Name = "mClusterNameTextBox";
			// 
			// mClusterFeaturesGroupBox
			// 
			resources.ApplyResources(this.mClusterFeaturesGroupBox, "mClusterFeaturesGroupBox");
			this.mClusterFeaturesGroupBox.Controls.Add(this.mStaticEnableDasLabel);
			this.mClusterFeaturesGroupBox.Controls.Add(this.mEnableDasCheckBox);
			this.mClusterFeaturesGroupBox.Controls.Add(this.mStaticEnableDrsLabel);
			this.mClusterFeaturesGroupBox.Controls.Add(this.mEnableDrsCheckBox);
			this.mClusterFeaturesGroupBox.Name = "mClusterFeaturesGroupBox";
			this.mClusterFeaturesGroupBox.TabStop = false;
			// 
			// mStaticEnableDasLabel
			// 
			resources.ApplyResources(this.mStaticEnableDasLabel, "mStaticEnableDasLabel");
			this.mStaticEnableDasLabel.Name = "mStaticEnableDasLabel";
			// 
			// mEnableDasCheckBox
			// 
			resources.ApplyResources(this.mEnableDasCheckBox, "mEnableDasCheckBox");
			this.mEnableDasCheckBox.Name = "mEnableDasCheckBox";
			// 
			// mStaticEnableDrsLabel
			// 
			resources.ApplyResources(this.mStaticEnableDrsLabel, "mStaticEnableDrsLabel");
			this.mStaticEnableDrsLabel.Name = "mStaticEnableDrsLabel";
			// 
			// mEnableDrsCheckBox
			// 
			resources.ApplyResources(this.mEnableDrsCheckBox, "mEnableDrsCheckBox");
			this.mEnableDrsCheckBox.Name = "mEnableDrsCheckBox";
			// 
			// ClusterGeneralPropertiesControl
			// 
			this.Controls.Add(this.mClusterNameGroupBox);
			this.Controls.Add(this.mClusterFeaturesGroupBox);
			this.Name = "ClusterGeneralPropertiesControl";
			resources.ApplyResources(this, "$this");
			this.mClusterNameGroupBox.ResumeLayout(false);
			this.mClusterNameGroupBox.PerformLayout();
			this.mClusterFeaturesGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

      }
      #endregion


      #endregion

   }
}

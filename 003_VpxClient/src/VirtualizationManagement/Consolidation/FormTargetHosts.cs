/*
 * Shows a checklist of candidate targets, hosts and clusters, gathered from generated candidate
 * data, with every target checked and a capacity bar scaled to the candidates' total score. Only
 * the Boolean constructor loads data; it adds the images before filling the list so the image
 * indices exist, and builds the target list before displaying it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VpxClient.VirtualizationManagement.Consolidation {
   public class FormTargetHosts : Form {

      Vmomi.VirtualizationManager.CandidateDataArray mCandiates;
      List<Vmomi.VirtualizationManager.CandidateTarget> mTargets;
     
      /// <summary>
      /// Only creates the controls; no targets are loaded.
      /// </summary>
      public FormTargetHosts() {
         InitializeComponent();
      }

      public FormTargetHosts(Boolean foo) {
         InitializeComponent();
         InitImages();
         Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
         InitTargets();
         PopulateTargetList();
      }

      private void InitImages() {
         mListTargets.SmallImageList = new ImageList();
         mListTargets.SmallImageList.Images.Add(Common.Localization.Resource.GetImage("icons/host"));
         mListTargets.SmallImageList.Images.Add(Common.Localization.Resource.GetImage("icons/compute-resource"));
      }

      private void InitTargets() {
         mTargets = new List<Vmomi.VirtualizationManager.CandidateTarget>();
         mCandiates = Helpers.VirtualizationManager.GenerateCandidate("default_analysis");
         double capacity = 0;
         foreach (Vmomi.VirtualizationManager.CandidateData candidate in mCandiates) {
            capacity += (double)candidate.Score;
            foreach (Vmomi.VirtualizationManager.CandidateTarget target in candidate.Target) {
               // Contains compares with the target type's Equals, so targets shared by several
               // candidates are dropped only as far as that equality recognises them.
               if (!mTargets.Contains(target)) {
                  mTargets.Add(target);
               }
            }
         }
         // Convert.ToInt32 rounds the summed score to the nearest integer, halves to even: scores
         // 1.5 and 2.0 sum to 3.5 and give a maximum of 4. A sum beyond the Int32 range throws
         // OverflowException.
         mProgressCapacity.Maximum = Convert.ToInt32(capacity);
      }

      private void PopulateTargetList() {
         foreach (Vmomi.VirtualizationManager.CandidateTarget target in mTargets) {
            ListViewItem item = new ListViewItem(target.TargetName);
            // Cluster targets use image 1 and all others image 0, matching the order InitImages
            // adds them in.
            item.ImageIndex = (target.Target is Vmomi.ClusterComputeResource) ? 1 : 0;
            item.SubItems.Add(target.Capacity.ToString());
            item.Checked = true;
            item.Tag = target;
            mListTargets.Items.Add(item);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTargetHosts));
         this.mButtonHelp = new System.Windows.Forms.Button();
         this.mButtonConsolidate = new System.Windows.Forms.Button();
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.staticLabelHelp = new System.Windows.Forms.Label();
         this.mListTargets = new System.Windows.Forms.ListView();
         this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
         this.label1 = new System.Windows.Forms.Label();
         this.mProgressCapacity = new System.Windows.Forms.ProgressBar();
         this.SuspendLayout();
         // 
         // mButtonHelp
         // 
         resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
         this.mButtonHelp.Name = "mButtonHelp";
         this.mButtonHelp.UseVisualStyleBackColor = true;
         // 
         // mButtonConsolidate
         // 
         resources.ApplyResources(this.mButtonConsolidate, "mButtonConsolidate");
         this.mButtonConsolidate.Name = "mButtonConsolidate";
         this.mButtonConsolidate.UseVisualStyleBackColor = true;
         // 
         // mButtonCancel
         // 
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         this.mButtonCancel.UseVisualStyleBackColor = true;
         // 
         // staticLabelHelp
         // 
         resources.ApplyResources(this.staticLabelHelp, "staticLabelHelp");
         this.staticLabelHelp.Name = "staticLabelHelp";
         // 
         // mListTargets
         // 
         this.mListTargets.CheckBoxes = true;
         this.mListTargets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
         resources.ApplyResources(this.mListTargets, "mListTargets");
         this.mListTargets.Name = "mListTargets";
         this.mListTargets.UseCompatibleStateImageBehavior = false;
         this.mListTargets.View = System.Windows.Forms.View.Details;
         // 
         // columnHeader1
         // 
         resources.ApplyResources(this.columnHeader1, "columnHeader1");
         // 
         // columnHeader2
         // 
         resources.ApplyResources(this.columnHeader2, "columnHeader2");
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mProgressCapacity
         // 
         resources.ApplyResources(this.mProgressCapacity, "mProgressCapacity");
         this.mProgressCapacity.Name = "mProgressCapacity";
         // 
         // FormTargetHosts
         // 
         this.AcceptButton = this.mButtonConsolidate;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mButtonCancel;
         this.Controls.Add(this.mProgressCapacity);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.mListTargets);
         this.Controls.Add(this.staticLabelHelp);
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.mButtonConsolidate);
         this.Controls.Add(this.mButtonHelp);
         this.Name = "FormTargetHosts";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      private IContainer components = null;
      private Button mButtonHelp;
      private Button mButtonConsolidate;
      private Button mButtonCancel;
      private Label staticLabelHelp;
      private ListView mListTargets;
      private ColumnHeader columnHeader1;
      private ColumnHeader columnHeader2;
      private Label label1;
      private ProgressBar mProgressCapacity;
   }
}

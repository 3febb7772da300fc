/*
 * Defines a host configuration page whose layout InitializeComponent builds from localized
 * resources: a line header with reconfigure and view links, a dotted sub-header, and location and
 * policy summary rows that start as "--". Managed-object binding and update delivery come from
 * HostConfigPage. The page also reports whether the current user may change host memory
 * configuration on the bound object.
 */
using System ;
using System.ComponentModel ;
using System.Drawing ;
using System.Windows.Forms ;
using Vim = Vmomi ;
using Vmomi;
using Vmomi.Core;

using VpxClient;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using VpxClient.Common;

namespace VpxClient.HostConfig {
	/// <summary>
	/// Summary description for HostLocker.
	/// </summary>
	public class HostLocker : HostConfigPage {
     /// <summary>
     /// False whenever no managed object is bound; otherwise the object is cast to ManagedEntity
     /// and checked for the host memory configuration privilege.
     /// </summary>
     public bool HasModifyPrivilege {
        get {
           return (this.ManagedObject != null 
               && Helper.CheckPrivilegeOnEntity(this.ManagedObject as Vmomi.ManagedEntity, 
                                   VmomiSupport.PrivilegeIds.Host.Config.Memory));
         }
      }

      #region UI components
      private HeaderLabel headerLabel1;
      private LinkButton mReconfigureBtn;
      private LinkButton mViewBtn;
      private HeaderLabel headerLabel2;
      private ConfigSummaryRow mRowLocation;
      private ConfigSummaryRow mRowPolicy;
      #endregion
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Creates the HostLocker.
      /// </summary>
      public HostLocker() {
         InitializeComponent();
         // Must run after InitializeComponent, because only then has the size been set from the
         // resources; that laid-out size becomes the page's minimum size.
         this.mMinSize = this.Size;
      }

      protected override void RefreshManagedObjectRelatedData()      {
         base.RefreshManagedObjectRelatedData() ;
      }

      /// <summary>
      /// Cleans up the datasource reference.
      /// </summary>
      protected override void CleanupManagedObjectRelatedData() {
         base.CleanupManagedObjectRelatedData();
      }

      #region VMASingleton member
      protected override void OnUpdates(PropertyCollector.FilterUpdateArray fUpdates)
      {
         foreach (PropertyCollector.FilterUpdate update in fUpdates)
         {
            PropertyCollector.ObjectUpdateArray oCs = update.ObjectSet;
         }
      }
      #endregion

      private void UpdatePage() {
      }

      #region "Dispose"
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing) {
         // Designer components are released only on explicit disposal, not from a finalizer; the
         // base class is disposed in both cases.
         if (disposing) {
            if (components != null) {
               components.Dispose ();
            }
         }
         base.Dispose(disposing);
      }
      #endregion

       #region Component Designer generated code
       /// <summary>
       /// Required method for Designer support - do not modify
       /// the contents of this method with the code editor.
       /// </summary>
       private void InitializeComponent() {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HostLocker));
           this.headerLabel1 = new VpxClient.HeaderLabel();
           this.mReconfigureBtn = new VpxClient.HostConfig.LinkButton();
           this.mViewBtn = new VpxClient.HostConfig.LinkButton();
           this.headerLabel2 = new VpxClient.HeaderLabel();
           this.mRowLocation = new VpxClient.HostConfig.ConfigSummaryRow();
           this.mRowPolicy = new VpxClient.HostConfig.ConfigSummaryRow();
           this.SuspendLayout();
           // 
           // headerLabel1
           // 
           resources.ApplyResources(this.headerLabel1, "headerLabel1");
           this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
           this.headerLabel1.Closed = false;
           this.headerLabel1.Name = "headerLabel1";
           // 
           // mReconfigureBtn
           // 
           resources.ApplyResources(this.mReconfigureBtn, "mReconfigureBtn");
           this.mReconfigureBtn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
           this.mReconfigureBtn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
           this.mReconfigureBtn.Name = "mReconfigureBtn";
           this.mReconfigureBtn.TabStop = true;
           this.mReconfigureBtn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
           this.mReconfigureBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mReconfigureBtn_LinkClicked);
           // 
           // mViewBtn
           // 
           resources.ApplyResources(this.mViewBtn, "mViewBtn");
           this.mViewBtn.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
           this.mViewBtn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
           this.mViewBtn.Name = "mViewBtn";
           this.mViewBtn.TabStop = true;
           this.mViewBtn.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
           this.mViewBtn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mViewBtn_LinkClicked);
           // 
           // headerLabel2
           // 
           resources.ApplyResources(this.headerLabel2, "headerLabel2");
           this.headerLabel2.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
           this.headerLabel2.Closed = false;
           this.headerLabel2.Name = "headerLabel2";
           // 
           // mRowLocation
           // 
           resources.ApplyResources(this.mRowLocation, "mRowLocation");
           this.mRowLocation.Name = "mRowLocation";
           this.mRowLocation.RowValue = "--";
           // 
           // mRowPolicy
           // 
           resources.ApplyResources(this.mRowPolicy, "mRowPolicy");
           this.mRowPolicy.Name = "mRowPolicy";
           this.mRowPolicy.RowValue = "--";
           // 
           // HostLocker
           // 
           this.Controls.Add(this.mRowPolicy);
           this.Controls.Add(this.mRowLocation);
           this.Controls.Add(this.headerLabel2);
           this.Controls.Add(this.mViewBtn);
           this.Controls.Add(this.mReconfigureBtn);
           this.Controls.Add(this.headerLabel1);
           this.Name = "HostLocker";
           resources.ApplyResources(this, "$this");
           this.ResumeLayout(false);

      }
      #endregion

       private void mReconfigureBtn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
       }

       private void mViewBtn_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
       }
   }
}

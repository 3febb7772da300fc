/*
 * Read-only OVF import page that shows the VM's ID, the download size, the total disk capacity and
 * the annotation text. On each activation it sums the byte sizes of the envelope's referenced
 * files, using a file's estimated size when the exact size is missing. It reports the total in
 * whole megabytes, worded as an estimate if any estimate was used, or as unknown if any file has
 * neither size. Disk capacity is summed over the disk section, which counts as empty when absent.
 * The two size labels are then copied into the wizard summary.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure.Ovf;

namespace VpxClient.VMConfig
{
   public class NWzImportDetailsPage : TocWzPage
   {
      public NWzImportDetailsPage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         mNWz = (NWz) myBoss;

         mTitle = Resource.GetString("NWz.ImportDetailsPage.Title");
         mSubtitle = Resource.GetString("NWz.ImportDetailsPage.Subtitle");
         mTocEntry = Resource.GetString("NWz.ImportDetailsPage.TOCentry");
         mPageContextID = 1218;
      }

      public override void OnActivate()
      {
         VpxDebug.Assert(mNWz.OvfImportVm != null);
         OvfVm ovfVm = mNWz.OvfImportVm;

         List<OvfFile> fileList = mNWz.OvfImportEnvelope.References.Files;

         mNameLabel.Text = ovfVm.ID;

         // Bytes are summed here and later integer-divided by 1,048,576, so 3,500,000 bytes shows
         // as 3 MB, and any total under 1 MB uses the "small" text.
         long downloadSizeHack = 0;
         bool hasNull = false;
         bool hasEstimate = false;
         foreach (OvfFile ovfFile in fileList)
         {
            if (ovfFile.Size != null)
            {
               downloadSizeHack += ovfFile.Size.Value;
            }
            else if (ovfFile.EstSize != null)
            {
               downloadSizeHack += ovfFile.EstSize.Value;
               hasEstimate = true;
            }
            else
            {
               hasNull = true;
            }
         }
         // One file with neither size makes the whole total unknown, even if every other file has
         // a size.
         if (hasNull)
         {
            mDownloadSizeLabel.Text = Resource.GetString("NWz.ImportDetailsPage.UnknownSize");
         }
         else if (hasEstimate)
         {
            downloadSizeHack /= 1024 * 1024;
            if (downloadSizeHack < 1)
            {
               mDownloadSizeLabel.Text = Resource.GetString("NWz.ImportDetailsPage.SmallEstimatedSize");
            }
            else
            {
               mDownloadSizeLabel.Text = String.Format(Resource.GetString("NWz.ImportDetailsPage.EstimatedSize"),downloadSizeHack);
            }
         }
         else
         {
            downloadSizeHack /= 1024 * 1024;
            if (downloadSizeHack < 1)
            {
               mDownloadSizeLabel.Text = Resource.GetString("NWz.ImportDetailsPage.SmallDownloadSize");
            }
            else
            {
               mDownloadSizeLabel.Text = String.Format(Resource.GetString("NWz.ImportDetailsPage.DownloadSize"),downloadSizeHack);
            }
         }

         long sizeOnDiskHack = 0;
         // With no disk section, an empty list is used, so the total is 0 and the small
         // size-on-disk text is shown.
         List<OvfVirtualDisk> disks = mNWz.OvfImportEnvelope.DiskSection != null ? mNWz.OvfImportEnvelope.DiskSection.Disks : new List<OvfVirtualDisk>();
         foreach (OvfVirtualDisk disk in disks)
         {
            sizeOnDiskHack += disk.Capacity;
         }

         // Same megabyte conversion as the download size, for example 10,737,418,240 bytes becomes
         // 10240.
         sizeOnDiskHack /= 1024 * 1024;
         if (sizeOnDiskHack < 1)
         {
            mSizeOndiskLabel.Text = Resource.GetString("NWz.ImportDetailsPage.SmallSizeOnDisk");
         }
         else
         {
            mSizeOndiskLabel.Text = String.Format(Resource.GetString("NWz.ImportDetailsPage.SizeOnDisk"),sizeOnDiskHack);
         }

         if (ovfVm.AnnotationSection != null)
         {
            mDescriptionLabel.Text = ovfVm.AnnotationSection.Annotation;
         }
         else
         {
            // Cleared explicitly so text from an earlier activation does not remain.
            mDescriptionLabel.Text = "";
         }

         // The page holds only labels, so focus is handed to the wizard through FocusNext.
         mNWz.FocusNext();
      }

      #region Summary
      /// <summary>
      /// Copies each static caption with its computed value, so the rows reflect the last
      /// OnActivate.
      /// </summary>
      public override void AddSummaryItems(ListView list)
      {
         ListViewItem item;

         item = new ListViewItem(staticDownloadSizeLabel.Text);
         item.SubItems.Add(mDownloadSizeLabel.Text);
         list.Items.Add(item);

         item = new ListViewItem(staticSizeOnDiskLabel.Text);
         item.SubItems.Add(mSizeOndiskLabel.Text);
         list.Items.Add(item);
      }

      #endregion

      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
		
      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzImportDetailsPage));
         this.staticNameLabel = new System.Windows.Forms.Label();
         this.staticDescriptionLabel = new System.Windows.Forms.Label();
         this.staticDownloadSizeLabel = new System.Windows.Forms.Label();
         this.staticSizeOnDiskLabel = new System.Windows.Forms.Label();
         this.mNameLabel = new System.Windows.Forms.Label();
         this.mDescriptionLabel = new System.Windows.Forms.Label();
         this.mDownloadSizeLabel = new System.Windows.Forms.Label();
         this.mSizeOndiskLabel = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // staticNameLabel
         // 
         resources.ApplyResources(this.staticNameLabel, "staticNameLabel");
         this.staticNameLabel.Name = "staticNameLabel";
         // 
         // staticDescriptionLabel
         // 
         resources.ApplyResources(this.staticDescriptionLabel, "staticDescriptionLabel");
         this.staticDescriptionLabel.Name = "staticDescriptionLabel";
         // 
         // staticDownloadSizeLabel
         // 
         resources.ApplyResources(this.staticDownloadSizeLabel, "staticDownloadSizeLabel");
         this.staticDownloadSizeLabel.Name = "staticDownloadSizeLabel";
         // 
         // staticSizeOnDiskLabel
         // 
         resources.ApplyResources(this.staticSizeOnDiskLabel, "staticSizeOnDiskLabel");
         this.staticSizeOnDiskLabel.Name = "staticSizeOnDiskLabel";
         // 
         // mNameLabel
         // 
         resources.ApplyResources(this.mNameLabel, "mNameLabel");
         this.mNameLabel.Name = "mNameLabel";
         // 
         // mDescriptionLabel
         // 
         resources.ApplyResources(this.mDescriptionLabel, "mDescriptionLabel");
         this.mDescriptionLabel.Name = "mDescriptionLabel";
         // 
         // mDownloadSizeLabel
         // 
         resources.ApplyResources(this.mDownloadSizeLabel, "mDownloadSizeLabel");
         this.mDownloadSizeLabel.Name = "mDownloadSizeLabel";
         // 
         // mSizeOndiskLabel
         // 
         resources.ApplyResources(this.mSizeOndiskLabel, "mSizeOndiskLabel");
         this.mSizeOndiskLabel.Name = "mSizeOndiskLabel";
         // 
         // NWzImportDetailsPage
         // 
         this.Controls.Add(this.mSizeOndiskLabel);
         this.Controls.Add(this.mDownloadSizeLabel);
         this.Controls.Add(this.mDescriptionLabel);
         this.Controls.Add(this.mNameLabel);
         this.Controls.Add(this.staticSizeOnDiskLabel);
         this.Controls.Add(this.staticDownloadSizeLabel);
         this.Controls.Add(this.staticDescriptionLabel);
         this.Controls.Add(this.staticNameLabel);
         this.Name = "NWzImportDetailsPage";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion
		
      #endregion
		
      private NWz mNWz;

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label staticNameLabel;
      private System.Windows.Forms.Label staticDescriptionLabel;
      private System.Windows.Forms.Label staticDownloadSizeLabel;
      private System.Windows.Forms.Label staticSizeOnDiskLabel;
      private System.Windows.Forms.Label mNameLabel;
      private System.Windows.Forms.Label mDescriptionLabel;
      private System.Windows.Forms.Label mDownloadSizeLabel;
      private System.Windows.Forms.Label mSizeOndiskLabel;
   }
}

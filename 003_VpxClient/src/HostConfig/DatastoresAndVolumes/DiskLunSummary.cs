/*
 * Shows the summary page of the add-datastore wizard, filling its labels from the
 * AddDatastoreWizard that owns it each time the page is activated. OnActivate picks one of three
 * layouts. A diagnostic partition hides the file-system panel. A new VMFS datastore shows its
 * block size and the maximum file size derived from it. Extending a datastore shows the existing
 * datastore's name and sizes plus a list of extents. For the extend case, PopulateExtents builds
 * one text line per old and new extent, and DrawExtentInfo replaces any earlier run-time labels in
 * the panel with fresh ones below mStaticExtent. Every case ends by passing a partition layout to
 * mDiskInfoControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using VirtualInfrastructure;
using VpxClientCommon.Util;
using Vmodl = Vmomi.Host;
using Resource = VpxClient.Common.Localization.Resource;
using Format = VpxClient.Common.Util.Format;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
	public class DiskLunSummary : VpxClientCommon.WizardFramework.TocWzPage
	{
      /// <summary>
      /// Every label added at run time for an extent or the total gets a name starting with this text.
      /// ClearAllExtents finds them by it, so no designer label name may start with it.
      /// </summary>
      private const string EXTENT_PREFIX = "Extent";
      
     
      
		private System.Windows.Forms.Label staticLayout;
		private System.Windows.Forms.Panel panelFileSystemProperties;
      private System.ComponentModel.Container components = null;
      private DiskInfoControl mDiskInfoControl;

      private System.Windows.Forms.Label label2; 
      private System.Windows.Forms.Label label4; 
      private System.Windows.Forms.Label label6; 
      private System.Windows.Forms.Label label7; 
      private System.Windows.Forms.Label label10; 
      private System.Windows.Forms.Label label11; 
      private System.Windows.Forms.Label label12; 
      private System.Windows.Forms.Label label13; 
		private System.Windows.Forms.Label mDatastoreNamelbl;
		private System.Windows.Forms.Label mFileSystemlbl;
		private System.Windows.Forms.Label mMaxFileSizelbl;
		private System.Windows.Forms.Label mBlockSizeLbl;
      private System.Windows.Forms.Label mStaticBlockSize;
      private System.Windows.Forms.Label mStaticMaxFileSz;
      private System.Windows.Forms.Label mStaticExtent;
      private System.Windows.Forms.Label mProposedLabel;
      /// <summary>
      /// Set only by the wizard constructor, whose cast throws InvalidCastException if the parent
      /// is not an AddDatastoreWizard; every other method reads the wizard state through it.
      /// </summary>
      private AddDatastoreWizard mParent;

      public DiskLunSummary(VpxClientCommon.WizardFramework.TocWizard parent) : base(parent)
		{
         InitializeComponent();
         // This summary page sits at group depth 0, while DiskLunTypicalPropertiesPg uses 1.
         mGroupDepth = 0;
         mParent = (AddDatastoreWizard)parent;

         mTitle = Resource.GetString("DatastoreWiz.Summary.Title");
         // The subtitle is fixed once at construction, so IsAddExtent must already be set on the
         // wizard when this page is created.
         if (mParent.IsAddExtent)
            mSubtitle = Resource.GetString("DatastoreWiz.Summary.ExtentSubtitle");
         else
         mSubtitle = Resource.GetString("TocWizard.Summary.Subtitle");
         mTocEntry = Resource.GetString("DatastoreWiz.Summary.TOCstring");
      }

      public override void OnActivate()
      {
         Vmodl.VmfsDatastoreOption dsOption = null;

         dsOption = mParent.VmfsDatastoreOption;
         mDatastoreNamelbl.Text = mParent.DatastoreName;
         mFileSystemlbl.Text = mParent.VmfsType;

         // Both are reset to visible on every activation, so a diagnostic run that hid them does
         // not leave them hidden if the page is shown again for another type.
         mProposedLabel.Visible = true;
         panelFileSystemProperties.Visible = true;

         if (mParent.Type == AddDatastoreWizard.DatastoreType.Diagnostic)
         {
            mProposedLabel.Visible = false;
            panelFileSystemProperties.Visible = false;
         }
         else if (dsOption != null && dsOption.Spec is Vmodl.VmfsDatastoreCreateSpec)
         {
            mStaticExtent.Visible = false;
            mBlockSizeLbl.Text = String.Format(Resource.GetString("DatastoresAndVolumes.DiskLunSummary.MBVar"), ((Vmodl.VmfsDatastoreCreateSpec)dsOption.Spec).Vmfs.BlockSizeMb.ToString());
            // The maximum file size scales linearly with block size: a block size of 4 gives four
            // times MAX_FILESIZE_FOR_1MB_BLOCKSIZE. The product is shown through a resource string
            // named GB.
            int maxFileSz = (int)((Vmodl.VmfsDatastoreCreateSpec)dsOption.Spec).Vmfs.BlockSizeMb * DiskLunFormattingPg.MAX_FILESIZE_FOR_1MB_BLOCKSIZE;
            mMaxFileSizelbl.Text = String.Format(Resource.GetString("DatastoresAndVolumes.DiskLunSummary.GB"), maxFileSz.ToString());
            mDiskInfoControl.Description = mParent.DatastoreName;
         }
         else if (dsOption != null && dsOption.Spec is Vmodl.VmfsDatastoreExtendSpec)
         {
            staticLayout.Text = Resource.GetString("DatastoreWiz.Extent.SummaryReview");
            mProposedLabel.Text = Resource.GetString("DatastoreWiz.Extent.SummaryProposed");
            
            // For an extension the displayed name comes from the existing datastore's info rather
            // than from the name typed in the wizard, and block size and maximum file size are the
            // wizard's preformatted strings.
            Vmomi.Datastore.Info Info = mParent.ExtendDatastore.GetInfo();
            VpxDebug.Assert(Info != null, "Datastore Info is null");
            mDatastoreNamelbl.Text = Info.Name;
            mDiskInfoControl.Description = Resource.GetString("DiskInfoControl.ExtentDescription") + " " + Info.Name;
            mBlockSizeLbl.Text = mParent.BlockSize;
            mMaxFileSizelbl.Text = mParent.MaxFileSize;

            PopulateExtents(mParent.OrigExtents);

         }
         // This runs after all three branches. The diagnostic case takes its layout from
         // DiagnosticCreateDesc, and all other cases read VmfsDatastoreOption directly, so that
         // option must be non-null whenever the type is not Diagnostic.
         if (mParent.Type == AddDatastoreWizard.DatastoreType.Diagnostic)
         {
            mDiskInfoControl.AddDeviceInfo(mParent.ScsiDisk, mParent.DiagnosticCreateDesc.Layout);
         }
         else
         {
            mDiskInfoControl.AddDeviceInfo(mParent.ScsiDisk,
                                           mParent.VmfsDatastoreOption.Info_.Layout);
         }         
         // The base class is called last, after every label has been filled in.
         base.OnActivate();
      }

      /// <summary>
      /// Only builds the controls; the title, subtitle and mParent stay unset.
      /// </summary>
      public DiskLunSummary()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Scans the block ranges of the proposed layout for the first one whose Partition equals
      /// nPartitionNumber and returns Util.GetSizeOfBlockRange for it. It returns 0 when no range
      /// matches, and also after showing an exception dialog if the scan throws.
      /// </summary>
      private long GetSizeOfExtentPartition(Vmodl.VmfsDatastoreOption.Info info, int nPartitionNumber)
      {
         try
         {
            foreach (Vmodl.DiskPartitionInfo.BlockRange pBlockRange in info.Layout.Partition)
            {
               if (pBlockRange.Partition == nPartitionNumber)
                  return Util.GetSizeOfBlockRange(pBlockRange);
            }
         }
         catch (System.Exception pEx)
         {
            Dialogs.ShowException(pEx);
         }
         return 0;
      }
      /// <param name="origExtents">origExtents contains three values for each extent.<br>
      /// [0] name string eg Disk:2 <br>
      /// [1] size string eg 1.56GB <br>
      /// [2] size as a long; the third value is hidden and used for arithmetic purposes.
      ///</param>
      private void PopulateExtents(ArrayList origExtents)
      {
         // Any exception here is only traced, so the panel then keeps whatever extent labels it
         // already had.
         try
         {
            ArrayList extentSummaries = new ArrayList();
            
            long totalSizeMB = 0;
            string pad10 = new string(' ', 10);
            //add the existing Extents
            for (int i = 0; i < origExtents.Count; i += 3)
            {
               string extentLine = "";
               extentLine += origExtents[i] + pad10 + origExtents[i + 1];
               extentSummaries.Add(extentLine);
               totalSizeMB += (long)origExtents[i + 2];
            }

            //Retrieve all of the partitions for the current disk
            Vmodl.DiskPartitionInfo partInfo = null;
            // Reaching this cast assumes the option's Spec is an extend spec, which OnActivate
            // checked before calling.
            Vmodl.VmfsDatastoreExtendSpec spec = (Vmodl.VmfsDatastoreExtendSpec)mParent.VmfsDatastoreOption.Spec;
            
            VirtualInfrastructure.StringArray DiskPath = new VirtualInfrastructure.StringArray();
            DiskPath.Append(mParent.ScsiDisk.DevicePath);
            Vmodl.DiskPartitionInfoArray partInfoArray = mParent.StorageSystem.RetrieveDiskPartitionInfo(DiskPath);
            partInfo = partInfoArray[0];

            //add the new Extents
            for (int i = 0; i < spec.Extent.Count; i++)
            {
               long sizeMB = 0;
               string sizeStr = "";
               // The size of each new extent is looked up by partition number in the proposed
               // layout of the option's Info_, and the result feeds both the line text and the
               // running total.
               sizeMB = GetSizeOfExtentPartition(mParent.VmfsDatastoreOption.Info_, spec.Extent[i].Partition_);
               sizeStr = Format.Storage(sizeMB, 2, null, null, "B", 1024);
               
               string extentLine = "";

               // New extents are written as disk name, a colon and the partition number, followed
               // by the same ten-space gap used for existing extents.
               extentLine += spec.Extent[i].DiskName + ":" + spec.Extent[i].Partition_ + pad10 + sizeStr;
               extentSummaries.Add(extentLine);
               totalSizeMB += sizeMB;
            }
            
            // The total covers both existing and new extents.
            DrawExtentInfo(extentSummaries, totalSizeMB);
         }
         catch (System.Exception pEx)
         {
            Log.Trace(pEx);
         }
      }

      private void ClearAllExtents()
      {
         // Matches are collected first and removed in a second loop because removing controls
         // while enumerating the same collection would throw. The exact type test skips subclasses
         // of Label.
         List<Control> extents = new List<Control>();
         foreach (Control c in panelFileSystemProperties.Controls)
         {
            if (c.GetType() == typeof(Label) && c.Name.StartsWith(EXTENT_PREFIX, StringComparison.Ordinal))
               extents.Add(c);
         }
         foreach (Control c in extents)
         {
            panelFileSystemProperties.Controls.Remove(c);
            c.Dispose();
         }
      }

		private void DrawExtentInfo(ArrayList extentInfo, long totalSize)
		{
         // Removing the labels from an earlier activation keeps the list from being drawn twice
         // when the page is revisited.
         ClearAllExtents();

         // Lines start 4 px right of and 2 px below mStaticExtent. Each extent line moves down 16
         // px, and the total a further 24 px. For example, with mStaticExtent at (10, 100), two
         // lines land at y 118 and 134 and the total at 158.
         System.Drawing.Point pt = mStaticExtent.Location;
         pt.X = pt.X + 4;
         pt.Y = pt.Y + 2;
         foreach (string str in extentInfo)
         {
            {
               // Allocate a label.
               System.Windows.Forms.Label objNewLabel = new System.Windows.Forms.Label();
               objNewLabel.Text = str;
               objNewLabel.AutoSize = true;
               pt.Y += 16;
               objNewLabel.Location = new System.Drawing.Point(pt.X, pt.Y);
               // Names combine the prefix with the y position, which rises for every label, so the
               // names stay distinct and ClearAllExtents can find them.
               objNewLabel.Name = EXTENT_PREFIX + pt.Y.ToString();
               //add this to the panel control
               panelFileSystemProperties.Controls.Add(objNewLabel);
            }
         }
         //Create Total capacity
         System.Windows.Forms.Label labelTotalCapacity = new System.Windows.Forms.Label();
         {
            string pad10 = new string(' ', 10);
            labelTotalCapacity.Text = String.Format(Resource.GetString("DatastoresAndVolumes.DiskLunSummary.TotalCapacity"), pad10 + Format.Storage(totalSize, 2, null, null, "B", 1024));
            labelTotalCapacity.AutoSize = true;
            pt.Y += 24;
            labelTotalCapacity.Location = new System.Drawing.Point(pt.X, pt.Y);
            labelTotalCapacity.Name = EXTENT_PREFIX + pt.Y.ToString();
            //add this to the panel control
            panelFileSystemProperties.Controls.Add(labelTotalCapacity);
         }
      }
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
		   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskLunSummary));
		   this.staticLayout = new System.Windows.Forms.Label();
		   this.mDiskInfoControl = new VpxClient.HostConfig.DatastoresAndVolumes.DiskInfoControl();
		   this.panelFileSystemProperties = new System.Windows.Forms.Panel();
		   this.mStaticExtent = new System.Windows.Forms.Label();
		   this.mBlockSizeLbl = new System.Windows.Forms.Label();
		   this.mMaxFileSizelbl = new System.Windows.Forms.Label();
		   this.mFileSystemlbl = new System.Windows.Forms.Label();
		   this.mDatastoreNamelbl = new System.Windows.Forms.Label();
		   this.mStaticBlockSize = new System.Windows.Forms.Label();
		   this.mStaticMaxFileSz = new System.Windows.Forms.Label();
		   this.label6 = new System.Windows.Forms.Label();
		   this.label7 = new System.Windows.Forms.Label();
		   this.label4 = new System.Windows.Forms.Label();
		   this.label2 = new System.Windows.Forms.Label();
		   this.label13 = new System.Windows.Forms.Label();
		   this.label12 = new System.Windows.Forms.Label();
		   this.label11 = new System.Windows.Forms.Label();
		   this.label10 = new System.Windows.Forms.Label();
		   this.mProposedLabel = new System.Windows.Forms.Label();
		   this.panelFileSystemProperties.SuspendLayout();
		   this.SuspendLayout();
		   // 
		   // staticLayout
		   // 
		   resources.ApplyResources(this.staticLayout, "staticLayout");
		   this.staticLayout.Name = "staticLayout";
		   // 
		   // mDiskInfoControl
		   // 
		   resources.ApplyResources(this.mDiskInfoControl, "mDiskInfoControl");
		   this.mDiskInfoControl.Description = "";
		   this.mDiskInfoControl.DeviceCapacity = "--";
		   this.mDiskInfoControl.DeviceName = "--";
		   this.mDiskInfoControl.LunId = "--";
		   this.mDiskInfoControl.Name = "mDiskInfoControl";
		   this.mDiskInfoControl.TargetIdentifier = "--";
		   // 
		   // panelFileSystemProperties
		   // 
		   resources.ApplyResources(this.panelFileSystemProperties, "panelFileSystemProperties");
		   this.panelFileSystemProperties.BackColor = System.Drawing.SystemColors.Window;
		   this.panelFileSystemProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		   this.panelFileSystemProperties.Controls.Add(this.mStaticExtent);
		   this.panelFileSystemProperties.Controls.Add(this.mBlockSizeLbl);
		   this.panelFileSystemProperties.Controls.Add(this.mMaxFileSizelbl);
		   this.panelFileSystemProperties.Controls.Add(this.mFileSystemlbl);
		   this.panelFileSystemProperties.Controls.Add(this.mDatastoreNamelbl);
		   this.panelFileSystemProperties.Controls.Add(this.mStaticBlockSize);
		   this.panelFileSystemProperties.Controls.Add(this.mStaticMaxFileSz);
		   this.panelFileSystemProperties.Controls.Add(this.label6);
		   this.panelFileSystemProperties.Controls.Add(this.label7);
		   this.panelFileSystemProperties.Controls.Add(this.label4);
		   this.panelFileSystemProperties.Controls.Add(this.label2);
		   this.panelFileSystemProperties.Name = "panelFileSystemProperties";
		   // 
		   // mStaticExtent
		   // 
		   resources.ApplyResources(this.mStaticExtent, "mStaticExtent");
		   this.mStaticExtent.Name = "mStaticExtent";
		   // 
		   // mBlockSizeLbl
		   // 
		   resources.ApplyResources(this.mBlockSizeLbl, "mBlockSizeLbl");
		   this.mBlockSizeLbl.Name = "mBlockSizeLbl";
		   // 
		   // mMaxFileSizelbl
		   // 
		   resources.ApplyResources(this.mMaxFileSizelbl, "mMaxFileSizelbl");
		   this.mMaxFileSizelbl.Name = "mMaxFileSizelbl";
		   // 
		   // mFileSystemlbl
		   // 
		   resources.ApplyResources(this.mFileSystemlbl, "mFileSystemlbl");
		   this.mFileSystemlbl.Name = "mFileSystemlbl";
		   // 
		   // mDatastoreNamelbl
		   // 
		   this.mDatastoreNamelbl.AutoEllipsis = true;
		   resources.ApplyResources(this.mDatastoreNamelbl, "mDatastoreNamelbl");
		   this.mDatastoreNamelbl.Name = "mDatastoreNamelbl";
		   // 
		   // mStaticBlockSize
		   // 
		   resources.ApplyResources(this.mStaticBlockSize, "mStaticBlockSize");
		   this.mStaticBlockSize.Name = "mStaticBlockSize";
		   // 
		   // mStaticMaxFileSz
		   // 
		   resources.ApplyResources(this.mStaticMaxFileSz, "mStaticMaxFileSz");
		   this.mStaticMaxFileSz.Name = "mStaticMaxFileSz";
		   // 
		   // label6
		   // 
		   resources.ApplyResources(this.label6, "label6");
		   this.label6.Name = "label6";
		   // 
		   // label7
		   // 
		   resources.ApplyResources(this.label7, "label7");
		   this.label7.Name = "label7";
		   // 
		   // label4
		   // 
		   resources.ApplyResources(this.label4, "label4");
		   this.label4.Name = "label4";
		   // 
		   // label2
		   // 
		   resources.ApplyResources(this.label2, "label2");
		   this.label2.Name = "label2";
		   // 
		   // label13
		   // 
		   resources.ApplyResources(this.label13, "label13");
		   this.label13.Name = "label13";
		   // 
		   // label12
		   // 
		   resources.ApplyResources(this.label12, "label12");
		   this.label12.Name = "label12";
		   // 
		   // label11
		   // 
		   resources.ApplyResources(this.label11, "label11");
		   this.label11.Name = "label11";
		   // 
		   // label10
		   // 
		   resources.ApplyResources(this.label10, "label10");
		   this.label10.Name = "label10";
		   // 
		   // mProposedLabel
		   // 
		   resources.ApplyResources(this.mProposedLabel, "mProposedLabel");
		   this.mProposedLabel.Name = "mProposedLabel";
		   // 
		   // DiskLunSummary
		   // 
		   this.Controls.Add(this.mProposedLabel);
		   this.Controls.Add(this.panelFileSystemProperties);
		   this.Controls.Add(this.mDiskInfoControl);
		   this.Controls.Add(this.staticLayout);
		   resources.ApplyResources(this, "$this");
		   this.Name = "DiskLunSummary";
		   this.panelFileSystemProperties.ResumeLayout(false);
		   this.ResumeLayout(false);

      }
      #endregion
    }
}

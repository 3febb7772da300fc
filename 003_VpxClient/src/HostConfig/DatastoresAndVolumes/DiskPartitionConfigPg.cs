/*
 * Builds the add-datastore wizard page on which the user picks how a disk's space is laid out for
 * a new or extended VMFS datastore. OnActivate reads the selected disk's current partition layout
 * from the parent wizard's storage system, shows it in the disk info control, then calls
 * AddOptions. AddOptions asks the datastore system for create or extend options and turns each
 * into a radio button view tagged with its option object. ValidateData later reads the checked
 * view and stores its option on the parent wizard. The mIsCreateAble flag, set by AddOptions and
 * read by OnActivate, decides whether Next can be enabled.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Vmomi.Host;
using VpxClient.Common.Localization;
using Vmomi;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using VirtualInfrastructure;
namespace VpxClient.HostConfig.DatastoresAndVolumes {
   /// <summary>
   /// DiskPartitionInfo page for the AddDatastoreWizard
   /// </summary>
   public class DiskPartitionConfigPg : TocWzPage {
      #region Constructor

      public DiskPartitionConfigPg() {
         InitializeComponent();
      }

      public DiskPartitionConfigPg(TocWizard parent)
         : base(parent) {

         InitializeComponent();

         // Persist titles from .resx file.
         mTitle = Resource.GetString("AddDatastoreWizard.DiskPartitionPage.Title");
         mSubtitle = Resource.GetString("AddDatastoreWizard.DiskPartitionPage.SubTitle");
         mTocEntry = Resource.GetString("AddDatastoreWizard.DiskPartitionPage.TOCentry");

         // The cast throws if the wizard passed in is not an AddDatastoreWizard. The base-class
         // group depth becomes 0 when extending a datastore and 1 when creating one.
         mParent = ( AddDatastoreWizard )parent;
         if( mParent.IsAddExtent == true ) {
            mGroupDepth = 0;
         } else {
            mGroupDepth = 1;
         }

      }

      #endregion

      #region Methods
      /// <summary>
      /// Adds the layout options to the UI page.
      /// </summary>
      private void AddOptions( ) {
         ClearOptions( );

         // Collected first, then added to the panel in a second pass so the stacking order can be
         // controlled.
         ArrayList optionList = new ArrayList( 5 );
         VmfsDatastoreOptionArray mDataStoreOptions = new VmfsDatastoreOptionArray();

         // Extending queries options for the existing datastore plus the chosen disk; creating
         // queries only the disk path.
         if (mParent.IsAddExtent) {
            mDataStoreOptions = mParent.DatastoreSystem.QueryVmfsDatastoreExtendOptions(mParent.ExtendDatastore, mParent.ScsiDisk.DevicePath);
         } else {
            mDataStoreOptions = mParent.DatastoreSystem.QueryVmfsDatastoreCreateOptions(mParent.ScsiDisk.DevicePath);
         }

         string infoString = "";
         string descriptionString = "";
         // With no options mIsCreateAble is set to false, which keeps Next disabled in OnActivate.
         // Otherwise it is set back to true.
         if (mDataStoreOptions == null  || mDataStoreOptions.Count == 0) {
            Dialogs.ShowError(Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.VMfsDatastore"), Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.CreateDatastore"));
            this.mIsCreateAble = false;
         } else {
            this.mIsCreateAble = true;
         }

         foreach (VmfsDatastoreOption option in mDataStoreOptions) {
            InfoRadioButtonView infoView = new InfoRadioButtonView();

            // A single-extent option whose layout has exactly one partition is labelled as using
            // the entire device, with a warning icon and text; one with more partitions is
            // labelled as using free space, with no description.
            if (option.Info_ is VmfsDatastoreOption.SingleExtentInfo) {
                if (option.Info_.Layout.Partition.Count == 1) {
                    infoString = string.Format(Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.UseEntireDevice"), Util.GetSize( option));
                    descriptionString = Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.WarningConfiguration");
                    infoView.RadioLabelPic = Resource.GetImage("icons/dialogBulletWarning");
                    infoView.Checked = true;
                } else {
                    infoString = string.Format(Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.UseFreeSpace"), Util.GetSize(option));
                    descriptionString = "";
                }
            } else if (option.Info_ is VmfsDatastoreOption.MultipleExtentInfo) {
                infoString = string.Format(Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.UseFreeAllSpace"), Util.GetSize(option));
                descriptionString = Resource.GetString("DatastoresAndVolumes.DiskPartitionConfigPg.ChooseOptionDisjoint");
            } else {
               VpxDebug.Assert( false, "unknown VmfsDatastoreOption type" );
               }

            infoView.RadioButtonText = infoString;
            infoView.RadioButtonDescription = descriptionString;
            infoView.Dock = DockStyle.Top;
            infoView.Tag = option;
            optionList.Add( infoView );
            }

         // WinForms docks the most recently added Top control above the earlier ones, so walking
         // backwards puts optionList[0] at the top of the panel.
         for( int i = optionList.Count - 1; i >= 0; i-- ) { //added in reverse for docking

            mPanelOptions.Controls.Add((InfoRadioButtonView) optionList[ i ] );

            // Whatever else was checked earlier, the first option in the list is checked here, so
            // one option is selected by default.
            if( i == 0 ) {
               ((InfoRadioButtonView) optionList[ i ] ).Checked = true;
               }

            }

         // only one option so remove everything and just select that option
         if( optionList.Count == 1 ) {
            // With a single option the panel and its only view are hidden but the view stays
            // checked, so ValidateData still finds it.
            mPanelOptions.BackColor = System.Drawing.SystemColors.Control;
            mPanelOptions.BorderStyle = BorderStyle.None;
            mPanelOptions.Visible = false;
            mPanelOptions.Controls[ 0 ].Visible = false;
            // For a raw disk the help text and warning icon are cleared; otherwise the format
            // warning is shown with the icon moved onto the help text's row and the text shifted
            // 28 pixels right of it.
            if (mDiskPartitionInfo.IsRawDisk) {
                staticHelpTxt2.Text = "";
                mStaticWarningPic.Visible = false;
            } else {
                staticHelpTxt2.Text = Resource.GetString("DatastoreWiz.FormatMessage");
                mStaticWarningPic.Location = new Point(mStaticWarningPic.Location.X, staticHelpTxt2.Location.Y);
                staticHelpTxt2.Location = new Point(mStaticWarningPic.Location.X + 28, staticHelpTxt2.Location.Y);
                mStaticWarningPic.Visible = true;
                mStaticWarningPic.Image = Resource.GetImage("icons/dialogBulletWarning");
                }
            }
         }

      #endregion

      #region Events Handlers

      /// <summary>
      /// Removes all the layout options from the UI page.
      /// </summary>
      private void ClearOptions( ) {
         mPanelOptions.Controls.Clear( );
      }

      /// <summary>
      /// Intialize the page.
      /// </summary>
      public override void OnActivate()
      {
          bool showData = true;
          try
          {
              StringArray targetDisks = new StringArray();
              targetDisks.Append(mParent.ScsiDisk.DevicePath);

              // One device path is passed in, so only the first returned partition info is used.
              DiskPartitionInfo partitionInfo = mParent.StorageSystem.RetrieveDiskPartitionInfo(targetDisks)[0];

              base.OnActivate();

              mDiskPartitionInfo.AddDeviceInfo(mParent.ScsiDisk, partitionInfo.Layout_);

              // Options are built after the disk info is filled, because the single-option branch
              // reads IsRawDisk from it; afterwards the warning icon is placed 8 pixels below the
              // disk info control's bottom edge.
              AddOptions();

              // Reposition the warning label
              mStaticWarningPic.Location = new Point(mStaticWarningPic.Location.X,
                                                     mDiskPartitionInfo.Location.Y + mDiskPartitionInfo.Height + 8);
          } catch {
              // Any exception from the queries or the layout code leaves the page in its error
              // state instead of propagating.
              showData = false;
          } finally {
              // On failure only the partitions error label is visible; on success it is hidden and
              // the other controls are shown. The warning icon keeps whatever visibility
              // AddOptions gave it.
              foreach (Control ctl in Controls) {

                  if (ctl != this.mStaticWarningPic) {
                      if (ctl == mLabelPartitionsError)
                          ctl.Visible = !showData;
                      else
                          ctl.Visible = showData;
                      
                  }
              }

              // Next needs both at least one option from the last AddOptions run and no exception
              // during activation.
              mWizard.NextEnabled = this.mIsCreateAble && showData;
          }
      }

      /// <summary>
      /// Validates the data entered in the page by the user.
      /// </summary>
      /// <returns>The user input validation status.</returns>
      public override PageValidationResult ValidateData( ) {
         // The panel holds only option views because AddOptions is the only code adding to it. If
         // none is checked, the parent wizard's option values are left unchanged.
         foreach( InfoRadioButtonView infoRadioButtonView in mPanelOptions.Controls ) {
            if( infoRadioButtonView.Checked ) {
               mParent.VmfsDatastoreOptionOrig = (VmfsDatastoreOption) infoRadioButtonView.Tag;
               // The parent keeps the tagged option as VmfsDatastoreOptionOrig and the result of
               // ValueClone as VmfsDatastoreOption.
               mParent.VmfsDatastoreOption = (VmfsDatastoreOption) mParent.VmfsDatastoreOptionOrig.ValueClone();
               break;
               }
            }

         return base.ValidateData( );
         }
      #endregion

      #region Data Members

      /// <summary>
      /// Form designer controls.
      /// </summary>
      private Label staticHelpTxt1;
      private Label staticHelpTxt2;
      private Panel mPanelOptions;
      private Container components = null;

      /// <summary>
      /// Parent wizard (AddDatastoreWizard)
      /// </summary>
      AddDatastoreWizard mParent;
      /// <summary>
      /// Starts true, is set by each AddOptions call and read in OnActivate to enable Next.
      /// </summary>
      bool mIsCreateAble = true;
      private Label mLabelPartitionsError;
      private DiskInfoControl mDiskPartitionInfo;
      private PictureBox mStaticWarningPic;
      #endregion

      #region Overloaded System methods
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Layout, text and sizes come from the page's resource file via ApplyResources; the warning
      /// icon's BeginInit and EndInit bracket its setup.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskPartitionConfigPg));
          this.staticHelpTxt1 = new System.Windows.Forms.Label();
          this.staticHelpTxt2 = new System.Windows.Forms.Label();
          this.mPanelOptions = new System.Windows.Forms.Panel();
          this.mDiskPartitionInfo = new VpxClient.HostConfig.DatastoresAndVolumes.DiskInfoControl();
          this.mLabelPartitionsError = new System.Windows.Forms.Label();
          this.mStaticWarningPic = new System.Windows.Forms.PictureBox();
          ((System.ComponentModel.ISupportInitialize)(this.mStaticWarningPic)).BeginInit();
          this.SuspendLayout();
          // 
          // staticHelpTxt1
          // 
          resources.ApplyResources(this.staticHelpTxt1, "staticHelpTxt1");
          this.staticHelpTxt1.Name = "staticHelpTxt1";
          // 
          // staticHelpTxt2
          // 
          resources.ApplyResources(this.staticHelpTxt2, "staticHelpTxt2");
          this.staticHelpTxt2.Name = "staticHelpTxt2";
          // 
          // mPanelOptions
          // 
          resources.ApplyResources(this.mPanelOptions, "mPanelOptions");
          this.mPanelOptions.BackColor = System.Drawing.SystemColors.Window;
          this.mPanelOptions.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
          this.mPanelOptions.Name = "mPanelOptions";
          // 
          // mDiskPartitionInfo
          // 
          resources.ApplyResources(this.mDiskPartitionInfo, "mDiskPartitionInfo");
          this.mDiskPartitionInfo.Description = "";
          this.mDiskPartitionInfo.DeviceCapacity = "--";
          this.mDiskPartitionInfo.DeviceName = "--";
          this.mDiskPartitionInfo.LunId = "--";
          this.mDiskPartitionInfo.Name = "mDiskPartitionInfo";
          this.mDiskPartitionInfo.TargetIdentifier = "--";
          // 
          // mLabelPartitionsError
          // 
          resources.ApplyResources(this.mLabelPartitionsError, "mLabelPartitionsError");
          this.mLabelPartitionsError.Name = "mLabelPartitionsError";
          // 
          // mStaticWarningPic
          // 
          resources.ApplyResources(this.mStaticWarningPic, "mStaticWarningPic");
          this.mStaticWarningPic.Name = "mStaticWarningPic";
          this.mStaticWarningPic.TabStop = false;
          // 
          // DiskPartitionConfigPg
          // 
          this.Controls.Add(this.mLabelPartitionsError);
          this.Controls.Add(this.mDiskPartitionInfo);
          this.Controls.Add(this.mPanelOptions);
          this.Controls.Add(this.staticHelpTxt1);
          this.Controls.Add(this.staticHelpTxt2);
          this.Controls.Add(this.mStaticWarningPic);
          resources.ApplyResources(this, "$this");
          this.Name = "DiskPartitionConfigPg";
          ((System.ComponentModel.ISupportInitialize)(this.mStaticWarningPic)).EndInit();
          this.ResumeLayout(false);

         }
      #endregion
      }
   }

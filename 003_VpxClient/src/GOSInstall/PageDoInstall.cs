/*
 * Runs the install step of the guest OS install wizard. On activation it asks the wizard to
 * prepare the VM for install, then shows an insert-CD prompt and picture chosen by the CD backing
 * type. When Next is clicked it powers the VM on for the install and then calls
 * ReconfigureToNormal. GOSName and CDBackingType must be set before OnActivate, because they
 * choose the prompt text and image. The page shares the cursor, the Next button and focus with the
 * owning wizard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using static Vmomi.Vm.Device.VirtualDevice;
using VpxClient.Common.Localization;

namespace VpxClient.GOSInstall {
   public class PageDoInstall : TocWzPage {
      // Public properties
      private System.Type mBackingType;
      /// <summary>
      /// Inserted as {0} into the localized insert-CD format string in OnActivate.
      /// </summary>
      public string GOSName {
         get {
            return mGOSName;
         }
         set {
            mGOSName = value;
         }
      }
      public System.Type CDBackingType {
         get {
            return mBackingType;
         }
         set {
            mBackingType = value;
         }
      }

      // Private members
      private string mGOSName = String.Empty;
      private GOSInstallWizard mWiz;
      
      // Image list indices
      private enum ImageIndices : int { ClientCD = 0, HostCD = 1 }
            
      // Wizard
      public PageDoInstall() {
         InitializeComponent();
      }
      /// <summary>
      /// Only this constructor sets mWiz, which OnActivate and ValidateData both dereference. The
      /// title, subtitle and TOC entry are loaded from localized resources.
      /// </summary>
      public PageDoInstall(GOSInstallWizard wiz) : base(wiz) {
         InitializeComponent();

         mWiz = wiz;
         mTitle = Resource.GetString("GosInstall.PageDoInstall.Title");
         mSubtitle = Resource.GetString("GosInstall.PageDoInstall.Subtitle");
         mTocEntry = Resource.GetString("GosInstall.PageDoInstall.TocEntry");
      }

      //
      // Here is the beef for this page:
      //
      public override void OnActivate() {
         base.OnActivate();
         mWiz.Cursor = Cursors.WaitCursor;
         // If preparing fails, Next is turned off and the cursor restored before returning. The
         // insert prompt keeps whatever state it had.
         if (!mWiz.ReconfigureForInstall()) {
            mWiz.NextEnabled = false;
            mWiz.Cursor = Cursors.Default;
            mWiz.NextEnabled = false;
            return;
         }
         // The client-side (remote) backing is tested before the general DeviceBackingInfo case,
         // so a type that matches both gets the client prompt and image.
         if (typeof(RemoteDeviceBackingInfo).IsAssignableFrom(mBackingType)) {
            string fmt = Resource.GetString("GosInstall.PageDoInstall.InsertClientCD");
            mLblInsert.Text = String.Format(fmt, mGOSName);
            mLblInsert.Show();
            // The enum value is cast to an image index, so ClientCD and HostCD must follow the
            // image order loaded into mImageList in InitializeComponent.
            mPictInsert.Image = mImageList.Images[(int)ImageIndices.ClientCD];
            mPictInsert.Show();
         } else if (typeof(DeviceBackingInfo).IsAssignableFrom(mBackingType)) {
            string fmt = Resource.GetString("GosInstall.PageDoInstall.InsertHostCD");
            mLblInsert.Text = String.Format(fmt, mGOSName);
            mLblInsert.Show();
            mPictInsert.Image = mImageList.Images[(int)ImageIndices.HostCD];
            mPictInsert.Show();
         } else {
            // Any other backing type, including null, hides both the prompt and the picture.
            mLblInsert.Hide();
            mPictInsert.Hide();
         }

         //
         // The install is set up, invite the user to power on the VM.
         //
         mWiz.Cursor = Cursors.Default;
         mWiz.FocusNext();
      }

      public override PageValidationResult ValidateData() {
         if (Complete) {
            // Then the user is handling the install but has clicked Next again.
            DialogResult res = Dialogs.ShowYesNoQs(
               Resource.GetString("GosInstall.PageDoInstall.RepeatQuestion"),
               Resource.GetString("GosInstall.PageDoInstall.Title"));
            if (res != DialogResult.Yes) {
               // Any answer other than Yes accepts the page without powering on a second time.
               return PageValidationResult.Accept;
            }
            // If they are sure they want to do it again, go ahead and power-on again...
         }

         //
         // Power on...
         //
         mWiz.Cursor = Cursors.WaitCursor;
         // If power-on fails, the method returns Fail and ReconfigureToNormal is not called.
         if (!mWiz.PowerOnForInstall()) {
            mWiz.Cursor = Cursors.Default;
            return PageValidationResult.Fail;
         }

         // Runs only after a successful power-on, and its result is not checked.
         mWiz.ReconfigureToNormal();

         mWiz.Cursor = Cursors.Default;
         return PageValidationResult.Accept;
      }

      #region Windows Form Designer generated code
      protected override void Dispose( bool disposing ) {
         if( disposing && components != null ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }
      /// <summary>
      /// Text and layout for every control come from the page's resources through ApplyResources.
      /// The image list is read from a serialized stream, with key names set for slots 0 and 1.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageDoInstall));
         this.mLblInstructions1 = new System.Windows.Forms.Label();
         this.mLblInstructions2 = new System.Windows.Forms.Label();
         this.mLblInsert = new System.Windows.Forms.Label();
         this.mPictConsole = new System.Windows.Forms.PictureBox();
         this.mPictInsert = new System.Windows.Forms.PictureBox();
         this.mImageList = new System.Windows.Forms.ImageList(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.mPictConsole)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mPictInsert)).BeginInit();
         this.SuspendLayout();
         // 
         // mLblInstructions1
         // 
         resources.ApplyResources(this.mLblInstructions1, "mLblInstructions1");
         this.mLblInstructions1.Name = "mLblInstructions1";
         // 
         // mLblInstructions2
         // 
         resources.ApplyResources(this.mLblInstructions2, "mLblInstructions2");
         this.mLblInstructions2.Name = "mLblInstructions2";
         // 
         // mLblInsert
         // 
         resources.ApplyResources(this.mLblInsert, "mLblInsert");
         this.mLblInsert.Name = "mLblInsert";
         // 
         // mPictConsole
         // 
         resources.ApplyResources(this.mPictConsole, "mPictConsole");
         this.mPictConsole.Name = "mPictConsole";
         this.mPictConsole.TabStop = false;
         // 
         // mPictInsert
         // 
         resources.ApplyResources(this.mPictInsert, "mPictInsert");
         this.mPictInsert.Name = "mPictInsert";
         this.mPictInsert.TabStop = false;
         // 
         // mImageList
         // 
         this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
         this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
         this.mImageList.Images.SetKeyName(0, "GreenHost.png");
         this.mImageList.Images.SetKeyName(1, "host.png");
         // 
         // PageDoInstall
         // 
         this.Controls.Add(this.mPictInsert);
         this.Controls.Add(this.mPictConsole);
         this.Controls.Add(this.mLblInsert);
         this.Controls.Add(this.mLblInstructions2);
         this.Controls.Add(this.mLblInstructions1);
         resources.ApplyResources(this, "$this");
         this.Name = "PageDoInstall";
         ((System.ComponentModel.ISupportInitialize)(this.mPictConsole)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mPictInsert)).EndInit();
         this.ResumeLayout(false);

      }
      private System.Windows.Forms.Label mLblInstructions1;
      private System.Windows.Forms.Label mLblInstructions2;
      /// <summary>
      /// mLblInsert and mPictInsert are the only controls that OnActivate changes. The instruction
      /// labels and console picture keep their resource content.
      /// </summary>
      private System.Windows.Forms.Label mLblInsert;
      private System.Windows.Forms.PictureBox mPictConsole;
      private System.Windows.Forms.PictureBox mPictInsert;
      private System.Windows.Forms.ImageList mImageList;
      private System.ComponentModel.IContainer components;
      #endregion


   }
}

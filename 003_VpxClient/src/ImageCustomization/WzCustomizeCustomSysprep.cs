/*
 * Edits the raw sysprep answer text kept as a SysprepText identity in the wizard's customization
 * spec. The text is either typed into a multi-line box or loaded from a file picked in a dialog,
 * and two radio buttons switch which inputs are enabled. OnActivate copies the stored text into
 * the box, ImportFile replaces the box contents with the file, and ValidateData writes the trimmed
 * box text back into the identity. CheckNextButton decides Next from whichever input is enabled.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.ImageCustomization
{
   public class WzCustomizeCustomSysprep : TocWzPage
   {
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.Button mLocateFileBtn;
      private System.Windows.Forms.TextBox mSysprepText;
      private System.Windows.Forms.OpenFileDialog openFileDlg;
      private System.Windows.Forms.TextBox mFileName;
      private RadioButton mImportFile;
      private RadioButton mEnterText;

      public WzCustomizeCustomSysprep(TocWizard wizard) : base(wizard) {
         InitializeComponent();

         mTitle         = Resource.GetString("ImageCustomization.WzCustomizeCustomSysprep.Title");
         mSubtitle      = Resource.GetString("ImageCustomization.WzCustomizeCustomSysprep.SubTitle");
         mTocEntry      = Resource.GetString("ImageCustomization.WzCustomizeCustomSysprep.Toc");

         // The file dialog opens in the folder returned by Helper.GetFileStartupPath.
         openFileDlg.InitialDirectory = Helper.GetFileStartupPath();

         //
         // clear the fields and init the radio buttons
         //
         mEnterText.Checked    = true;
         mImportFile.Checked   = false;
         // The page starts in typing mode, so the path box and browse button stay disabled until
         // import is chosen.
         mFileName.Enabled     = false;
         mLocateFileBtn.Enabled = false;
         mWizard.NextEnabled   = false;

         mPageContextID  = 1181;

      }

      public override void OnActivate() {
         WzCustomize wz = (WzCustomize)mWizard;
         try {
            // An identity that is not SysprepText makes this cast throw; the outer catch shows a
            // generic read error, and CheckNextButton still runs afterwards.
            string text    = ((Vmomi.Vm.Customization.SysprepText)wz.SpecData.Identity).Value;

            try {
               // Reading line by line and rejoining with "\r\n" gives the TextBox CRLF line ends:
               // "a\nb" becomes "a\r\nb\r\n". A null value makes StringReader throw, which the
               // inner catch shows.
               StringReader sr= new StringReader(text);
               string line    = null;

               mSysprepText.Text = "";
               while ((line = sr.ReadLine()) != null) {
                  mSysprepText.Text = mSysprepText.Text + line + "\r\n";
               }
            } catch(Exception e) {
               Dialogs.ShowException(e, mTitle);
            }
         } catch {
            Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
         }
         CheckNextButton();
      }

      public override PageValidationResult ValidateData() {
         // In import mode the file is read again here, so a path edited since the last import
         // takes effect; a read error or a file holding only whitespace fails validation.
         if (mImportFile.Checked) {
            if (ImportFile() == false) {
               return PageValidationResult.Failed;
            }
            if (mSysprepText.Text.Trim().Length == 0) {
               Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomize.EmptySysPrepFile"), mTitle);
               return PageValidationResult.Failed;
            }
         }
         
         // Blank typed text also fails, without a message.
         if (mSysprepText.Text.Trim().Length == 0) { //We need to be in the Enter Text mode here.
            return PageValidationResult.Failed;
         }

         WzCustomize wz = (WzCustomize)mWizard;
         ((Vmomi.Vm.Customization.SysprepText)wz.SpecData.Identity).Value = mSysprepText.Text.Trim();
         return PageValidationResult.OK;
      }

      public override void AddSummaryItems(ListView list) {
         ListViewItem item;

         if(mImportFile.Checked)
         {
            item = new ListViewItem(Resource.GetString("ImageCustomization.WzCustomizeCustomSysprep.Import"));
            item.SubItems.Add(mFileName.Text);
            list.Items.Add(item);
         }
         else
         {
            ListViewItem item1 = new ListViewItem(Resource.GetString("ImageCustomization.WzCustomizeCustomSysprep.Create"));
            list.Items.Add(item1);
         }
      }

      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if(components != null) {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeCustomSysprep));
         this.mFileName = new System.Windows.Forms.TextBox();
         this.mLocateFileBtn = new System.Windows.Forms.Button();
         this.mSysprepText = new System.Windows.Forms.TextBox();
         this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
         this.mImportFile = new System.Windows.Forms.RadioButton();
         this.mEnterText = new System.Windows.Forms.RadioButton();
         this.SuspendLayout();
         // 
         // mFileName
         // 
         resources.ApplyResources(this.mFileName, "mFileName");
         this.mFileName.Name = "mFileName";
         this.mFileName.TextChanged += new System.EventHandler(this.mFileName_TextChanged);
         // 
         // mLocateFileBtn
         // 
         resources.ApplyResources(this.mLocateFileBtn, "mLocateFileBtn");
         this.mLocateFileBtn.Name = "mLocateFileBtn";
         this.mLocateFileBtn.Click += new System.EventHandler(this.mLocateFileBtn_Click);
         // 
         // mSysprepText
         // 
         this.mSysprepText.AcceptsReturn = true;
         this.mSysprepText.AcceptsTab = true;
         resources.ApplyResources(this.mSysprepText, "mSysprepText");
         this.mSysprepText.Name = "mSysprepText";
         this.mSysprepText.TextChanged += new System.EventHandler(this.mSysprepText_TextChanged);
         // 
         // openFileDlg
         // 
         this.openFileDlg.DefaultExt = "inf";
         resources.ApplyResources(this.openFileDlg, "openFileDlg");
         // 
         // mImportFile
         // 
         resources.ApplyResources(this.mImportFile, "mImportFile");
         this.mImportFile.Name = "mImportFile";
         this.mImportFile.Click += new System.EventHandler(this.mImportFile_Click);
         // 
         // mEnterText
         // 
         resources.ApplyResources(this.mEnterText, "mEnterText");
         this.mEnterText.Name = "mEnterText";
         this.mEnterText.Click += new System.EventHandler(this.mEnterText_Click);
         // 
         // WzCustomizeCustomSysprep
         // 
         this.Controls.Add(this.mEnterText);
         this.Controls.Add(this.mImportFile);
         this.Controls.Add(this.mSysprepText);
         this.Controls.Add(this.mLocateFileBtn);
         this.Controls.Add(this.mFileName);
         this.Name = "WzCustomizeCustomSysprep";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      /// <summary>
      /// Cancel leaves both the path and the text box unchanged.
      /// </summary>
      private void mLocateFileBtn_Click(object sender, System.EventArgs e) {
         if (openFileDlg.ShowDialog(this) == DialogResult.Cancel) {
            return;
         }
         mFileName.Text = openFileDlg.FileName;
         // The result is ignored here; on failure the error has already been shown and the box
         // keeps its previous text.
         ImportFile();
         CheckNextButton();
      }

      private void mImportFile_Click(object sender, System.EventArgs e) {
         mFileName.Enabled = true;
         mLocateFileBtn.Enabled = true;
         // The text box is disabled in import mode, so CheckNextButton judges the path instead.
         mSysprepText.Enabled = false;
         // The file is reloaded only when a path is already present.
         if (mFileName.Text.Length > 0) {
            ImportFile();
         }
         CheckNextButton();
      }

      private void mEnterText_Click(object sender, System.EventArgs e) {
         mFileName.Enabled = false;
         mLocateFileBtn.Enabled = false;
         mSysprepText.Enabled = true;
         CheckNextButton();
      }

      private bool ImportFile() {
         try {
            // Encoding.GetEncoding(0) uses the system default code page; StreamReader still
            // switches encoding if the file starts with a byte order mark.
            using (System.IO.StreamReader r = new System.IO.StreamReader(mFileName.Text, System.Text.Encoding.GetEncoding(0)))
            {
               mSysprepText.Text = r.ReadToEnd();
            }
         } catch(Exception e) {
            Dialogs.ShowException(e, mTitle);
            return false;
         }
         return true;
      }

      /// <summary>
      /// The mode is read from which input is enabled; if neither is, Next is left as it was. Only
      /// a non-blank path is required here, and whether the file exists is checked in ValidateData.
      /// </summary>
      private void CheckNextButton() {
         if (mSysprepText.Enabled) {
            string text = mSysprepText.Text.Trim();
            mWizard.NextEnabled = text.Length > 0;
         }
         else if (mFileName.Enabled) {
            mWizard.NextEnabled = mFileName.Text.Trim().Length > 0;
         }
      }

      private void mSysprepText_TextChanged(object sender, System.EventArgs e) {
         CheckNextButton();
      }

      private void mFileName_TextChanged(object sender, System.EventArgs e) {
         CheckNextButton();
      }
   }
}

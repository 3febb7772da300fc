/*
 * Modal dialog that lists OVF import error descriptions, together with a static helper that does a
 * trial import to check an envelope against a VM config option and target. TestImport calls
 * OvfImport.Import with a placeholder name and datastore, and turns any thrown exception into a
 * single error. If any errors result, it shows this dialog and returns null; otherwise it returns
 * the hardware section the import produced.
 */
using System;
using System.Windows.Forms;
using VirtualInfrastructure.Ovf;

using VpxClient.Common.Localization;
using System.Collections.Generic;

namespace VpxClient.VMConfig
{
   public class NWzImportErrors : Form
   {
      public NWzImportErrors(List<VpxClient.Ovf.Import.ImportError> errors)
      {
         InitializeComponent();
         // Each error's Description becomes one list line, in list order.
         foreach (VpxClient.Ovf.Import.ImportError error in errors)
         {
            mErrorListBox.Items.Add(error.Description);
         }
      }

      public static OvfVirtualHardwareSection TestImport(
                                                   OvfEnvelope ovf, 
                                                   Vmomi.Vm.ConfigOption configOption, 
                                                   Vmomi.Vm.ConfigTarget configTarget)
      {
         VpxDebug.Assert(ovf != null);
         VpxDebug.Assert(configOption != null);
         VpxDebug.Assert(configTarget != null);

         List<VpxClient.Ovf.Import.ImportError> errors;
         Vmomi.Vm.ConfigSpec vmConfigSpec;
         OvfVirtualHardwareSection ret = null; 
         try
         {
            // The name and datastore are placeholders; the resulting config spec is discarded, and
            // only the errors and the hardware section are used.
            ret = VpxClient.Ovf.Import.OvfImport.Import(
                                              ovf,
                                              configOption,
                                              configTarget,
                                              "dummyName",
                                              "dummyDatastore",
                                              null,
                                              out vmConfigSpec,
                                              out errors);
         }
         catch (Exception ex)
         {
            // When Import throws, its out argument is never assigned, so the list is rebuilt here
            // with the exception message as its only entry.
            errors = new List<VpxClient.Ovf.Import.ImportError>();
            errors.Add(new VpxClient.Ovf.Import.ImportError(ex.Message));
         }
         // Any error yields null, even when Import also returned a hardware section.
         if (errors.Count > 0)
         {
            // ShowDialog blocks until the OK button closes the form, and the using block then
            // disposes it.
            using (NWzImportErrors error = new NWzImportErrors(errors))
            {
               error.ShowDialog();
            }
            return null;
         }
         return ret;
      }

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzImportErrors));
         this.staticDescriptionLabel = new System.Windows.Forms.Label();
         this.mErrorListBox = new System.Windows.Forms.ListBox();
         this.label1 = new System.Windows.Forms.Label();
         this.mOkButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // staticDescriptionLabel
         // 
         resources.ApplyResources(this.staticDescriptionLabel, "staticDescriptionLabel");
         this.staticDescriptionLabel.Name = "staticDescriptionLabel";
         // 
         // mErrorListBox
         // 
         resources.ApplyResources(this.mErrorListBox, "mErrorListBox");
         this.mErrorListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.mErrorListBox.FormattingEnabled = true;
         this.mErrorListBox.Name = "mErrorListBox";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mOkButton
         // 
         resources.ApplyResources(this.mOkButton, "mOkButton");
         this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mOkButton.Name = "mOkButton";
         this.mOkButton.UseVisualStyleBackColor = true;
         // 
         // NWzImportErrors
         // 
         this.AcceptButton = this.mOkButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mOkButton;
         this.Controls.Add(this.mOkButton);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.mErrorListBox);
         this.Controls.Add(this.staticDescriptionLabel);
         this.Name = "NWzImportErrors";
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #endregion

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Label staticDescriptionLabel;
      private System.Windows.Forms.ListBox mErrorListBox;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button mOkButton;
   }
}

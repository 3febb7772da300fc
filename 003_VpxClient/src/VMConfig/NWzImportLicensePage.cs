/*
 * License page for OVF import. It shows every non-blank EULA section of the envelope in one
 * read-only text box, and Next stays disabled until the accept box is ticked. Each activation
 * unticks the box, so coming back to the page requires accepting again. Each section is trimmed
 * and its line endings are normalised to CRLF. Sections after the first are preceded by a line of
 * plus signs with a blank line on each side.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure.Ovf;

namespace VpxClient.VMConfig
{
   public class NWzImportLicensePage : TocWzPage
   {
      public NWzImportLicensePage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         mNWz = (NWz) myBoss;

         mTitle = Resource.GetString("NWz.ImportLicensePage.Title");
         mSubtitle = Resource.GetString("NWz.ImportLicensePage.Subtitle");
         mTocEntry = Resource.GetString("NWz.ImportLicensePage.TOCentry");
         mPageContextID = 1219;
      }

      public override void OnActivate()
      {
         VpxDebug.Assert(mNWz.OvfImportEnvelope != null);
         mAcceptCheckBox.Checked = false;
         // Unticking fires CheckedChanged only when the box was ticked, so Next is also disabled
         // directly here.
         mNWz.NextEnabled = mAcceptCheckBox.Checked;

         List<OvfEulaSection> list = mNWz.OvfImportEnvelope.GetEulaSections();
         bool first = true;
         StringBuilder sb = new StringBuilder();
         foreach (OvfEulaSection eulaSection in list)
         {
            // Sections that are empty or whitespace only are skipped entirely and do not count as
            // the first section.
            if (eulaSection.Eula.Trim().Length > 0)
            {
               // Collapsing CRLF to LF before expanding LF to CRLF prevents doubled carriage
               // returns. For example, "a\r\nb\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc".
               string eula = eulaSection.Eula.Trim();

               // Convert all line endings to single \n
               eula = eula.Replace("\r\n","\n");

               // Convert all line endings to \r\n
               eula = eula.Replace("\n","\r\n");

               // Before every section but the first, the previous text's line is ended, then a
               // blank line, the separator and another blank line are appended.
               if (!first)
               {
                  if (eula != "\r\n")
                  {
                     sb.AppendLine();
                  }
                  sb.AppendLine();
                  sb.AppendLine("++++++++++++++++++++++++++++++++++");
                  sb.AppendLine();
               }
               first = false;
               sb.Append(eula);
            }
         }

         mEulaTextBox.Text = sb.ToString();
         mNWz.FocusNext();
      }

      private void mAcceptCheckBox_CheckedChanged(object sender, EventArgs e)
      {
         // Next follows the check box, so unticking it disables Next again.
         mNWz.NextEnabled = mAcceptCheckBox.Checked;
      }

      #region Summary
      /// <summary>
      /// Adds no summary rows.
      /// </summary>
      public override void AddSummaryItems(ListView list)
      {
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzImportLicensePage));
         this.mEulaTextBox = new System.Windows.Forms.TextBox();
         this.mAcceptCheckBox = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // mEulaTextBox
         // 
         resources.ApplyResources(this.mEulaTextBox, "mEulaTextBox");
         this.mEulaTextBox.Name = "mEulaTextBox";
         this.mEulaTextBox.ReadOnly = true;
         // 
         // mAcceptCheckBox
         // 
         resources.ApplyResources(this.mAcceptCheckBox, "mAcceptCheckBox");
         this.mAcceptCheckBox.Name = "mAcceptCheckBox";
         this.mAcceptCheckBox.UseVisualStyleBackColor = true;
         this.mAcceptCheckBox.CheckedChanged += new System.EventHandler(this.mAcceptCheckBox_CheckedChanged);
         // 
         // NWzImportLicensePage
         // 
         this.Controls.Add(this.mAcceptCheckBox);
         this.Controls.Add(this.mEulaTextBox);
         this.Name = "NWzImportLicensePage";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion		
      #endregion
		
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.TextBox mEulaTextBox;
      private System.Windows.Forms.CheckBox mAcceptCheckBox;
      private NWz mNWz;
   }
}

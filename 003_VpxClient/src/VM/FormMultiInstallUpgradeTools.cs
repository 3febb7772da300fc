/*
 * Dialog that shows a localized warning about installing tools and collects a free-text options
 * string. The text box is copied into mOptions on every change, and the caller reads Options after
 * the dialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.VM
{
	public partial class FormMultiInstallUpgradeTools : Form
	{
		/// <summary>
		/// Starts empty rather than null, so Options is usable even if nothing is typed.
		/// </summary>
		private string mOptions = "";
		
		public FormMultiInstallUpgradeTools()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

			mInstallToolsLbl.Text = Resource.GetString("Common.Util.InstallToolsWarning");
		}

		public string Options
		{
			get { return mOptions; }
		}

		#region Event Handlers
		private void mOptionsTxtBox_TextChanged(object sender, EventArgs e)
		{
			mOptions = mOptionsTxtBox.Text;
		}

		private void mBtnOk_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog; cancel comes from the designer's
			// CancelButton.
			DialogResult = DialogResult.OK;
		}

        private void mHelpBtn_Click(object sender, EventArgs e)
        {
            VpxClient.Common.Util.Help.OpenHelp(1209, this);
        }
		#endregion
	}
}

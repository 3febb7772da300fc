/*
 * Dialog that asks whether to upgrade tools automatically or interactively and collects an options
 * string for the automatic path. The caller reads AutoUpgrade and Options after the dialog returns
 * OK. The options box is enabled only while the automatic choice is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.VM
{
	public partial class FormUpgradeTools : Form
	{
        /// <summary>
        /// Keeps the last typed text even if the box is later disabled, so Options can be non-empty
        /// when the interactive choice is made.
        /// </summary>
        string mOptions = "";
		/// <summary>
		/// Leaves the designer default: automatic checked and enabled.
		/// </summary>
		public FormUpgradeTools()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);	
		}

        public FormUpgradeTools(bool autoUpdateToolsSupported)
        {
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);	
            // The designer starts mAutoRadio checked. When automatic upgrade is unsupported the
            // interactive choice is checked instead, so AutoUpgrade reports false.
            mAutoRadio.Enabled = autoUpdateToolsSupported;
            if (!autoUpdateToolsSupported)
            {
                mInteractiveRadio.Checked = true;
            }
        }

        public string Options
        {
            get
            {
                return mOptions;
            }
        }
        
        public bool AutoUpgrade
        {
            get
            {
                return mAutoRadio.Checked;
            }
        }
        
        private void mOptionsTxtBox_TextChanged(object sender, EventArgs e)
		{
            mOptions = mOptionsTxtBox.Text;
		}

		private void mBtnOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

        private void mHelpBtn_Click(object sender, EventArgs e)
        {
            VpxClient.Common.Util.Help.OpenHelp(1209, this);
        }

        private void mAutoRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on every toggle of mAutoRadio, including when the second constructor checks
            // the interactive choice, which unchecks mAutoRadio and so disables the box.
            mOptionsTxtBox.Enabled = mAutoRadio.Checked ;
        }
	}
}

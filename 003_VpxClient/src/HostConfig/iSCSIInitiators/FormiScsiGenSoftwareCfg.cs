/*
 * Dialog page for editing an iSCSI initiator's name, alias and enabled state. Assigning iSCSIHba
 * copies the adapter's current alias and name into the text boxes. The name box is trimmed when it
 * loses focus, and the string properties always return trimmed text. ValidateForm and the checkbox
 * handler act only once an adapter has been assigned; with none, validation passes and toggling
 * the checkbox leaves the name box as it is.
 */
using System;
using System.Text;
using System.Windows.Forms;
using static Vmomi.Core.PropertyCollector;
using VirtualInfrastructure;
using Vmomi.Host;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Vim=Vmomi;
using EvteTo.CustomControls;
using VpxClientCommon.Util;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig.iSCSIInitiators
{
	public class FormiScsiGenSoftwareCfg : FormPropertiesBase
	{
		private GroupBox mStatusGroup;
		private CheckBox mEnabled;
		private GroupBox mPropertiesGroup;
		private Label staticiScsiName;
		private Label staticiScsiAlias;
		private ValidatingTextBox miScsiName;
		private TextBox miScsiAlias;
		private PanelEx panelEx1;
		private System.ComponentModel.Container components = null;

		public FormiScsiGenSoftwareCfg()
		{
			InitializeComponent();

			miScsiName.LostFocus += new EventHandler(TextScsiField_LostFocus);

			VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
			mHelpID = 1170;
		}

		/// <summary>
		/// If the user adds whitespace accidentally, forms validation will not catch it, so this will trim off any
		///  whitespace as the user leaves the textbox.
		/// </summary>
		private void TextScsiField_LostFocus(object sender, EventArgs e)
		{
			TextBox tb = sender as TextBox;
			if( tb != null )
			{
				tb.Text = tb.Text.Trim();
			}
		}

        protected override bool ValidateForm()
        {
            // With no adapter assigned, both checks are skipped and the form validates as true
            // even when the fields are empty.
            if (miScsiHba != null)
            {
                if (miScsiName.Text.Trim().Length == 0)
                {
                    Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.SpecifyName"));
                    miScsiName.Focus();
                    return false;
                }

                // The designer makes the alias box read-only, so this check applies only if
                // ReadOnly is cleared elsewhere.
                if (!miScsiAlias.ReadOnly && miScsiAlias.Text.Trim().Length == 0)
                {
                    Dialogs.ShowError(Resource.GetString("HostConfig.iSCSIInitiators.SpecifyAlias"));
                    miScsiAlias.Focus();
                    return false;
                }
            }

            return true;
        }

		public string iScsiName
		{ 
			get 
			{  
				// Trimming here returns a clean value even if the caller reads it before the box
				// has lost focus.
				return miScsiName.Text.Trim(); 
			}

			set 
			{ 
				miScsiName.Text = value; 
			}
		}

		public string iScsiAlias
		{ 
			get 
			{  
				return miScsiAlias.Text.Trim(); 
			}

			set 
			{ 
				miScsiAlias.Text = value; 
			}
		}

		public bool InitiatorEnabled
		{
			get { return mEnabled.Checked; }
			set 
			{ 
				mEnabled.Checked = value;

				// Unlike mEnabled_CheckedChanged, which changes only the name box, this setter
				// enables or disables both boxes.
				miScsiAlias.Enabled = value;
				miScsiName.Enabled = value;
			}
		}

		private InternetScsiHba miScsiHba = null;
		public InternetScsiHba iSCSIHba
		{
			get { return miScsiHba; }
			set 
			{ 
				miScsiHba = value;
				// Assigning overwrites whatever is in both boxes with the adapter's values;
				// assigning null leaves the current text unchanged.
				InitializeForm();
			}
		}

		/// <summary>
		/// Initializes the form with miScsiHba details.
		/// </summary>
		private void InitializeForm()
		{
			if (miScsiHba != null)
			{
				miScsiAlias.Text = miScsiHba.IScsiAlias;
				miScsiName.Text = miScsiHba.IScsiName;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormiScsiGenSoftwareCfg));
			this.mStatusGroup = new System.Windows.Forms.GroupBox();
			this.mEnabled = new System.Windows.Forms.CheckBox();
			this.mPropertiesGroup = new System.Windows.Forms.GroupBox();
			this.miScsiAlias = new System.Windows.Forms.TextBox();
			this.miScsiName = new EvteTo.CustomControls.ValidatingTextBox();
			this.staticiScsiAlias = new System.Windows.Forms.Label();
			this.staticiScsiName = new System.Windows.Forms.Label();
			this.panelEx1 = new EvteTo.CustomControls.PanelEx();
			this.mStatusGroup.SuspendLayout();
			this.mPropertiesGroup.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mStatusGroup
			// 
			resources.ApplyResources(this.mStatusGroup, "mStatusGroup");
			this.mStatusGroup.Controls.Add(this.mEnabled);
			this.mStatusGroup.Name = "mStatusGroup";
			this.mStatusGroup.TabStop = false;
			// 
			// mEnabled
			// 
			resources.ApplyResources(this.mEnabled, "mEnabled");
			this.mEnabled.Name = "mEnabled";
			this.mEnabled.CheckedChanged += new System.EventHandler(this.mEnabled_CheckedChanged);
			// 
			// mPropertiesGroup
			// 
			resources.ApplyResources(this.mPropertiesGroup, "mPropertiesGroup");
			this.mPropertiesGroup.Controls.Add(this.miScsiAlias);
			this.mPropertiesGroup.Controls.Add(this.miScsiName);
			this.mPropertiesGroup.Controls.Add(this.staticiScsiAlias);
			this.mPropertiesGroup.Controls.Add(this.staticiScsiName);
			this.mPropertiesGroup.Name = "mPropertiesGroup";
			this.mPropertiesGroup.TabStop = false;
			// 
			// miScsiAlias
			// 
			resources.ApplyResources(this.miScsiAlias, "miScsiAlias");
			this.miScsiAlias.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.miScsiAlias.Name = "miScsiAlias";
			this.miScsiAlias.ReadOnly = true;
			this.miScsiAlias.TabStop = false;
			// 
			// miScsiName
			// 
			resources.ApplyResources(this.miScsiName, "miScsiName");
			this.miScsiName.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.miScsiName.FinalFormat = "";
			this.miScsiName.InputFormat = "[A-Za-z0-9_\\u0080-\\uFFFF\\.\\-\\:]$";
			this.miScsiName.Name = "miScsiName";
			// 
			// staticiScsiAlias
			// 
			resources.ApplyResources(this.staticiScsiAlias, "staticiScsiAlias");
			this.staticiScsiAlias.Name = "staticiScsiAlias";
			// 
			// staticiScsiName
			// 
			resources.ApplyResources(this.staticiScsiName, "staticiScsiName");
			this.staticiScsiName.Name = "staticiScsiName";
			// 
			// panelEx1
			// 
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
			this.panelEx1.Controls.Add(this.mStatusGroup);
			this.panelEx1.Controls.Add(this.mPropertiesGroup);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
			// 
			// FormiScsiGenSoftwareCfg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelEx1);
			this.Name = "FormiScsiGenSoftwareCfg";
			this.Controls.SetChildIndex(this.panelEx1, 0);
			this.mStatusGroup.ResumeLayout(false);
			this.mPropertiesGroup.ResumeLayout(false);
			this.mPropertiesGroup.PerformLayout();
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Handle the form toggle to determine if the name field is to be enabled or not.
		/// </summary>
		private void mEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if( miScsiHba != null )
			{
                // The alias box's enabled state is not changed here, only the name box's.
                miScsiName.Enabled = mEnabled.Checked;
			}
		}
	}
}

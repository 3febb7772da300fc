/*
 * A modal dialog for choosing how a customization IP address is produced: a fixed address, a
 * prompt at use time, or a generator given a text argument. The constructor loads an existing
 * generator into the radio buttons through the IpAddress setter, and the getter builds a new
 * generator object from whichever button is checked. OK checks a fixed address before closing with
 * DialogResult.OK, and Cancel closes with DialogResult.Cancel. Each radio change re-runs
 * ToggleControls, so the IP box and the argument box are editable only while their own option is
 * chosen.
 */
using System;
using System.Windows.Forms;

namespace VpxClient.ImageCustomization
{
	/// <summary>
	/// Summary description for WzCustomizeIpGenerator.
	/// </summary>
	public class WzCustomizeIpGenerator : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button mOK;
		private System.Windows.Forms.Button mCancel;
		private string mDlgCaption;
		private System.Windows.Forms.GroupBox groupBox1;
		private EvteTo.CustomControls.IPAddressEdit mIP;
		private System.Windows.Forms.RadioButton mFixed;
		private System.Windows.Forms.TextBox mCustomArg;
		private System.Windows.Forms.RadioButton mGenerate;
		private System.Windows.Forms.RadioButton mPrompt;
		private System.Windows.Forms.Label lblArgument;
		private System.ComponentModel.Container components = null;
		private Vmomi.Option.OptionManager mOptionManager = null;

		public WzCustomizeIpGenerator(Vmomi.Vm.Customization.IpGenerator generator,
			bool bAllowPrompt, Vmomi.Option.OptionManager optionManager)
		{

			InitializeComponent();
			// This must be assigned before IpAddress is set, because the setter passes it to
			// Utilities.IsNameIPGeneratorTagPresent.
			mOptionManager = optionManager;
			// don't allow prompt except during cloning
			mPrompt.Enabled = bAllowPrompt;

			// mPrompt.Enabled is set first because the setter reads it: an UnknownIpGenerator
			// falls back to the fixed option when prompting is disabled.
			IpAddress = generator;

			mDlgCaption = VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeIpGenerator.IPAddressSelection");
			// Called explicitly because the setter can leave every radio unchecked, and then no
			// CheckedChanged event fires to update the enabled state.
			ToggleControls();

		}

		public Vmomi.Vm.Customization.IpGenerator IpAddress
		{
			get
			{
				// Each call builds a new object from the current controls, and returns null when
				// no option is checked.
				if(mFixed.Checked)
					return new Vmomi.Vm.Customization.FixedIp { IpAddress = mIP.AddressString };
				else if(mPrompt.Checked)
					return new Vmomi.Vm.Customization.UnknownIpGenerator();
				else if(mGenerate.Checked)
					return new Vmomi.Vm.Customization.CustomIpGenerator { Argument = mCustomArg.Text };

				return null;
			}
			set
			{
				// reset all options
				mFixed.Checked = false;
				mPrompt.Checked = false;
				mGenerate.Checked = false;

				// The generate option, its argument box and its label are enabled only when the
				// option manager reports the tag.
				if (!Utilities.IsNameIPGeneratorTagPresent(mOptionManager))
				{
                /*
                 * If third party plug-in (vMPI, Site Recovery) is not register,
                 * controls related to ipgenerator are to be greyed.
				 */
					UpdateCustomIPControls(false);
				} else {
					UpdateCustomIPControls(true);
				}

				// A null generator leaves all three options unchecked.
				if (value == null)
					return;
				else if(value.GetType() == typeof(Vmomi.Vm.Customization.FixedIp))
				{
					mFixed.Checked = true;
					// put value out
					mIP.AddressString = ((Vmomi.Vm.Customization.FixedIp)value).IpAddress;
				}
				else if(value.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
				{
					// The type test is an exact match, so a subclass of any generator type matches
					// no branch and leaves nothing checked.
					if(mPrompt.Enabled)
						mPrompt.Checked = true;
					else
						// default to static
						mFixed.Checked = true;
				}
				else if(value.GetType() == typeof(Vmomi.Vm.Customization.CustomIpGenerator))
				{
					mGenerate.Checked = true;
					mCustomArg.Text = ((Vmomi.Vm.Customization.CustomIpGenerator)value).Argument;
				}
				else if(value.GetType() == typeof(Vmomi.Vm.Customization.DhcpIpGenerator))
				{
					// The dialog has no DHCP option, so a DhcpIpGenerator shows as fixed and the
					// IP box keeps its current text.
					mFixed.Checked = true;
				}
			}
		}

		private void UpdateCustomIPControls(bool enable)
		{
			mGenerate.Enabled = enable;
			mCustomArg.Enabled = enable;
			lblArgument.Enabled = enable;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeIpGenerator));
			this.mOK = new System.Windows.Forms.Button();
			this.mCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblArgument = new System.Windows.Forms.Label();
			this.mFixed = new System.Windows.Forms.RadioButton();
			this.mCustomArg = new System.Windows.Forms.TextBox();
			this.mGenerate = new System.Windows.Forms.RadioButton();
			this.mPrompt = new System.Windows.Forms.RadioButton();
			this.mIP = new EvteTo.CustomControls.IPAddressEdit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mOK
			// 
			resources.ApplyResources(this.mOK, "mOK");
			this.mOK.Name = "mOK";
			this.mOK.Click += new System.EventHandler(this.mOK_Click);
			// 
			// mCancel
			// 
			this.mCancel.CausesValidation = false;
			resources.ApplyResources(this.mCancel, "mCancel");
			this.mCancel.Name = "mCancel";
			this.mCancel.Click += new System.EventHandler(this.mCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblArgument);
			this.groupBox1.Controls.Add(this.mIP);
			this.groupBox1.Controls.Add(this.mFixed);
			this.groupBox1.Controls.Add(this.mCustomArg);
			this.groupBox1.Controls.Add(this.mGenerate);
			this.groupBox1.Controls.Add(this.mPrompt);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.lblArgument, "label1");
			this.lblArgument.Name = "label1";
			// 
			// mFixed
			// 
			resources.ApplyResources(this.mFixed, "mFixed");
			this.mFixed.Name = "mFixed";
			this.mFixed.CheckedChanged += new System.EventHandler(this.mRadio_CheckedChanged);
			// 
			// mCustomArg
			// 
			resources.ApplyResources(this.mCustomArg, "mCustomArg");
			this.mCustomArg.Name = "mCustomArg";
			// 
			// mGenerate
			// 
			resources.ApplyResources(this.mGenerate, "mGenerate");
			this.mGenerate.Name = "mGenerate";
			this.mGenerate.CheckedChanged += new System.EventHandler(this.mRadio_CheckedChanged);
			// 
			// mPrompt
			// 
			resources.ApplyResources(this.mPrompt, "mPrompt");
			this.mPrompt.Name = "mPrompt";
			this.mPrompt.CheckedChanged += new System.EventHandler(this.mRadio_CheckedChanged);
			// 
			// mIP
			// 
			this.mIP.Address = ((long)(0));
			this.mIP.AddressString = "";
			resources.ApplyResources(this.mIP, "mIP");
			this.mIP.Name = "mIP";
			// 
			// WzCustomizeIpGenerator
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.mCancel);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "WzCustomizeIpGenerator";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void mOK_Click(object sender, System.EventArgs e)
		{
			if(mFixed.Checked)
			{
				// An empty box gets its own message before the CheckIp test. In both cases focus
				// returns to the box and the dialog stays open.
				if(mIP.AddressString.Length == 0)
				{
                    MessageBox.Show(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeIpGenerator.EnterIPAddress"),
                        mDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					mIP.Focus();
					return;
				}
                else if (!EvteTo.CustomControls.IPAddressEdit.CheckIp(mIP.AddressString))
                {
                    MessageBox.Show(VpxClient.Common.Localization.Resource.GetString("ImageCustomization.WzCustomizeIpGenerator.EnterValidIPAddress"),
                        mDlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    mIP.Focus();
                    return;
                }
			}
			else if(mGenerate.Checked)
			{
				// The trimmed text is written back so that the getter returns the argument without
				// surrounding spaces.
				mCustomArg.Text = mCustomArg.Text.Trim();
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void mCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void mRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			ToggleControls();
		}

		/// <summary>
		/// The argument box is disabled whenever Generate is unchecked, even after
		/// UpdateCustomIPControls has enabled it.
		/// </summary>
		private void ToggleControls()
		{
			// IP controls
			mIP.Enabled = mFixed.Checked;
			// Generation control
			mCustomArg.Enabled = mGenerate.Checked;
		}
	}
}

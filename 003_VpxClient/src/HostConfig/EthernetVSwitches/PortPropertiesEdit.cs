/*
 * A Windows Forms control for editing a port group's network label and VLAN ID. The constructor
 * fills both fields from the port group's spec. The VLAN number is shown as a localized word when
 * it equals one of the two sentinel numbers, and the VLAN row is hidden when the host lacks VLAN
 * support. Callers read the results as raw text from NetworkLabel and VlanId. IsFormatValid trims
 * the label in place before checking it, so a read of NetworkLabel after that check returns the
 * trimmed text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VMWControls = EvteTo.CustomControls;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
      public class PortPropertiesEdit : System.Windows.Forms.UserControl
      {
            #region Variables
            private System.Windows.Forms.GroupBox    mTitleGroupBox;
            private EvteTo.CustomControls.NumericTextBox   mVLANID;
            private System.Windows.Forms.Label staticVLANID;
            private EvteTo.CustomControls.ValidatingTextBox  mNetworkLabel;
            private System.Windows.Forms.Label    staticNetworkLabel;

            private Vmomi.Host.PortGroup mPortGroup = null;
            private Vmomi.Host.NetCapabilities mCapabilities = null;

            private System.ComponentModel.Container components = null;
            #endregion
            #region Properties
            public string Title
            {
                  set
                  {
                        mTitleGroupBox.Text = value;
                  }
            }
            public string NetworkLabel
            {
                  get { return mNetworkLabel.Text; }
            }
            public string VlanId
            {
                  get { return mVLANID.Text; }
            }
            #endregion

		public PortPropertiesEdit()
		{
                  InitializeComponent();
            }

            public bool IsFormatValid
            {
                  get
                  {
                        // Trimming is needed because the final label pattern requires the first
                        // character to be a letter, digit or character from U+0080 up, so a
                        // leading space would fail validation.
                        mNetworkLabel.Text = mNetworkLabel.Text.Trim();
					return mNetworkLabel.FormatValid();
                  }
            }

		public PortPropertiesEdit(Vmomi.Host.PortGroup portGroup, Vmomi.Host.NetCapabilities capabilities)
		{
			InitializeComponent();

			this.mPortGroup = portGroup;
			this.mCapabilities = capabilities;

			// Both constructor arguments are dereferenced directly, so neither portGroup nor
			// capabilities may be null.
			mNetworkLabel.Text = mPortGroup.Spec.Name;
                        if (this.mCapabilities.SupportsVlan)
                        {
				mVLANID.Text = Convert.ToString( mPortGroup.Spec.VlanId );
				// The check compares text, not numbers: VlanId 0 becomes "0", which matches
				// VLAN_NUM_NONE and is replaced by the "none" word; 4095 is replaced by the "all"
				// word; any other number stays as digits.
				if(mVLANID.Text == Util.VLAN_NUM_NONE.ToString())
				{
					mVLANID.Text = Util.VLAN_NONE;
				}
				else if(mVLANID.Text == Util.VLAN_NUM_ALL.ToString())
				{
					mVLANID.Text = Util.VLAN_ALL;
				}
                        }
                        else
                        {
                              staticVLANID.Visible = false;
                              mVLANID.Visible = false;
                              // Shrinking the group box by one row's height keeps an empty gap
                              // from showing where the hidden VLAN row was.
                              mTitleGroupBox.Height -= staticVLANID.Height;
                        }

                        // These replace the empty formats set by InitializeComponent: the input
                        // pattern allows any mix of the permitted characters while typing, and the
                        // stricter final pattern decides IsFormatValid.
                        mNetworkLabel.FinalFormat = Util.NETWORK_LABEL;
                        mNetworkLabel.InputFormat = Util.NETWORK_LABEL_INPUT;
		}


		protected override void Dispose( bool disposing )
            {
                  if( disposing )
                  {
                        if( components != null )
                              components.Dispose();
                  }
                  base.Dispose( disposing );
            }

            #region Component Designer generated code
            private void InitializeComponent()
            {
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortPropertiesEdit));
            	this.staticNetworkLabel = new System.Windows.Forms.Label();
                  this.mNetworkLabel = new ValidatingTextBox();
                  this.mTitleGroupBox = new System.Windows.Forms.GroupBox();
                  this.staticVLANID = new System.Windows.Forms.Label();
                  this.mVLANID = new EvteTo.CustomControls.NumericTextBox();
                  this.mTitleGroupBox.SuspendLayout();
                  this.SuspendLayout();
                  //
                  // mNetworkLabel
                  //
                  resources.ApplyResources(this.mNetworkLabel, "mNetworkLabel");
                  this.mNetworkLabel.FinalFormat = "";
                  this.mNetworkLabel.InputFormat = "";
                  this.mNetworkLabel.Name = "mNetworkLabel";
                  //
                  // mTitleGroupBox
                  //
                  this.mTitleGroupBox.Controls.Add(this.mNetworkLabel);
                  this.mTitleGroupBox.Controls.Add(this.mVLANID);
                  this.mTitleGroupBox.Controls.Add(this.staticVLANID);
                  this.mTitleGroupBox.Controls.Add(this.staticNetworkLabel);
                  resources.ApplyResources(this.mTitleGroupBox, "mTitleGroupBox");
                  this.mTitleGroupBox.Name = "mTitleGroupBox";
                  this.mTitleGroupBox.TabStop = false;
                  //
                  // staticVLANID
                  //
                  resources.ApplyResources(this.staticVLANID, "staticVLANID");
                  this.staticVLANID.Name = "staticVLANID";
                  //
                  // staticNetworkLabel
                  //
                  resources.ApplyResources(this.staticNetworkLabel, "staticNetworkLabel");
                  this.staticNetworkLabel.Name = "staticNetworkLabel";
                  //
                  // mVLANID
                  //
                  this.mVLANID.Default = 0;
                  resources.ApplyResources(this.mVLANID, "mVLANID");
                  this.mVLANID.Max = 4095;
                  this.mVLANID.Min = 0;
                  this.mVLANID.Name = "mVLANID";
                  this.mVLANID.Value = 0;
                  this.mVLANID.TextChanged += new EventHandler(mVLANID_TextChanged);
                  //
                  // PortPropertiesEdit
                  //
                  this.Controls.Add(this.mTitleGroupBox);
                  resources.ApplyResources(this, "$this");
                  this.Name = "PortPropertiesEdit";
                  this.mTitleGroupBox.ResumeLayout(false);
                  this.mTitleGroupBox.PerformLayout();
                  this.ResumeLayout(false);

            }
            #endregion

		/// <summary>
		/// A value ending in a letter is reset to "0" unless it is exactly the localized "none" or
		/// "all" word. The words set by the constructor therefore survive, but something like "12a"
		/// becomes "0".
		/// </summary>
		private void mVLANID_TextChanged(object sender, EventArgs e)
		{
			EvteTo.CustomControls.NumericTextBox vlanid = (EvteTo.CustomControls.NumericTextBox) sender;
			if( (vlanid.Text != Util.VLAN_NONE) && 
				(vlanid.Text != Util.VLAN_ALL) && 
				System.Text.RegularExpressions.Regex.IsMatch( vlanid.Text, "[A-Za-z]$" ) )
			{
				((EvteTo.CustomControls.NumericTextBox) sender).Text = "0";
			}
		}
      }
}

/*
 * A read-only counterpart of the port properties editor. It shows a port group's name and VLAN ID
 * in labels, using the same mapping of sentinel numbers to localized words. When the host lacks
 * VLAN support it hides the VLAN row and shrinks both the group box and the control. Only the
 * title can be changed after construction.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;
using VMWControls = EvteTo.CustomControls;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;

namespace VpxClient.HostConfig.EthernetVSwitches
{
      public class PortPropertiesReadOnly : System.Windows.Forms.UserControl
      {
            #region Variables
            private System.Windows.Forms.GroupBox    mTitleGroupBox;
            private System.Windows.Forms.Label mVlanId;
            private System.Windows.Forms.Label staticVLANID;
            private EvteTo.CustomControls.LabelEx    mNetworkLabel;
            private System.Windows.Forms.Label    staticNetworkLabel;

            private Vmomi.Host.PortGroup mPortGroup = null;
 
            /// <summary>
            /// Required designer variable.
            /// </summary>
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
            #endregion

            public PortPropertiesReadOnly()
            {
                  InitializeComponent();
            }

            /// <summary>
            /// portGroup and capabilities must be non-null; capabilities is used only here and is
            /// not stored.
            /// </summary>
            public PortPropertiesReadOnly(Vmomi.Host.PortGroup portGroup, Vmomi.Host.NetCapabilities capabilities)
            {
                  InitializeComponent();

                  this.mPortGroup = portGroup;

                  mNetworkLabel.Text = mPortGroup.Spec.Name;

                  if(capabilities.SupportsVlan)
                  {
				mVlanId.Text = Convert.ToString( mPortGroup.Spec.VlanId );
				// As in the editor, 0 is shown as the "none" word and 4095 as the "all" word;
				// other IDs appear as plain digits.
				if(mVlanId.Text == Util.VLAN_NUM_NONE.ToString())
				{
					mVlanId.Text = Util.VLAN_NONE;
				}
				else if(mVlanId.Text == Util.VLAN_NUM_ALL.ToString())
				{
					mVlanId.Text = Util.VLAN_ALL;
				}
                  }
                  else
                  {
                        staticVLANID.Visible = false;
                        mVlanId.Visible = false;
                        mTitleGroupBox.Height -= mVlanId.Height;
                        // The control's own height shrinks too, so a parent that sizes around it
                        // gets the smaller layout rather than an empty strip.
                        Height -= mVlanId.Height;
                  }
            }


            protected override void Dispose( bool disposing )
            {
                  if( disposing )
                  {
                        if(components != null)
                              components.Dispose();
                  }
                  base.Dispose( disposing );
            }

            #region Component Designer generated code
            private void InitializeComponent()
            {
                  System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PortPropertiesReadOnly));
            	this.staticNetworkLabel = new System.Windows.Forms.Label();
                  this.mNetworkLabel = new LabelEx();
                  this.mTitleGroupBox = new System.Windows.Forms.GroupBox();
                  this.staticVLANID = new System.Windows.Forms.Label();
                  this.mVlanId = new System.Windows.Forms.Label();
                  this.mTitleGroupBox.SuspendLayout();
                  this.SuspendLayout();
                  //
                  // mNetworkLabel
                  //
                  this.mNetworkLabel.AntiAliasedText = false;
                  resources.ApplyResources(this.mNetworkLabel, "mNetworkLabel");
                  this.mNetworkLabel.Name = "mNetworkLabel";
                  //
                  // mTitleGroupBox
                  //
                  this.mTitleGroupBox.Controls.Add(this.mNetworkLabel);
                  this.mTitleGroupBox.Controls.Add(this.mVlanId);
                  this.mTitleGroupBox.Controls.Add(this.staticVLANID);
                  this.mTitleGroupBox.Controls.Add(this.staticNetworkLabel);
                  resources.ApplyResources(this.mTitleGroupBox, "mTitleGroupBox");
                  this.mTitleGroupBox.Name = "mTitleGroupBox";
                  this.mTitleGroupBox.TabStop = false;
                  //
                  // mVlanId
                  //
                  resources.ApplyResources(this.mVlanId, "mVlanId");
                  this.mVlanId.Name = "mVlanId";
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
                  // PortPropertiesReadOnly
                  //
                  this.Controls.Add(this.mTitleGroupBox);
                  resources.ApplyResources(this, "$this");
                  this.Name = "PortPropertiesReadOnly";
                  this.mTitleGroupBox.ResumeLayout(false);
                  this.ResumeLayout(false);

            }
            #endregion

            private void mStatus_Click(object sender, EventArgs e)
            {
            }

            private void staticStatus_Click(object sender, EventArgs e)
            {
            }
     }
}

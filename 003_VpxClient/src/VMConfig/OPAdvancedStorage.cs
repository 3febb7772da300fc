/*
 * Presents the NPIV page of the VM configuration editor, which shows the node and port World Wide
 * Names recorded in the original configuration and lets the user keep, regenerate or remove them.
 * EvaluateStatus classifies the original configuration once into mOrigStatus, and both GetSummary
 * and Activate rely on it; GetSummary prefers a pending operation in OutSpec when there is one.
 * Activate fills the read-only text box, decides through mChangesOK whether the choices may be
 * edited, and selects the radio button matching any pending operation. Radio changes ask for
 * confirmation when existing names would be replaced or removed, and Deactivate turns the final
 * choice into OutSpec.NpivWorldWideNameOp, with null meaning no change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

using VirtualInfrastructure.Utils;
using Vmomi.Vm;
using VirtualInfrastructure;

using EvteTo.CustomControls;

using VpxClientCommon.Util;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Storage options that can be enabled only when advanced storage flags
   /// supported by the environment.
   /// </summary>
   public class OPAdvancedStorage : GenericPage
   {
      private System.ComponentModel.Container components;
      private System.Windows.Forms.GroupBox grpNPIV;
      private System.Windows.Forms.Label lblWWNType;
      private System.Windows.Forms.RadioButton radUnchanged;
      private System.Windows.Forms.RadioButton radGenerate;
      private System.Windows.Forms.RadioButton radRemove;
      private System.Windows.Forms.TextBox txtAssignments;
      private System.Windows.Forms.Label lblRDMOnly;
      private System.Windows.Forms.Label lblExplanation;
      private System.Windows.Forms.Label lblAssignments;

      /// <summary>
      /// Localized summary texts; None, Assigned and External describe the original state, and the
      /// other three describe a pending operation.
      /// </summary>
      protected string mSummaryNone;
      protected string mSummaryAssigned;
      protected string mSummaryExternal;
      protected string mSummaryGenerating;
      protected string mSummarySetting;
      protected string mSummaryRemoving;

      /// <summary>
      /// UNEVALUATED is the first member and so the default value of mOrigStatus, which is how
      /// EvaluateStatus knows it has not run yet.
      /// </summary>
      private enum NPIVStatus
      {
         UNEVALUATED,
         Unassigned, VCAssigned, HostAssigned, External
      }

      /// <summary>
      /// Cached classification of mCE.OrigConfig; EvaluateStatus fills it once and nothing in this
      /// class resets it.
      /// </summary>
      private NPIVStatus mOrigStatus;
      /// <summary>
      /// True when the environment allows changing WWNs for this VM. Activate sets it and
      /// Deactivate reads it, so a page whose controls were disabled always clears the operation.
      /// </summary>
      private bool mChangesOK;
      /////////////////////////////////////////////////////////////////////////////
      public OPAdvancedStorage() 
      {
         InitializeComponent();
      }


      /////////////////////////////////////////////////////////////////////////////
      public OPAdvancedStorage(ConfigEditor ce) : base(ce) 
      {
         // Loads the page name and every summary string once.
         InitializeComponent();

         mName = VpxClient.Common.Localization.Resource.GetString("VMConfig.OPAdvancedStorage.Name");
         mSummaryNone = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.SummaryNone");
         mSummaryAssigned = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.SummaryAssigned");
         mSummaryExternal = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.SummaryExternal");
         mSummaryGenerating = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.SummaryGenerating");
         mSummarySetting = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.SummarySetting");
         mSummaryRemoving = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.SummaryRemoving");

         mHelpID = 1100;
      }

      ///////////////////////////////////////////////////////////////////////////
      protected void EvaluateStatus()
      {
         // Classifies only on the first call; later calls keep the cached result even if
         // OrigConfig changes.
         if (NPIVStatus.UNEVALUATED == mOrigStatus)
         {
            // A missing original config or a missing node list counts as Unassigned.
            if (null != mCE.OrigConfig && null != mCE.OrigConfig.NpivNodeWorldWideName)
            {
               // Both the node and port lists must be non-empty; for example, one node WWN with
               // zero port WWNs still counts as Unassigned.
               if (mCE.OrigConfig.NpivNodeWorldWideName.Count > 0 && mCE.OrigConfig.NpivPortWorldWideName.Count > 0)
               {
                  // Names that are present but have no type are treated as External, so the page
                  // still offers removal.
                  if (null == mCE.OrigConfig.NpivWorldWideNameType)
                  {
                     VpxDebug.Assert(false, "NPIV WWNs assigned but have no type! Assuming External");
                     Log.Trace("NPIV WWNs assigned but have no type! Assuming External");
                     mOrigStatus = NPIVStatus.External;
                  }
                  else
                  {
                     switch (ConfigHelpers.NpivWwnTypeFromString(mCE.OrigConfig.NpivWorldWideNameType))
                     {
                        case ConfigInfo.NpivWwnType.vc:
                           mOrigStatus = NPIVStatus.VCAssigned;
                           break;
                        case ConfigInfo.NpivWwnType.host:
                           mOrigStatus = NPIVStatus.HostAssigned;
                           break;
                        case ConfigInfo.NpivWwnType.external:
                           mOrigStatus = NPIVStatus.External;
                           break;
                        default:
                           VpxDebug.Assert(false, "NPIV type not recognized, assuming External");
                           Log.Trace("NPIV type not recognized, assuming External");
                           mOrigStatus = NPIVStatus.External;
                           break;
                     }
                  }
               }
               else
               {
                  mOrigStatus = NPIVStatus.Unassigned;
               }
            }
            else
            {
               mOrigStatus = NPIVStatus.Unassigned;
            }
         }
      }

      ///////////////////////////////////////////////////////////////////////////
      public override string GetSummary()
      {
         // Check if the config is changing NPIV WWNs and report on it...
         if (null != mCE.OutSpec.NpivWorldWideNameOp)
         {
            // A pending operation takes precedence over the original state; for example, a VM with
            // VC-assigned names and a pending remove reports the Removing summary.
            switch (ConfigHelpers.NpivWwnOpFromString(mCE.OutSpec.NpivWorldWideNameOp))
            {
               case ConfigSpec.NpivWwnOp.generate:
                  return mSummaryGenerating;
               case ConfigSpec.NpivWwnOp.remove:
                  return mSummaryRemoving;
               case ConfigSpec.NpivWwnOp.set:
                  return mSummarySetting;
               default:
                  VpxDebug.Assert(false, "Unrecognized WWN Op");
                  return string.Empty;
            }
         }
         else
         {
            // Otherwise, report the original configured type
            EvaluateStatus();
            // Evaluated here as well, so this branch does not depend on Activate having run first.
            switch (mOrigStatus)
            {
               case NPIVStatus.Unassigned:
                  return mSummaryNone;
               case NPIVStatus.HostAssigned:
                  return mSummaryAssigned;
               case NPIVStatus.VCAssigned:
                  // Host-assigned and VC-assigned names share one summary.
                  return mSummaryAssigned;
               case NPIVStatus.External:
                  return mSummaryExternal;
               default:
                  VpxDebug.Assert(false, "Unrecognized WWN type or bad sequencing in page");
                  return string.Empty;
            }
         }
      }


      ///////////////////////////////////////////////////////////////////////////
      protected string FormatWWN(long wwn)
      {
         // The x16 format gives exactly sixteen lower-case hex digits, zero-padded, and a negative
         // value prints its 64-bit two's-complement form, so all eight substrings are always in
         // range. For example, 0x2000001B32A1C3D4 becomes 20:00:00:1b:32:a1:c3:d4.
         string wwnString = wwn.ToString("x16");
         string buildString = wwnString.Substring(0, 2);
         buildString += ":";
         buildString += wwnString.Substring(2, 2);
         buildString += ":";
         buildString += wwnString.Substring(4, 2);
         buildString += ":";
         buildString += wwnString.Substring(6, 2);
         buildString += ":";
         buildString += wwnString.Substring(8, 2);
         buildString += ":";
         buildString += wwnString.Substring(10, 2);
         buildString += ":";
         buildString += wwnString.Substring(12, 2);
         buildString += ":";
         buildString += wwnString.Substring(14, 2);
         return buildString;
      }

      ///////////////////////////////////////////////////////////////////////////
      ///  
      /// Activate
      ///
      ///////////////////////////////////////////////////////////////////////////
      public override void Activate(ListViewEx list, ListViewItem item)
      {
         base.Activate(list, item);

         EvaluateStatus();
         // This is only a debug assertion: the page still activates without NPIV support, and
         // mChangesOK below then disables editing.
         VpxDebug.Assert(mCE.Options.Capabilities.VmNpivWwnSupported, "OPAdvancedStorage shown despite lack of NPIV support in the environment!");

         // Editing needs NPIV support plus either support on non-RDM VMs or at least one RDM in
         // the pending spec; for example, NPIV supported, non-RDM unsupported and no RDMs gives
         // false.
         mChangesOK = mCE.Options.Capabilities.VmNpivWwnSupported && (mCE.Options.Capabilities.NpivWwnOnNonRdmVmSupported || ConfigHelpers.HasRDMs(mCE.OutSpec));

         // When nothing is assigned there is nothing to remove, so the Remove choice is hidden.
         if (NPIVStatus.Unassigned == mOrigStatus)
         {
            lblWWNType.Text = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.WWNUnassigned");
            radRemove.Hide();
            txtAssignments.Text = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.NoAssignments");
         }
         else
         {
            switch (mOrigStatus)
            {
               case NPIVStatus.VCAssigned:
                  lblWWNType.Text = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.WWNFromVC");
                  break;
               case NPIVStatus.HostAssigned:
                  lblWWNType.Text = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.WWNFromHostd");
                  break;
               case NPIVStatus.External:
                  lblWWNType.Text = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.WWNExternal");
                  break;
            }

            radRemove.Show();

            // Format the textbox to show the WWNs actually in use

            string wwnUIRep = string.Empty;
            // The heading is plural or singular depending on the count, and the names that follow
            // are joined with a comma and a space.
            if (1 < mCE.OrigConfig.NpivNodeWorldWideName.Count)
            {
               wwnUIRep += VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.NodeWWNPlural");
            }
            else
            {
               wwnUIRep += VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.NodeWWNSingular");
            }

            Boolean firstEntry = true;

            foreach (long nodeWWN in mCE.OrigConfig.NpivNodeWorldWideName)
            {
               if (firstEntry)
               {
                  firstEntry = false;
               }
               else
               {
                  wwnUIRep += ", ";
               }
               wwnUIRep += FormatWWN(nodeWWN);
            }

            // Port names get their own heading, appended directly after the node list; for
            // example, two nodes and one port give the plural node heading with two names, then
            // the singular port heading with one name.
            if (1 < mCE.OrigConfig.NpivPortWorldWideName.Count)
            {
               wwnUIRep += VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.PortWWNPlural");
            }
            else
            {
               wwnUIRep += VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.PortWWNSingular");
            }

            firstEntry = true;
            foreach (long portWWN in mCE.OrigConfig.NpivPortWorldWideName)
            {
               if (firstEntry)
               {
                  firstEntry = false;
               }
               else
               {
                  wwnUIRep += ", ";
               }
               wwnUIRep += FormatWWN(portWWN);
            }

            txtAssignments.Text = wwnUIRep;
         }

         if (mChangesOK)
         {
            lblExplanation.Enabled = true;
            lblAssignments.Enabled = true;
            lblWWNType.Enabled = true;
            radUnchanged.Enabled = true;
            radGenerate.Enabled = true;
            // Remove takes its state from its visibility above, so it stays unavailable when
            // nothing was assigned.
            radRemove.Enabled = radRemove.Visible;
            if (null == mCE.OutSpec.NpivWorldWideNameOp)
            { radUnchanged.Checked = true; }
            else
            {
               // Selects the button matching an operation already pending in OutSpec. Set has no
               // button of its own and falls back to Generate.
               switch (ConfigHelpers.NpivWwnOpFromString(mCE.OutSpec.NpivWorldWideNameOp))
               {
                  default:
                     VpxDebug.Assert(false, "Unrecognized WWN Op");
                     radUnchanged.Checked = true;
                     break;
                  case ConfigSpec.NpivWwnOp.generate:
                     radGenerate.Checked = true;
                     break;
                  case ConfigSpec.NpivWwnOp.remove:
                     VpxDebug.Assert(radRemove.Enabled, "Hey, WWN Op is remove when that's not valid!");
                     radRemove.Checked = true;
                     break;
                  case ConfigSpec.NpivWwnOp.set:
                     VpxDebug.Assert(false, "WWN Op is 'Set' but that is not supported in this release!");
                     radGenerate.Checked = true;
                     break;
               }
            }
         }
         else
         {
            // Without permission for changes every control is disabled and Unchanged is forced,
            // which matches Deactivate clearing the operation whenever mChangesOK is false.
            lblExplanation.Enabled = false;
            lblAssignments.Enabled = false;
            lblWWNType.Enabled = false;
            radUnchanged.Enabled = false;
            radGenerate.Enabled = false;
            radRemove.Enabled = false;
            radUnchanged.Checked = true;
         }

         // When non-RDM VMs are supported the RDM-only note is hidden, and the text box is
         // stretched down to the label's bottom edge to fill the freed space.
         if (mCE.Options.Capabilities.NpivWwnOnNonRdmVmSupported)
         {
            lblRDMOnly.Hide();
            txtAssignments.Size = new System.Drawing.Size(txtAssignments.Width, lblRDMOnly.Bottom - txtAssignments.Top);
         }
         // Set last so that, on a first activation, OnActionChanged does not treat the Checked
         // assignments above as user choices.
         mIsActivated = true;
      }

      ///////////////////////////////////////////////////////////////////////////
      public override bool Deactivate()
      {
         // A null operation means no WWN change; both the disabled case and Unchanged map to it,
         // whichever button is checked.
         if (!mChangesOK || radUnchanged.Checked)
            mCE.OutSpec.NpivWorldWideNameOp = null;
         else if (radGenerate.Checked)
            mCE.OutSpec.NpivWorldWideNameOp = ConfigHelpers.NpivWwnOpToString(ConfigSpec.NpivWwnOp.generate);
         else if (radRemove.Checked)
            mCE.OutSpec.NpivWorldWideNameOp = ConfigHelpers.NpivWwnOpToString(ConfigSpec.NpivWwnOp.remove);
         else
         {
            VpxDebug.Assert(false, "Hey, no radio button was checked, treating as 'Unchanged'");
            mCE.OutSpec.NpivWorldWideNameOp = null;
         }

         // Always returns true.
         return true; 
      }


      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// Dispose
      ///  
      /////////////////////////////////////////////////////////////////////////////

      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
               components.Dispose();
         }
         base.Dispose( disposing );
      }


      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// InitializeComponent
      ///  
      /////////////////////////////////////////////////////////////////////////////

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPAdvancedStorage));
         this.lblRDMOnly = new System.Windows.Forms.Label();
         this.grpNPIV = new System.Windows.Forms.GroupBox();
         this.lblExplanation = new System.Windows.Forms.Label();
         this.lblAssignments = new System.Windows.Forms.Label();
         this.radRemove = new System.Windows.Forms.RadioButton();
         this.radGenerate = new System.Windows.Forms.RadioButton();
         this.radUnchanged = new System.Windows.Forms.RadioButton();
         this.txtAssignments = new System.Windows.Forms.TextBox();
         this.lblWWNType = new System.Windows.Forms.Label();
         this.grpNPIV.SuspendLayout();
         this.SuspendLayout();
         // 
         // lblRDMOnly
         // 
         resources.ApplyResources(this.lblRDMOnly, "lblRDMOnly");
         this.lblRDMOnly.Name = "lblRDMOnly";
         // 
         // grpNPIV
         // 
         resources.ApplyResources(this.grpNPIV, "grpNPIV");
         this.grpNPIV.Controls.Add(this.lblExplanation);
         this.grpNPIV.Controls.Add(this.lblAssignments);
         this.grpNPIV.Controls.Add(this.radRemove);
         this.grpNPIV.Controls.Add(this.radGenerate);
         this.grpNPIV.Controls.Add(this.radUnchanged);
         this.grpNPIV.Controls.Add(this.txtAssignments);
         this.grpNPIV.Controls.Add(this.lblWWNType);
         this.grpNPIV.Controls.Add(this.lblRDMOnly);
         this.grpNPIV.Name = "grpNPIV";
         this.grpNPIV.TabStop = false;
         // 
         // lblExplanation
         // 
         resources.ApplyResources(this.lblExplanation, "lblExplanation");
         this.lblExplanation.Name = "lblExplanation";
         // 
         // lblAssignments
         // 
         resources.ApplyResources(this.lblAssignments, "lblAssignments");
         this.lblAssignments.Name = "lblAssignments";
         // 
         // radRemove
         // 
         resources.ApplyResources(this.radRemove, "radRemove");
         this.radRemove.Name = "radRemove";
         this.radRemove.CheckedChanged += new System.EventHandler(this.OnActionChanged);
         // 
         // radGenerate
         // 
         resources.ApplyResources(this.radGenerate, "radGenerate");
         this.radGenerate.Name = "radGenerate";
         this.radGenerate.CheckedChanged += new System.EventHandler(this.OnActionChanged);
         // 
         // radUnchanged
         // 
         resources.ApplyResources(this.radUnchanged, "radUnchanged");
         this.radUnchanged.Name = "radUnchanged";
         this.radUnchanged.CheckedChanged += new System.EventHandler(this.OnActionChanged);
         // 
         // txtAssignments
         // 
         resources.ApplyResources(this.txtAssignments, "txtAssignments");
         this.txtAssignments.Name = "txtAssignments";
         this.txtAssignments.ReadOnly = true;
         // 
         // lblWWNType
         // 
         resources.ApplyResources(this.lblWWNType, "lblWWNType");
         this.lblWWNType.Name = "lblWWNType";
         // 
         // OPAdvancedStorage
         // 
         this.Controls.Add(this.grpNPIV);
         resources.ApplyResources(this, "$this");
         this.Name = "OPAdvancedStorage";
         this.grpNPIV.ResumeLayout(false);
         this.grpNPIV.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      private void OnActionChanged(object sender, System.EventArgs e)
      {
         // Acts only for the button that became checked, since each switch also raises the event
         // for the button being unchecked. It also acts only after activation, and only when names
         // already exist that a change would replace or remove.
         if(mIsActivated && sender is RadioButton && (sender as RadioButton).Checked && mOrigStatus != NPIVStatus.Unassigned)
         {
            if (radGenerate.Checked || radRemove.Checked)
            { 
               // Generate and Remove both overwrite existing names, so both need a Yes.
               DialogResult result = VpxClientCommon.Util.Dialogs.ShowYesNoQs(VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.ConfirmChange"), 
                                                         VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvancedStorage.ChangeWWN"));
               if (DialogResult.Yes != result)
               {
                  // Setting radUnchanged raises this handler again, so mIsActivated is cleared
                  // around the reset to keep it from being handled as a new user choice.
                  mIsActivated = false;
                  radUnchanged.Checked = true;
                  mIsActivated = true;
               }
            }
         }
      }
   } // class OPAdvancedStorage
}

/*
 * Presents a page of the VM configuration editor that hides or exposes the Nx flag in the guest's
 * CPUID masks, or keeps a custom setting. ExamineNxState compares the guest OS default masks at
 * level cNxLevel with the VM's own entries in mCE.CPUID. It does this for the "amd" vendor and for
 * every other vendor, and reduces the result to one NxFlagStates value that drives the summary and
 * the radio buttons. When the page is left or the detailed CPUID dialog is opened, UpdateNx writes
 * the chosen state back through SetNx into the Edx strings of both vendor entries, creating them
 * if needed. ExamineNxState must run first, because it fills the mNxVM and mInfoVM fields that
 * UpdateNx and SetNx read.
 */
using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VpxClient.Common.Util;
using Vim = Vmomi;
using VirtualInfrastructure.Utils;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// This page allows expert users who need finer-grained control over VM CPU
   /// functionality than what the wizard provides to expose CPUID instructions
   /// directly to the GOS.
   /// </summary>
   public class OPAdvancedCPUID : GenericPage
   {
      protected const int  cNxLevel     = unchecked ((int)0x80000001);
      protected const int  cNxCharacter = 11; // this is character #11 in the 32-bit string (0 origin)
      protected const char cNxShow      = 'H'; // capital eitch
      protected const char cNxHide      = '0'; // the numeral zero
      protected const char cNxUseGos    = '-'; // dash

      protected static string sMaskChars = "01TFXxRH-";

      /// <summary>
      /// NotFound means no usable entry was seen; Advanced means the flag character is something
      /// other than a plain hide or show value, or the two vendors disagree.
      /// </summary>
      protected enum NxFlagStates {Hidden = 0, Exposed = 1, Advanced = 2, NotFound = 3};

      /// <summary>
      /// Per-vendor results of the last ExamineNxState: the guest OS defaults, the VM overrides,
      /// and the VM's own level entries that SetNx edits in place.
      /// </summary>
      protected NxFlagStates mNxGosIntel, mNxGosAMD;
      protected NxFlagStates mNxVMIntel , mNxVMAMD;
      protected Vim.Host.CpuIdInfo mInfoVMIntel, mInfoVMAMD;

      protected string mSummaryExpose;
      protected string mSummaryHide;
      protected string mSummaryAdvanced;
      protected string mSummaryError;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.GroupBox grpCPUID;
      private System.Windows.Forms.RadioButton radKeepCurrentNx;
      private System.Windows.Forms.RadioButton radExposeNx;
      private System.Windows.Forms.RadioButton radHideNx;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button butCPUID;

      public OPAdvancedCPUID()
      {
         /// Required Windows Form Designer support.
         InitializeComponent();
      }

      public OPAdvancedCPUID(ConfigEditor ce) : base(ce) 
      {
         /// Required Windows Form Designer support.
         InitializeComponent();
         mName = Resource.GetString("CfgEdit.OPAdvancedCPUID.Title");
         mSummaryExpose  = Resource.GetString("CfgEdit.OPAdvancedCPUID.SummaryExpose");
         mSummaryHide    = Resource.GetString("CfgEdit.OPAdvancedCPUID.SummaryHide");
         mSummaryAdvanced= Resource.GetString("CfgEdit.OPAdvancedCPUID.SummaryAdvanced");
         mSummaryError   = Resource.GetString("CfgEdit.OPAdvancedCPUID.SummaryError");
         mHelpID = 1100;
      }

      public override string GetSummary()
      {
         switch( ExamineNxState() )
         {
         case NxFlagStates.Exposed:
            return mSummaryExpose;
         case NxFlagStates.Hidden:
            return mSummaryHide;
         case NxFlagStates.Advanced:
            return mSummaryAdvanced;
         default:
            return mSummaryError;
         }
      }

      public override void Activate(EvteTo.CustomControls.ListViewEx  list, ListViewItem item)
      {
         base.Activate(list, item);
         // Cleared while the controls are filled in and set again at the end, so the page counts
         // as active only after PopulateNxControls has run.
         mIsActivated = false;

         // Disabling the group disables every radio button and the CPUID button inside it. It is
         // enabled only with feature-mask support, the Settings privilege and a powered-off VM.
         this.grpCPUID.Enabled = mCE.Options.Capabilities.CpuFeatureMaskSupported
            && mCE.Privileges.Settings
            && Vim.VirtualMachine.PowerState.poweredOff == mCE.VMPowerState;

         // When the group is disabled the radios are left as they are, and UpdateNx writes nothing
         // because it checks the same Enabled flag.
         if (grpCPUID.Enabled)
            PopulateNxControls();

         mIsActivated = true;
      }

      /// <summary>
      /// Reduces the guest OS defaults and the VM overrides to one state, and as a side effect
      /// refreshes the mNx and mInfoVM fields used by UpdateNx and SetNx.
      /// </summary>
      protected NxFlagStates ExamineNxState()
      {
         // Look first in the master CPUID list for anything interesting...
         Vim.Vm.GuestOsDescriptor osinfo =
            ConfigHelpers.FindGOS( mCE.OutSpec.GuestId, mCE.Options );

         VpxDebug.Assert( null != osinfo, "OPAdvanced CPUID: Invalid VM GOS tag.");
         // An unknown guest id or an empty master mask returns NotFound before any field is
         // touched, so GetSummary shows the error text.
         if (null == osinfo)
            return NxFlagStates.NotFound;

         VpxDebug.Assert( osinfo.CpuFeatureMask.Count > 0, "OPAdvanced CPUID: Master CPUID info for GOS ("+ mCE.OutSpec.GuestId +") is missing.");
         if (osinfo.CpuFeatureMask.Count <= 0)
            return NxFlagStates.NotFound;

         // Clear out our states...
         mNxGosIntel = NxFlagStates.NotFound;
         // Reset before scanning so a level missing on this pass reads as NotFound; the mInfoVM
         // fields are not reset and are only replaced when a matching entry is found.
         mNxGosAMD   = NxFlagStates.NotFound;
         mNxVMIntel  = NxFlagStates.NotFound;
         mNxVMAMD    = NxFlagStates.NotFound;

         // Determine if Nx is used and exposed by default in the GOS...
         foreach( Vim.Host.CpuIdInfo gos in osinfo.CpuFeatureMask )
         {
            if( cNxLevel == gos.Level )
            {
               // A case-insensitive match on "amd" selects the AMD slot; a null, empty or any
               // other vendor falls into the Intel slot.
               if (String.Compare(gos.Vendor, "amd", true) == 0)
                  mNxGosAMD = ExtractNx(gos.Edx);
               else
               {
                  VpxDebug.Assert(gos.Vendor == null ||
                     String.Compare(gos.Vendor, "Intel", true) == 0 ||
                     String.Empty == gos.Vendor,
                     "OPAdvanced CPUID: Unrecognized vendor tag in GOS data");
                  mNxGosIntel = ExtractNx(gos.Edx);
               }
            }
         }

         // Determine if this GOS instance has overridden it...
         foreach( Vim.Host.CpuIdInfo vm in mCE.CPUID )
         {
            if( cNxLevel == vm.Level )
            {
               if (String.Compare(vm.Vendor, "amd", true) == 0)
               {
                  mInfoVMAMD = vm;
                  // An empty Edx, or a '-' at the flag position, inherits the guest OS default for
                  // the same vendor.
                  mNxVMAMD = ExtractNx(vm.Edx, mNxGosAMD);
               }
               else
               {
                  VpxDebug.Assert(vm.Vendor == null ||
                     String.Compare(vm.Vendor, "Intel", true) == 0 ||
                     String.Empty == vm.Vendor,
                     "OPAdvanced CPUID: Unrecognized vendor tag in VM data");
                  mInfoVMIntel = vm;
                  mNxVMIntel = ExtractNx(vm.Edx, mNxGosIntel);
               }
            }
         }

         // If the VM has an Intel override, it wins when the AMD override is absent or equal:
         // Hidden with NotFound gives Hidden, Hidden with Exposed gives Advanced. Without an Intel
         // override, the guest OS defaults must agree, and any AMD override is not consulted.
         if (NxFlagStates.NotFound != mNxVMIntel)
         {
            if (NxFlagStates.NotFound == mNxVMAMD || mNxVMIntel == mNxVMAMD)
               return mNxVMIntel;
         }
         // Since the VM is not overriding either style, either go/set or both
         // need to match.
         else if (mNxGosIntel == mNxGosAMD)
            return mNxGosIntel;

         return NxFlagStates.Advanced;
      }

      protected void PopulateNxControls()
      {
         // Hidden and Exposed select their own radio and lock out keep-current; Advanced and
         // NotFound select keep-current so no value is imposed.
         switch(ExamineNxState())
         {
         case NxFlagStates.Hidden:
            radHideNx.Checked = true;
            radKeepCurrentNx.Enabled = false;
            break;
         case NxFlagStates.Exposed:
            radExposeNx.Checked = true;
            radKeepCurrentNx.Enabled = false;
            break;
         default:
            radKeepCurrentNx.Checked = true;
            radKeepCurrentNx.Enabled = true;
            break;
         }

         // Regardless of the state, nothing can be changed unless the VM is powered off.
         if (mCE.VMPowerState != Vim.VirtualMachine.PowerState.poweredOff)
         {
            radHideNx.Enabled = radExposeNx.Enabled = radKeepCurrentNx.Enabled = false;
         }
      }

      /// <summary>
      /// Writes only for the hide or expose radios; keep-current leaves mCE.CPUID untouched.
      /// </summary>
      protected void UpdateNx()
      {
         if( grpCPUID.Enabled )
         {
            if( radHideNx.Checked )
            {
               // Skipped only when both vendor overrides already equal Hidden. For example, Intel
               // Hidden with AMD NotFound still writes, which creates the AMD entry.
               if (mNxVMIntel != mNxVMAMD || NxFlagStates.Hidden != mNxVMIntel)
               {
                  SetNx(NxFlagStates.Hidden);
               }
            }
            else if( radExposeNx.Checked )
            {
               if (mNxVMIntel != mNxVMAMD || NxFlagStates.Exposed != mNxVMIntel)
               {
                  SetNx(NxFlagStates.Exposed);
               }
            }
         }
      }

      public override bool Deactivate()
      {
         // Always returns true, so leaving the page never fails; the radio choice is written to
         // mCE.CPUID here.
         UpdateNx();
         return true;
      }

      /// <summary>
      /// Reads the flag character from a guest OS default mask: '0' is Hidden, 'H' is Exposed, and
      /// anything else is Advanced.
      /// </summary>
      protected NxFlagStates ExtractNx(string data)
      {
         bool strippable = true;
         String cNxVal = CPUID.StripValue( data, ref strippable );

         VpxDebug.Assert( 32 == cNxVal.Length, "Bad CPUID string from backend!");

         if ('0' == cNxVal[cNxCharacter])
            return NxFlagStates.Hidden;

         if ('H' == cNxVal[cNxCharacter])
            return NxFlagStates.Exposed;

         VpxDebug.Assert('-' != cNxVal[cNxCharacter], "OPAdvanced CPUID: GOS mask contained '" + cNxUseGos + "'");
         // No toggle in this structure...uses default...
         return NxFlagStates.Advanced;
      }
      /// <summary>
      /// Reads a VM override, falling back to gosdefault when there is no data or the flag
      /// character is '-'.
      /// </summary>
      protected NxFlagStates ExtractNx(string data, NxFlagStates gosdefault)
      {
         if (null == data || String.Empty == data)
            return gosdefault;

         bool strippable = true;
         String cNxVal = CPUID.StripValue( data, ref strippable );

         VpxDebug.Assert( 32 == cNxVal.Length, "Bad CPUID string from backend!");
         VpxDebug.Assert( cNxVal.Length >= 32, "Invalid CPUID value found");

         // Pads a short value with '-' to 32 characters, so index cNxCharacter exists and a
         // missing position inherits the default.
         for(; cNxVal.Length < 32; cNxVal += cNxUseGos);

         if ('0' == cNxVal[cNxCharacter])
            return NxFlagStates.Hidden;

         if ('H' == cNxVal[cNxCharacter])
            return NxFlagStates.Exposed;

         if ('-' == cNxVal[cNxCharacter])
            return gosdefault;

         // The mask is entirely user-specified (possibly has '-' at other spots)...
         return NxFlagStates.Advanced;
      }

      /// <summary>
      /// Creates a cNxLevel entry whose four registers are 32 '-' characters, and appends it to
      /// mCE.CPUID so the next ExamineNxState finds it.
      /// </summary>
      protected Vim.Host.CpuIdInfo CreateNewLevel(bool forAMD)
      {
         // All masks are populated as 'use GOS default'...
         Vim.Host.CpuIdInfo v = Vim.Host.CpuIdInfo.NewInstance();
         v.Level = cNxLevel;
         // AMD entries are tagged "amd"; Intel entries use an empty vendor, which ExamineNxState
         // sorts into the Intel slot.
         v.Vendor = forAMD ? "amd" : String.Empty;
         v.Eax = new String(cNxUseGos, 32);
         v.Ebx = new String(cNxUseGos, 32);
         v.Ecx = new String(cNxUseGos, 32);
         v.Edx = new String(cNxUseGos, 32);
         mCE.CPUID.Append(v);
         return v;
      }

      /// <summary>
      /// Sets the flag character in both vendor entries, so a later ExamineNxState sees matching
      /// Intel and AMD overrides and returns the requested state.
      /// </summary>
      protected void SetNx(NxFlagStates state)
      {
         char newval;

         if( NxFlagStates.Hidden == state )
            newval = cNxHide;
         else if( NxFlagStates.Exposed == state )
            newval = cNxShow;
         else
         {
            // Only Hidden and Exposed can be written; any other state returns without changes.
            VpxDebug.Assert( false, "OPAdvanced CPUID: SetNx called with state other than hide or show");
            return;
         }

         if (null == mInfoVMAMD)
            mInfoVMAMD  = CreateNewLevel(true);

         // An entry with no Edx is first given 32 '-' characters, so only the flag position
         // becomes explicit.
         if (null == mInfoVMAMD.Edx || String.Empty == mInfoVMAMD.Edx)
            mInfoVMAMD.Edx = new String(cNxUseGos, 32);

         mInfoVMAMD.Edx  = UpdateRegister( mInfoVMAMD.Edx,  newval );

         if (null == mInfoVMIntel)
            mInfoVMIntel = CreateNewLevel(false);

         if (null == mInfoVMIntel.Edx || String.Empty == mInfoVMIntel.Edx)
            mInfoVMIntel.Edx = new String(cNxUseGos, 32);

         mInfoVMIntel.Edx  = UpdateRegister( mInfoVMIntel.Edx, newval );
      }

      /// <summary>
      /// Strips the register, pads it with '-' to 32 characters, and replaces index cNxCharacter.
      /// For example, 32 dashes with 'H' become eleven dashes, 'H', then twenty dashes.
      /// </summary>
      protected String UpdateRegister(String reg, char newval )
      {
         bool strippable = true;
         String cleanreg = CPUID.StripValue( reg, ref strippable );
         for(; cleanreg.Length < 32; cleanreg += cNxUseGos);

         // breakup the 32-char representation, where cNxCharacter is part
         // of the gorp about to be replaced...
         String front = cleanreg.Substring( 0,      cNxCharacter      );
         // front holds indexes 0–10 (11 characters) and back holds 12–31 (20 characters), which is
         // why the assert expects 31.
         String back  = cleanreg.Substring( cNxCharacter + 1);

         VpxDebug.Assert( (front.Length + back.Length) == 31, "oops");

         return CPUID.PadForVMODL(front + newval + back);
      }

      private void OnCPUID(object sender, System.EventArgs e)
      {
         // Pushes the radio choice into mCE.CPUID first, so the dialog opens on the current
         // selection.
         UpdateNx();

         using(CPUID cpuid = new CPUID(mCE))
         {
            cpuid.ShowDialog(mCE);
         }

         // Re-reads the state so the radios match whatever mCE.CPUID holds after the dialog
         // closes.
         PopulateNxControls();
      }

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPAdvancedCPUID));
         this.grpCPUID = new System.Windows.Forms.GroupBox();
         this.radKeepCurrentNx = new System.Windows.Forms.RadioButton();
         this.radExposeNx = new System.Windows.Forms.RadioButton();
         this.radHideNx = new System.Windows.Forms.RadioButton();
         this.label1 = new System.Windows.Forms.Label();
         this.butCPUID = new System.Windows.Forms.Button();
         this.grpCPUID.SuspendLayout();
         this.SuspendLayout();
         // 
         // grpCPUID
         // 
         this.grpCPUID.Controls.Add(this.radKeepCurrentNx);
         this.grpCPUID.Controls.Add(this.radExposeNx);
         this.grpCPUID.Controls.Add(this.radHideNx);
         this.grpCPUID.Controls.Add(this.label1);
         this.grpCPUID.Controls.Add(this.butCPUID);
         resources.ApplyResources(this.grpCPUID, "grpCPUID");
         this.grpCPUID.Name = "grpCPUID";
         this.grpCPUID.TabStop = false;
         // 
         // radKeepCurrentNx
         // 
         resources.ApplyResources(this.radKeepCurrentNx, "radKeepCurrentNx");
         this.radKeepCurrentNx.Name = "radKeepCurrentNx";
         // 
         // radExposeNx
         // 
         resources.ApplyResources(this.radExposeNx, "radExposeNx");
         this.radExposeNx.Name = "radExposeNx";
         // 
         // radHideNx
         // 
         resources.ApplyResources(this.radHideNx, "radHideNx");
         this.radHideNx.Name = "radHideNx";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // butCPUID
         // 
         resources.ApplyResources(this.butCPUID, "butCPUID");
         this.butCPUID.Name = "butCPUID";
         this.butCPUID.Click += new System.EventHandler(this.OnCPUID);
         // 
         // OPAdvancedCPUID
         // 
         this.Controls.Add(this.grpCPUID);
         this.Name = "OPAdvancedCPUID";
         this.grpCPUID.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion
   }
}

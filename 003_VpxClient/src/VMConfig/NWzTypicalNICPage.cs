/*
 * Lets the user choose zero to four virtual network adapters and, for each one, a network, an
 * adapter type and a connect check box. The owning NWz wizard holds the shared state in
 * mNWz.mHardware. OnActivate reads the host's device options and the guest OS descriptor, builds
 * the list of adapter types to offer, fills the combos and seeds defaults into that state.
 * UpdateControls pushes the state into the controls, and every control change event writes back
 * through DataChanged. AddSummaryItems later reads the same state, and
 * Store/RestoreInitialSettings snapshot and roll it back.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;
using VpxClient.Common.Localization;
using EvteTo.CustomControls.Tranformation;
using VpxClient.Common.Util;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Wizard page for the network adapters. It reads from and writes to the HardwareSettings object
   /// owned by the NWz wizard, so the page and the wizard's summary always see the same values.
   /// </summary>
   public class NWzTypicalNICPage : TocWzPage
   {
      private System.Windows.Forms.ComboBox cmbCount;
      private System.Windows.Forms.Label lblNetwork;
      private System.Windows.Forms.Label lblAdapter;
      private System.Windows.Forms.Label lblConnect;
      private System.Windows.Forms.Label lblNIC1;
      private System.Windows.Forms.ComboBox cmbNet1;
      private System.Windows.Forms.ComboBox cmbAdapter1;
      private System.Windows.Forms.CheckBox chkConnect1;
      private System.Windows.Forms.Label lblNIC2;
      private System.Windows.Forms.ComboBox cmbNet2;
      private System.Windows.Forms.ComboBox cmbAdapter2;
      private System.Windows.Forms.CheckBox chkConnect2;
      private System.Windows.Forms.Label lblNIC3;
      private System.Windows.Forms.ComboBox cmbNet3;
      private System.Windows.Forms.ComboBox cmbAdapter3;
      private System.Windows.Forms.CheckBox chkConnect3;
      private System.Windows.Forms.Label lblNIC4;
      private System.Windows.Forms.ComboBox cmbNet4;
      private System.Windows.Forms.ComboBox cmbAdapter4;
      private System.Windows.Forms.CheckBox chkConnect4;
      private System.Windows.Forms.LinkLabel linkAdapter;
      private System.Windows.Forms.GroupBox grpNormal;
      private System.Windows.Forms.Label staticCount;
      private System.Windows.Forms.GroupBox grpWarning;
      private System.Windows.Forms.LinkLabel linkWarning4;
      private System.Windows.Forms.PictureBox picWarning;
      private System.Windows.Forms.Label lblBigHonkinWarning;
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Owning wizard, cast from the constructor argument. Its mHardware field is the state this
      /// page edits.
      /// </summary>
      private NWz mNWz;
      /// <summary>
      /// Device option for the PCNet32 adapter, found in OnActivate. The asserts there expect it to
      /// be non-null once the option scan is done.
      /// </summary>
      private Vmomi.Vm.Device.VirtualPCNet32Option mVlance = null;
      private Vmomi.Vm.Device.VirtualVmxnetOption mVmxnet = null;
      private Vmomi.Vm.Device.VirtualE1000Option mE1000 = null;
      private Vmomi.Vm.Device.VirtualVmxnet2Option mVmxnet2 = null;
      /// <summary>
      /// First network backing option found among the adapter device options. The search stops once
      /// this is set.
      /// </summary>
      private Vmomi.Vm.Device.VirtualEthernetCardOption.NetworkBackingOption mModern = null;
      /// <summary>
      /// Copied from the PCNet32 option's SupportsMorphing flag. When true, the PCNet32 entry uses
      /// the morphing label and a separately listed vmxnet type is not offered on its own.
      /// </summary>
      private bool                  mMorphing = false;
      /// <summary>
      /// Parallel to mOfferStrings: index i of an adapter combo corresponds to mOfferTypes[i],
      /// which is how DataChanged maps a selection back to a Type.
      /// </summary>
      private System.Collections.ArrayList mOfferTypes;
      private System.Collections.ArrayList mOfferStrings;
      private string                mLabelVlance = string.Empty;
      private string                mLabelVmxnet = string.Empty;
      private string                mLabelMorphing = string.Empty;
      private string                mLabelE1000 = string.Empty;
      private string                mLabelVmxnet2 = string.Empty;
      /// <summary>
      /// Optional list of existing ethernet cards set through SpecifyNics. OnActivate consumes it
      /// once and then sets it back to null.
      /// </summary>
      private System.Collections.ArrayList mSpecialInitialization;
      /// <summary>
      /// Snapshot of the hardware settings taken the first time StoreInitialSettings runs. It stays
      /// null until then, and RestoreInitialSettings does nothing without it.
      /// </summary>
      private VpxClient.VMConfig.NWz.HardwareSettings mInitialSettings;


      /// <summary>
      /// Parameterless constructor used without a wizard. It only builds the controls and makes the
      /// full text of both link labels clickable.
      /// </summary>
      public NWzTypicalNICPage()
      {
          InitializeComponent();
          linkAdapter.LinkArea = new LinkArea(0, linkAdapter.Text.Length);
          linkWarning4.LinkArea = new LinkArea(0, linkWarning4.Text.Length);
      }
      public NWzTypicalNICPage(TocWizard myBoss) : base(myBoss) {
         InitializeComponent();

         // Init network performance link label
         linkAdapter.LinkArea = new LinkArea(Resource.GetString("HWz.EthernetConnectionPage.NetworkPerf").IndexOf("{0}"), Resource.GetString("HWz.EthernetConnectionPage.VMwareKB").Length);
         // The clickable range set just above starts where "{0}" sits in the format string and is
         // as long as the inserted text. For example, a format "See {0}." with inserted text "KB"
         // gives LinkArea(4, 2), which covers exactly "KB".
         linkAdapter.Text = String.Format(Resource.GetString("HWz.EthernetConnectionPage.NetworkPerf"), Resource.GetString("HWz.EthernetConnectionPage.VMwareKB"));  // set text after setting the LinkArea

         // The resource text holds literal backslash-n pairs, and these become real line breaks
         // here.
         lblBigHonkinWarning.Text = lblBigHonkinWarning.Text.Replace("\\n", Environment.NewLine);

         // Entry 0 of the count combo stands for zero adapters. Its text is replaced with a
         // localized string, while entries 1 to 4 keep their designer text.
         this.cmbCount.Items[0] = Resource.GetString("VMConfig.NWzTypicalPage.cmbCount");

         // The warning group is placed on top of the normal group so PopulateNetworks can swap
         // between them in the same spot.
         this.grpWarning.Location = this.grpNormal.Location;
         this.grpWarning.Hide();

         mNWz = (NWz)myBoss;

         mLabelVlance = Resource.GetString("BWz.NIC.Vlance");
         mLabelVmxnet = Resource.GetString("BWz.NIC.Vmxnet");
         mLabelMorphing = Resource.GetString("BWz.NIC.Morphing");
         mLabelE1000 = Resource.GetString("BWz.NIC.E1000");
         mLabelVmxnet2 = Resource.GetString("BWz.NIC.Vmxnet2");

         // Page metadata fields inherited from the wizard page base class: nesting depth, title,
         // subtitle, table-of-contents text and help context ID. OnHostConfigLink passes the help
         // context ID to the help viewer.
         mGroupDepth = 0;
         mTitle = Resource.GetString("NWz.NICpage.Title");
         mSubtitle = Resource.GetString("NWz.NICpage.Subtitle");
         mTocEntry = Resource.GetString("NWz.NICpage.TOCentry");
         mPageContextID = 1008;

         FocusBox.Apply(chkConnect1);
         FocusBox.Apply(chkConnect2);
         FocusBox.Apply(chkConnect3);
         FocusBox.Apply(chkConnect4);
      }

      /// <summary>
      /// Must be called before OnActivate to take effect. The list is read as VirtualEthernetCard
      /// objects with network backing, and the first four entries set the NIC names and types.
      /// </summary>
      public void SpecifyNics(ArrayList nics) {
         mSpecialInitialization = nics;
      }
	
      /// <summary>
      /// Maps a NIC runtime type to its display label. PCNet32 gets the morphing label when
      /// mMorphing is set, and an unknown type triggers a debug assert and returns an empty string.
      /// </summary>
      private string DescribeNic(Type type)
      {
         if (type == typeof(Vmomi.Vm.Device.VirtualPCNet32)) {
            if (! mMorphing)
                return mLabelVlance;
            else
                return mLabelMorphing;
         }
         else if (type == typeof(Vmomi.Vm.Device.VirtualVmxnet))
            return mLabelVmxnet;
         else if (type == typeof(Vmomi.Vm.Device.VirtualE1000))
             return mLabelE1000;
         else if (type == typeof(Vmomi.Vm.Device.VirtualVmxnet2))
             return mLabelVmxnet2;
         
         VpxDebug.Assert(false, "Unrecognized NIC type in DescribeNic()");
          return string.Empty;
      }

      /// <summary>
      /// Adds a network row for NIC number index. A type row is added only when more than one
      /// adapter type is offered, which relies on mOfferTypes having been built by OnActivate.
      /// </summary>
      private void AddNICSummary(ListView list, int index, String net, Type type) {
         ListViewItem item = new ListViewItem(string.Format(Resource.GetString("NWz.Summary.Network"), index));
         item.SubItems.Add(net);
         list.Items.Add(item);

         if (mOfferTypes.Count > 1) {
            ListViewItem item2 = new ListViewItem(string.Format(Resource.GetString("NWz.Summary.NICtype"), index));
            item2.SubItems.Add(DescribeNic(type));
            list.Items.Add(item2);
         }
      }

      /// <summary>
      /// The count row shows the "None" string when NICcount is 0. Then one AddNICSummary call is
      /// made per configured NIC, so c = 2 produces rows for NIC 1 and NIC 2 only.
      /// </summary>
      public override void AddSummaryItems(ListView list) {
         int c = mNWz.mHardware.NICcount;

         ListViewItem item1 = new ListViewItem(Resource.GetString("NWz.Summary.NICcount"));
         if (c > 0) {
            item1.SubItems.Add(c.ToString());
         } else {
             item1.SubItems.Add(Resource.GetString("NWz.Summary.None"));
         }
         list.Items.Add(item1);

         if (c > 0) {
            AddNICSummary(list, 1, mNWz.mHardware.NIC1Name, mNWz.mHardware.NIC1Type);
         }
         if (c > 1) {
            AddNICSummary(list, 2, mNWz.mHardware.NIC2Name, mNWz.mHardware.NIC2Type);
         }
         if (c > 2) {
            AddNICSummary(list, 3, mNWz.mHardware.NIC3Name, mNWz.mHardware.NIC3Type);
         }
         if (c > 3) {
            AddNICSummary(list, 4, mNWz.mHardware.NIC4Name, mNWz.mHardware.NIC4Type);
         }
      }

      /// <summary>
      /// Runs each time the page is shown. It scans the host's device options, applies any
      /// SpecifyNics input, builds the offered types, corrects invalid NIC types, fills the combos,
      /// and either shows the controls or, with no networks, the warning group.
      /// </summary>
      public override void OnActivate() {
         foreach (Vmomi.Vm.Device.VirtualDeviceOption option in (VirtualInfrastructure.ArrayObject)mNWz.Options.HardwareOptions.VirtualDeviceOption)
         {
            if (option is Vmomi.Vm.Device.VirtualVmxnet2Option) {
               mVmxnet2 = option as Vmomi.Vm.Device.VirtualVmxnet2Option;
               mNWz.mHardware.OptionVmxnet2 = this.mVmxnet2;
            }
            else if (option is Vmomi.Vm.Device.VirtualPCNet32Option) {
               mVlance = option as Vmomi.Vm.Device.VirtualPCNet32Option;
               mNWz.mHardware.OptionVlance = this.mVlance;
               
               // The morphing flag is taken only from the PCNet32 option, and DescribeNic and the
               // offer loop below read it.
               mMorphing = mVlance.SupportsMorphing;
            }
            else if (option is Vmomi.Vm.Device.VirtualVmxnetOption) {
               mVmxnet = option as Vmomi.Vm.Device.VirtualVmxnetOption;
               mNWz.mHardware.OptionVmxnet = this.mVmxnet;
            }
            else if (option is Vmomi.Vm.Device.VirtualE1000Option) {
               mE1000 = option as Vmomi.Vm.Device.VirtualE1000Option;
               mNWz.mHardware.OptionE1000 = this.mE1000;
            }
            else {
               continue;
            }

            // Look for modern backing type
            if (mModern == null) {
               // Takes the network backing from the first adapter option that has one. After that,
               // mModern is non-null and later options are not searched.
               foreach (Vmomi.Vm.Device.VirtualDeviceOption.BackingOption backing in (VirtualInfrastructure.ArrayObject)option.BackingOption_) {
                  if (backing is Vmomi.Vm.Device.VirtualEthernetCardOption.NetworkBackingOption) {
                     mModern = backing as Vmomi.Vm.Device.VirtualEthernetCardOption.NetworkBackingOption;
                  }
               }
            }
         }

         VpxDebug.Assert(mVlance != null, "Host reports it doesn't support PCNet32!");
         VpxDebug.Assert(mVmxnet != null || mVlance.SupportsMorphing,
                         "Host reports it doesn't support either vmxnet or morphing!");

         if (mSpecialInitialization != null) {
            // NICcount becomes the number of supplied cards, and each supplied card overwrites the
            // name and type of its slot. The name comes from the backing's DeviceName and the type
            // is the card's own runtime type.
            mNWz.mHardware.NICcount = mSpecialInitialization.Count;
            if (mSpecialInitialization.Count > 0) {
               Vmomi.Vm.Device.VirtualEthernetCard nic1 = (Vmomi.Vm.Device.VirtualEthernetCard)mSpecialInitialization[0];
               Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo netBacking;
               netBacking = (Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo)nic1.Backing;
               mNWz.mHardware.NIC1Name = netBacking.DeviceName;

               mNWz.mHardware.NIC1Type = mSpecialInitialization[0].GetType();
            }
            if (mSpecialInitialization.Count > 1) {
               Vmomi.Vm.Device.VirtualEthernetCard nic1 = (Vmomi.Vm.Device.VirtualEthernetCard)mSpecialInitialization[1];
               Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo netBacking;
               netBacking = (Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo)nic1.Backing;
               mNWz.mHardware.NIC2Name = netBacking.DeviceName;

               mNWz.mHardware.NIC2Type = mSpecialInitialization[1].GetType();
            }
            if (mSpecialInitialization.Count > 2) {
               Vmomi.Vm.Device.VirtualEthernetCard nic1 = (Vmomi.Vm.Device.VirtualEthernetCard)mSpecialInitialization[2];
               Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo netBacking;
               netBacking = (Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo)nic1.Backing;
               mNWz.mHardware.NIC3Name = netBacking.DeviceName;

               mNWz.mHardware.NIC3Type = mSpecialInitialization[2].GetType();
            }
            if (mSpecialInitialization.Count > 3) {
               Vmomi.Vm.Device.VirtualEthernetCard nic1 = (Vmomi.Vm.Device.VirtualEthernetCard)mSpecialInitialization[3];
               Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo netBacking;
               netBacking = (Vmomi.Vm.Device.VirtualEthernetCard.NetworkBackingInfo)nic1.Backing;
               mNWz.mHardware.NIC4Name = netBacking.DeviceName;

               mNWz.mHardware.NIC4Type = mSpecialInitialization[3].GetType();
            }

            // Clearing the list makes the supplied cards apply only on the first activation, so
            // later visits keep the user's edits.
            mSpecialInitialization = null;
         }

         // The offer lists are rebuilt on every activation, so the adapter combos stay in step
         // with the current guest OS.
         mOfferTypes = new System.Collections.ArrayList();
         mOfferStrings = new System.Collections.ArrayList();

         bool vmxnetRecommended = false;
         bool vlanceNeeded = false;
         bool vmxnetNeeded = false;

         // For a morphing PCNet32, a supported vmxnet type is only noted, not offered. Any other
         // supported type is offered if the host has a device option for it. vmxnetRecommended
         // ends up true only when the guest's recommended type was actually added to the offers.
         foreach (Type type in (VirtualInfrastructure.ArrayObject)this.mNWz.mHardware.GOS.SupportedEthernetCard) {
            if (typeof(Vmomi.Vm.Device.VirtualVmxnet) == type && this.mMorphing) {
               // Do not take vmxnet from supported ones, only morphing one
               vmxnetNeeded = true;
            }
            else {
               if (typeof(Vmomi.Vm.Device.VirtualPCNet32) == type) {
                  vlanceNeeded = true;
               }

               if (mNWz.mHardware.NICOption(type) == null) {
                  VpxDebug.Assert(false, String.Format("ConfigOption inconsistency: GOS descriptor for '{0}' lists NIC type '{1}', but that NIC type is not listed in VirtualDeviceOptions. Please report as a VPX/Server Management/hostagent bug.",
                                  mNWz.mHardware.GOS.Id, type.Name));
               }
               else {
                  mOfferTypes.Add(type);
                  mOfferStrings.Add(DescribeNic(type));

                  if (type == this.mNWz.mHardware.GOS.RecommendedEthernetCard) {
                     vmxnetRecommended = true;
                  }
               }
            }
         }

         // if vmxnet is needed and vlance is not offered then add vmxnet to list
         if (vmxnetNeeded && !vlanceNeeded)
         {
             // Vmxnet is offered only when it was held back and PCNet32 is not supported. For
             // example, supported {Vmxnet} with morphing gives offers [Vmxnet], while supported
             // {PCNet32, Vmxnet} with morphing gives only [PCNet32] under the morphing label.
             mOfferTypes.Add(typeof(Vmomi.Vm.Device.VirtualVmxnet));
             mOfferStrings.Add(DescribeNic(typeof(Vmomi.Vm.Device.VirtualVmxnet)));
         }

         VpxDebug.Assert(vmxnetRecommended, String.Format("ConfigOption inconsistency: GOS descriptor for '{0}' recommends NIC type '{1}' but that type is not available. Please report as a VPX/Server Management/hostagent bug.",
                         mNWz.mHardware.GOS.Id, mNWz.mHardware.GOS.RecommendedEthernetCard.Name));
         VpxDebug.Assert(mOfferTypes.Count > 0, "No valid NIC types in OnActivate()");

         // The default type is the recommended card if it was offered, otherwise the first offered
         // type. For example, a recommended Vmxnet that was held back under morphing, with offers
         // [PCNet32, E1000], gives PCNet32 as the default.
         Type defaultType = mNWz.mHardware.GOS.RecommendedEthernetCard;
         if (! vmxnetRecommended) {
            defaultType = (Type)mOfferTypes[0];
         } 

         // A NIC type that is unset or not in the guest's supported list is replaced by the
         // default type, so leftover types from a different guest OS never reach MatchType
         // unchecked.
         if (mNWz.mHardware.NIC1Type == null || !((VirtualInfrastructure.ArrayObject)mNWz.mHardware.GOS.SupportedEthernetCard).Contains(mNWz.mHardware.NIC1Type)) {
             mNWz.mHardware.NIC1Type = defaultType;
         }
         if (mNWz.mHardware.NIC2Type == null || !((VirtualInfrastructure.ArrayObject)mNWz.mHardware.GOS.SupportedEthernetCard).Contains(mNWz.mHardware.NIC2Type)) {
             mNWz.mHardware.NIC2Type = defaultType;
         }
         if (mNWz.mHardware.NIC3Type == null || !((VirtualInfrastructure.ArrayObject)mNWz.mHardware.GOS.SupportedEthernetCard).Contains(mNWz.mHardware.NIC3Type)) {
             mNWz.mHardware.NIC3Type = defaultType;
         }
         if (mNWz.mHardware.NIC4Type == null || !((VirtualInfrastructure.ArrayObject)mNWz.mHardware.GOS.SupportedEthernetCard).Contains(mNWz.mHardware.NIC4Type)) {
             mNWz.mHardware.NIC4Type = defaultType;
         }

         // All four adapter combos get the same strings in the same order as mOfferTypes, which
         // keeps the index mapping used by DataChanged and MatchType.
         string[] array = (string[])mOfferStrings.ToArray(typeof(string));

         this.cmbAdapter1.Items.Clear();
         this.cmbAdapter1.Items.AddRange(array);
         this.cmbAdapter2.Items.Clear();
         this.cmbAdapter2.Items.AddRange(array);
         this.cmbAdapter3.Items.Clear();
         this.cmbAdapter3.Items.AddRange(array);
         this.cmbAdapter4.Items.Clear();
         this.cmbAdapter4.Items.AddRange(array);

         // With no networks on the target, PopulateNetworks has already shown the warning and set
         // NICcount to 0, and the method only asks the wizard to move focus.
         if (! PopulateNetworks()) {
            mWizard.FocusNext();
         }
         else {
            // An empty NIC name gets a default network chosen round-robin: NIC k takes item (k-1)
            // modulo the network count. With networks [A, B], this gives NIC1 = A, NIC2 = B, NIC3
            // = A and NIC4 = B. All four combos hold the same list, so cmbNet2's count applies to
            // each.
            if (mNWz.mHardware.NIC1Name == string.Empty)
               mNWz.mHardware.NIC1Name = (string)this.cmbNet1.Items[0];
            if (mNWz.mHardware.NIC2Name == string.Empty)
                mNWz.mHardware.NIC2Name = (string)this.cmbNet2.Items[1 % this.cmbNet2.Items.Count];
            if (mNWz.mHardware.NIC3Name == string.Empty)
                mNWz.mHardware.NIC3Name = (string)this.cmbNet3.Items[2 % this.cmbNet2.Items.Count];
            if (mNWz.mHardware.NIC4Name == string.Empty)
                mNWz.mHardware.NIC4Name = (string)this.cmbNet4.Items[3 % this.cmbNet2.Items.Count];

            // Setting the index fires OnCountSelChanged only if the index actually changes. The
            // explicit UpdateControls call that follows refreshes the controls in either case.
            this.cmbCount.SelectedIndex = mNWz.mHardware.NICcount;
            this.UpdateControls();

            cmbCount.Focus();
         }

         base.OnActivate();
      }
	
      /// <summary>
      /// Copies the snapshot back into the wizard's shared hardware settings.
      /// </summary>
      public override void RestoreInitialSettings()
      {
          RestoreInitialHardwareSettings(mNWz.mHardware);
      }
      /// <summary>
      /// The parameter is the target being overwritten, despite its name. When no snapshot was ever
      /// stored, the call changes nothing.
      /// </summary>
      private void RestoreInitialHardwareSettings(NWz.HardwareSettings initialSettings)
      {
          if (mInitialSettings != null)
          {
              initialSettings.NICcount = mInitialSettings.NICcount;
              initialSettings.NIC1Type = mInitialSettings.NIC1Type;
              initialSettings.NIC2Type = mInitialSettings.NIC2Type;
              initialSettings.NIC3Type = mInitialSettings.NIC3Type;
              initialSettings.NIC4Type = mInitialSettings.NIC4Type;
              initialSettings.NIC1Name = mInitialSettings.NIC1Name;
              initialSettings.NIC2Name = mInitialSettings.NIC2Name;
              initialSettings.NIC3Name = mInitialSettings.NIC3Name;
              initialSettings.NIC4Name = mInitialSettings.NIC4Name;
              initialSettings.NIC1Connect = mInitialSettings.NIC1Connect;
              initialSettings.NIC2Connect = mInitialSettings.NIC2Connect;
              initialSettings.NIC3Connect = mInitialSettings.NIC3Connect;
              initialSettings.NIC4Connect = mInitialSettings.NIC4Connect;
          }
      }

      protected override void StoreInitialSettings()
      {
          StoreInitialHardwareSettings(mNWz.mHardware);
      }
      /// <summary>
      /// Takes the snapshot only on the first call. Later calls keep the original values, so a
      /// restore always returns to the state first stored.
      /// </summary>
      private void StoreInitialHardwareSettings(NWz.HardwareSettings initialSettings)
      {
          if (mInitialSettings == null)
          {
              mInitialSettings = new NWz.HardwareSettings();
              mInitialSettings.NICcount = initialSettings.NICcount;
              mInitialSettings.NIC1Type = initialSettings.NIC1Type;
              mInitialSettings.NIC2Type = initialSettings.NIC2Type;
              mInitialSettings.NIC3Type = initialSettings.NIC3Type;
              mInitialSettings.NIC4Type = initialSettings.NIC4Type;
              mInitialSettings.NIC1Name = initialSettings.NIC1Name;
              mInitialSettings.NIC2Name = initialSettings.NIC2Name;
              mInitialSettings.NIC3Name = initialSettings.NIC3Name;
              mInitialSettings.NIC4Name = initialSettings.NIC4Name;
              mInitialSettings.NIC1Connect = initialSettings.NIC1Connect;
              mInitialSettings.NIC2Connect = initialSettings.NIC2Connect;
              mInitialSettings.NIC3Connect = initialSettings.NIC3Connect;
              mInitialSettings.NIC4Connect = initialSettings.NIC4Connect;
          }
      }

      /// <summary>
      /// Fills all four network combos with the target's network names in the same order. It
      /// returns false and shows the warning group, with NICcount forced to 0, when there are no
      /// networks.
      /// </summary>
      private bool PopulateNetworks() {
         // BeginUpdate and EndUpdate hold off repainting while the four lists are cleared and
         // refilled.
         this.cmbNet1.BeginUpdate();
         this.cmbNet2.BeginUpdate();
         this.cmbNet3.BeginUpdate();
         this.cmbNet4.BeginUpdate();
         this.cmbNet1.Items.Clear();
         this.cmbNet2.Items.Clear();
         this.cmbNet3.Items.Clear();
         this.cmbNet4.Items.Clear();
		 
         foreach (Vmomi.Vm.NetworkInfo net in (VirtualInfrastructure.ArrayObject)mNWz.Target.Network) {
            cmbNet1.Items.Add(net.Name);
            cmbNet2.Items.Add(net.Name);
            cmbNet3.Items.Add(net.Name);
            cmbNet4.Items.Add(net.Name);
         }

         this.cmbNet1.EndUpdate();
         this.cmbNet2.EndUpdate();
         this.cmbNet3.EndUpdate();
         this.cmbNet4.EndUpdate();

         if (this.cmbNet1.Items.Count < 1) {
            this.grpNormal.Hide();
            this.grpWarning.Show();
            this.mNWz.mHardware.NICcount = 0;
            return false;
         }

         this.grpWarning.Hide();
         this.grpNormal.Show();
         return true;
      }

      /// <summary>
      /// Next is disabled as soon as any NIC within the selected count has no network selected.
      /// With a count index of 0, no NIC is checked and Next stays enabled.
      /// </summary>
      private void AbleNext() {
         bool able = true;

         if (cmbCount.SelectedIndex > 0 && cmbNet1.SelectedIndex < 0) {
            able = false;
         }
         else if (cmbCount.SelectedIndex > 1 && cmbNet2.SelectedIndex < 0) {
            able = false;
         }
         else if (cmbCount.SelectedIndex > 2 && cmbNet3.SelectedIndex < 0) {
            able = false;
         }
         else if (cmbCount.SelectedIndex > 3 && cmbNet4.SelectedIndex < 0) {
            able = false;
         }

         mWizard.NextEnabled = able;
      }
		
      // If we find the given string in the list, select it.  Otherwise, select the first item.
      private bool MatchString(ComboBox cmb, string val) {
         // If val is not in the list, the selection does not read back as val, and index 0 is
         // selected instead. Changing the selection fires OnDataChanged, which writes the new
         // network name into the hardware settings.
         cmb.SelectedItem = val;
         if ((string)cmb.SelectedItem != val) {
             cmb.SelectedIndex = 0;
             return false;
         }
         return true;
      }

       /// <summary>
       /// The loop runs from last to first, so each index ends at the lowest matching position. The
       /// NIC's own type wins, then the default type, then index 0. For example, offers [PCNet32,
       /// E1000] with nictype Vmxnet and default E1000 selects index 1 and returns true.
       /// </summary>
       private bool MatchType(System.Windows.Forms.ComboBox cmb, System.Type nictype, System.Type defaulttype)
      {
         int nicIndex = -1;
         int defaultIndex = -1;

         for (int i = mOfferTypes.Count - 1; i >= 0; --i) {
            if (mOfferTypes[i] == nictype) {
               nicIndex = i;
            }
            if (mOfferTypes[i] == defaulttype) {
               defaultIndex = i;
            }
         }

         if (nicIndex >= 0) {
            cmb.SelectedIndex = nicIndex;
            return true;
         }
         else if (defaultIndex >= 0) {
            cmb.SelectedIndex = defaultIndex;
            return true;
         }

         cmb.SelectedIndex = 0;
         return false;
      }

      /// <summary>
      /// Count index 0 leaves row 1 visible but disabled. Rows 2 to 4 are shown only when the count
      /// reaches them. Each active row is loaded from the hardware settings, and the selection and
      /// check changes fire OnDataChanged, which writes the resolved values back.
      /// </summary>
      private void UpdateControls() {
         if (cmbCount.SelectedIndex <= 0) {
            lblNetwork.Enabled = false;
            lblAdapter.Enabled = false;
            lblConnect.Enabled = false;
            lblNIC1.Enabled = false;
            cmbNet1.Enabled = false;
            cmbAdapter1.Enabled = false;
            chkConnect1.Enabled = false;
         }
         else {
            lblNetwork.Enabled = true;
            lblAdapter.Enabled = true;
            lblConnect.Enabled = true;
            lblNIC1.Enabled = true;
            cmbNet1.Enabled = true;
            cmbAdapter1.Enabled = true;
            chkConnect1.Enabled = true;

             MatchString(cmbNet1, mNWz.mHardware.NIC1Name);
             // The guest's recommended card is the fallback when NIC1Type is not among the offered
             // types.
             MatchType(cmbAdapter1, mNWz.mHardware.NIC1Type, mNWz.mHardware.GOS.RecommendedEthernetCard);

             chkConnect1.Checked = mNWz.mHardware.NIC1Connect;
         }
         if (cmbCount.SelectedIndex > 1) {
            this.lblNIC2.Show();
            this.cmbNet2.Show();
            this.cmbAdapter2.Show();
            this.chkConnect2.Show();

             MatchString(cmbNet2, mNWz.mHardware.NIC2Name);
             MatchType(cmbAdapter2, mNWz.mHardware.NIC2Type, mNWz.mHardware.GOS.RecommendedEthernetCard);

             chkConnect2.Checked = mNWz.mHardware.NIC2Connect;
         }
         else {
            this.lblNIC2.Hide();
            this.cmbNet2.Hide();
            this.cmbAdapter2.Hide();
            this.chkConnect2.Hide();
         }
         if (cmbCount.SelectedIndex > 2) {
            this.lblNIC3.Show();
            this.cmbNet3.Show();
            this.cmbAdapter3.Show();
            this.chkConnect3.Show();

             MatchString(cmbNet3, mNWz.mHardware.NIC3Name);
             MatchType(cmbAdapter3, mNWz.mHardware.NIC3Type, mNWz.mHardware.GOS.RecommendedEthernetCard);

             chkConnect3.Checked = mNWz.mHardware.NIC3Connect;
         }
         else {
            this.lblNIC3.Hide();
            this.cmbNet3.Hide();
            this.cmbAdapter3.Hide();
            this.chkConnect3.Hide();
         }
         if (cmbCount.SelectedIndex > 3) {
            this.lblNIC4.Show();
            this.cmbNet4.Show();
            this.cmbAdapter4.Show();
            this.chkConnect4.Show();

             MatchString(cmbNet4, mNWz.mHardware.NIC4Name);
             MatchType(cmbAdapter4, mNWz.mHardware.NIC4Type, mNWz.mHardware.GOS.RecommendedEthernetCard);

             chkConnect4.Checked = mNWz.mHardware.NIC4Connect;
         }
         else {
            this.lblNIC4.Hide();
            this.cmbNet4.Hide();
            this.cmbAdapter4.Hide();
            this.chkConnect4.Hide();
         }

         // Re-evaluates Next after every row has been refreshed, because the selected count may
         // now include rows with no network selected.
         AbleNext();
      }

      /// <summary>
      /// The count combo entries run from zero to four adapters, so the selected index is the NIC
      /// count itself.
      /// </summary>
      private void CountChanged() {
         mNWz.mHardware.NICcount = cmbCount.SelectedIndex;
         UpdateControls();
      }
      /// <summary>
      /// Routes each control change to the matching field of the hardware settings. Adapter changes
      /// are ignored while the combo has no selection (index -1), which would otherwise fail the
      /// mOfferTypes lookup. Network names are taken from the combo text.
      /// </summary>
      private void DataChanged(object sender) {
         if (sender == cmbNet1)
            mNWz.mHardware.NIC1Name = this.cmbNet1.Text;

         else if (sender == cmbAdapter1 && cmbAdapter1.SelectedIndex >= 0)
            mNWz.mHardware.NIC1Type = (Type)mOfferTypes[cmbAdapter1.SelectedIndex];

         else if (sender == chkConnect1)
            mNWz.mHardware.NIC1Connect = chkConnect1.Checked;

         else if (sender == cmbNet2)
            mNWz.mHardware.NIC2Name = this.cmbNet2.Text;

         else if (sender == cmbAdapter2 && cmbAdapter2.SelectedIndex >= 0)
            mNWz.mHardware.NIC2Type = (Type)mOfferTypes[cmbAdapter2.SelectedIndex];

         else if (sender == chkConnect2)
            mNWz.mHardware.NIC2Connect = chkConnect2.Checked;

         else if (sender == cmbNet3)
            mNWz.mHardware.NIC3Name = this.cmbNet3.Text;

         else if (sender == cmbAdapter3 && cmbAdapter3.SelectedIndex >= 0)
            mNWz.mHardware.NIC3Type = (Type)mOfferTypes[cmbAdapter3.SelectedIndex];

         else if (sender == chkConnect3)
            mNWz.mHardware.NIC3Connect = chkConnect3.Checked;

         else if (sender == cmbNet4)
            mNWz.mHardware.NIC4Name = this.cmbNet4.Text;

         else if (sender == cmbAdapter4 && cmbAdapter4.SelectedIndex >= 0)
            mNWz.mHardware.NIC4Type = (Type)mOfferTypes[cmbAdapter4.SelectedIndex];

         else if (sender == chkConnect4)
            mNWz.mHardware.NIC4Connect = chkConnect4.Checked;

         // Any edit can change whether every active NIC has a network, so Next is checked again.
         AbleNext();
      }
      /////////////////// Windows Form Designer stuff //////////////////////

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Only managed disposal releases the designer's component container, and the base class
         // is always disposed as well.
         if( disposing )
         {
            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }
		#region Component Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzTypicalNICPage));
         this.grpNormal = new System.Windows.Forms.GroupBox();
         this.linkAdapter = new System.Windows.Forms.LinkLabel();
         this.chkConnect4 = new System.Windows.Forms.CheckBox();
         this.cmbAdapter4 = new System.Windows.Forms.ComboBox();
         this.cmbNet4 = new System.Windows.Forms.ComboBox();
         this.lblNIC4 = new System.Windows.Forms.Label();
         this.chkConnect3 = new System.Windows.Forms.CheckBox();
         this.cmbAdapter3 = new System.Windows.Forms.ComboBox();
         this.cmbNet3 = new System.Windows.Forms.ComboBox();
         this.lblNIC3 = new System.Windows.Forms.Label();
         this.chkConnect2 = new System.Windows.Forms.CheckBox();
         this.cmbAdapter2 = new System.Windows.Forms.ComboBox();
         this.cmbNet2 = new System.Windows.Forms.ComboBox();
         this.lblNIC2 = new System.Windows.Forms.Label();
         this.cmbAdapter1 = new System.Windows.Forms.ComboBox();
         this.cmbNet1 = new System.Windows.Forms.ComboBox();
         this.lblNIC1 = new System.Windows.Forms.Label();
         this.lblConnect = new System.Windows.Forms.Label();
         this.lblAdapter = new System.Windows.Forms.Label();
         this.lblNetwork = new System.Windows.Forms.Label();
         this.cmbCount = new System.Windows.Forms.ComboBox();
         this.staticCount = new System.Windows.Forms.Label();
         this.chkConnect1 = new System.Windows.Forms.CheckBox();
         this.grpWarning = new System.Windows.Forms.GroupBox();
         this.lblBigHonkinWarning = new System.Windows.Forms.Label();
         this.picWarning = new System.Windows.Forms.PictureBox();
         this.linkWarning4 = new System.Windows.Forms.LinkLabel();
         this.grpNormal.SuspendLayout();
         this.grpWarning.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
         this.SuspendLayout();
         // 
         // grpNormal
         // 
         this.grpNormal.Controls.Add(this.linkAdapter);
         this.grpNormal.Controls.Add(this.chkConnect4);
         this.grpNormal.Controls.Add(this.cmbAdapter4);
         this.grpNormal.Controls.Add(this.cmbNet4);
         this.grpNormal.Controls.Add(this.lblNIC4);
         this.grpNormal.Controls.Add(this.chkConnect3);
         this.grpNormal.Controls.Add(this.cmbAdapter3);
         this.grpNormal.Controls.Add(this.cmbNet3);
         this.grpNormal.Controls.Add(this.lblNIC3);
         this.grpNormal.Controls.Add(this.chkConnect2);
         this.grpNormal.Controls.Add(this.cmbAdapter2);
         this.grpNormal.Controls.Add(this.cmbNet2);
         this.grpNormal.Controls.Add(this.lblNIC2);
         this.grpNormal.Controls.Add(this.cmbAdapter1);
         this.grpNormal.Controls.Add(this.cmbNet1);
         this.grpNormal.Controls.Add(this.lblNIC1);
         this.grpNormal.Controls.Add(this.lblConnect);
         this.grpNormal.Controls.Add(this.lblAdapter);
         this.grpNormal.Controls.Add(this.lblNetwork);
         this.grpNormal.Controls.Add(this.cmbCount);
         this.grpNormal.Controls.Add(this.staticCount);
         this.grpNormal.Controls.Add(this.chkConnect1);
         resources.ApplyResources(this.grpNormal, "grpNormal");
         this.grpNormal.Name = "grpNormal";
         this.grpNormal.TabStop = false;
         // 
         // linkAdapter
         // 
         resources.ApplyResources(this.linkAdapter, "linkAdapter");
         this.linkAdapter.Name = "linkAdapter";
         this.linkAdapter.TabStop = true;
         this.linkAdapter.UseCompatibleTextRendering = true;
         this.linkAdapter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnAdapterKBLink);
         // 
         // chkConnect4
         // 
         resources.ApplyResources(this.chkConnect4, "chkConnect4");
         this.chkConnect4.Checked = true;
         this.chkConnect4.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkConnect4.Name = "chkConnect4";
         this.chkConnect4.CheckedChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbAdapter4
         // 
         this.cmbAdapter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbAdapter4, "cmbAdapter4");
         this.cmbAdapter4.Name = "cmbAdapter4";
         this.cmbAdapter4.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbNet4
         // 
         this.cmbNet4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbNet4, "cmbNet4");
         this.cmbNet4.Name = "cmbNet4";
         this.cmbNet4.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // lblNIC4
         // 
         resources.ApplyResources(this.lblNIC4, "lblNIC4");
         this.lblNIC4.Name = "lblNIC4";
         // 
         // chkConnect3
         // 
         resources.ApplyResources(this.chkConnect3, "chkConnect3");
         this.chkConnect3.Checked = true;
         this.chkConnect3.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkConnect3.Name = "chkConnect3";
         this.chkConnect3.CheckedChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbAdapter3
         // 
         this.cmbAdapter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbAdapter3, "cmbAdapter3");
         this.cmbAdapter3.Name = "cmbAdapter3";
         this.cmbAdapter3.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbNet3
         // 
         this.cmbNet3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbNet3, "cmbNet3");
         this.cmbNet3.Name = "cmbNet3";
         this.cmbNet3.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // lblNIC3
         // 
         resources.ApplyResources(this.lblNIC3, "lblNIC3");
         this.lblNIC3.Name = "lblNIC3";
         // 
         // chkConnect2
         // 
         resources.ApplyResources(this.chkConnect2, "chkConnect2");
         this.chkConnect2.Checked = true;
         this.chkConnect2.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkConnect2.Name = "chkConnect2";
         this.chkConnect2.CheckedChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbAdapter2
         // 
         this.cmbAdapter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbAdapter2, "cmbAdapter2");
         this.cmbAdapter2.Name = "cmbAdapter2";
         this.cmbAdapter2.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbNet2
         // 
         this.cmbNet2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbNet2, "cmbNet2");
         this.cmbNet2.Name = "cmbNet2";
         this.cmbNet2.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // lblNIC2
         // 
         resources.ApplyResources(this.lblNIC2, "lblNIC2");
         this.lblNIC2.Name = "lblNIC2";
         // 
         // cmbAdapter1
         // 
         this.cmbAdapter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbAdapter1, "cmbAdapter1");
         this.cmbAdapter1.Name = "cmbAdapter1";
         this.cmbAdapter1.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // cmbNet1
         // 
         this.cmbNet1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbNet1, "cmbNet1");
         this.cmbNet1.Name = "cmbNet1";
         this.cmbNet1.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // lblNIC1
         // 
         resources.ApplyResources(this.lblNIC1, "lblNIC1");
         this.lblNIC1.Name = "lblNIC1";
         // 
         // lblConnect
         // 
         resources.ApplyResources(this.lblConnect, "lblConnect");
         this.lblConnect.Name = "lblConnect";
         // 
         // lblAdapter
         // 
         resources.ApplyResources(this.lblAdapter, "lblAdapter");
         this.lblAdapter.Name = "lblAdapter";
         // 
         // lblNetwork
         // 
         resources.ApplyResources(this.lblNetwork, "lblNetwork");
         this.lblNetwork.Name = "lblNetwork";
         // 
         // cmbCount
         // 
         this.cmbCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.cmbCount, "cmbCount");
         this.cmbCount.Items.AddRange(new object[] {
            resources.GetString("cmbCount.Items"),
            resources.GetString("cmbCount.Items1"),
            resources.GetString("cmbCount.Items2"),
            resources.GetString("cmbCount.Items3"),
            resources.GetString("cmbCount.Items4")});
         this.cmbCount.Name = "cmbCount";
         this.cmbCount.SelectedIndexChanged += new System.EventHandler(this.OnCountSelChanged);
         // 
         // staticCount
         // 
         resources.ApplyResources(this.staticCount, "staticCount");
         this.staticCount.Name = "staticCount";
         // 
         // chkConnect1
         // 
         resources.ApplyResources(this.chkConnect1, "chkConnect1");
         this.chkConnect1.Checked = true;
         this.chkConnect1.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkConnect1.Name = "chkConnect1";
         this.chkConnect1.CheckedChanged += new System.EventHandler(this.OnDataChanged);
         // 
         // grpWarning
         // 
         this.grpWarning.Controls.Add(this.lblBigHonkinWarning);
         this.grpWarning.Controls.Add(this.picWarning);
         this.grpWarning.Controls.Add(this.linkWarning4);
         resources.ApplyResources(this.grpWarning, "grpWarning");
         this.grpWarning.Name = "grpWarning";
         this.grpWarning.TabStop = false;
         // 
         // lblBigHonkinWarning
         // 
         resources.ApplyResources(this.lblBigHonkinWarning, "lblBigHonkinWarning");
         this.lblBigHonkinWarning.Name = "lblBigHonkinWarning";
         // 
         // picWarning
         // 
         resources.ApplyResources(this.picWarning, "picWarning");
         this.picWarning.Name = "picWarning";
         this.picWarning.TabStop = false;
         // 
         // linkWarning4
         // 
         resources.ApplyResources(this.linkWarning4, "linkWarning4");
         this.linkWarning4.Name = "linkWarning4";
         this.linkWarning4.TabStop = true;
         this.linkWarning4.UseCompatibleTextRendering = true;
         this.linkWarning4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnHostConfigLink);
         // 
         // NWzTypicalNICPage
         // 
         this.Controls.Add(this.grpWarning);
         this.Controls.Add(this.grpNormal);
         resources.ApplyResources(this, "$this");
         this.Name = "NWzTypicalNICPage";
         this.grpNormal.ResumeLayout(false);
         this.grpWarning.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Handles the count combo's selection change through CountChanged, which stores the count
      /// and refreshes the rows.
      /// </summary>
      private void OnCountSelChanged(object sender, EventArgs e)
      {
         CountChanged();
      }

      /// <summary>
      /// Shared handler for every network combo, adapter combo and connect check box. DataChanged
      /// tells them apart by sender.
      /// </summary>
      private void OnDataChanged(object sender, EventArgs e)
      {
         DataChanged(sender);
      }

      private void OnAdapterKBLink(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Opens the fixed article address with the system's default handler for web links.
         System.Diagnostics.Process.Start("http://kb.vmware.com/kb/1001805");
      }

      private void OnHostConfigLink(object sender, LinkLabelLinkClickedEventArgs e)
      {
          // Opens the help topic for this page's context ID from the warning group's link.
          VpxClient.Common.Util.Help.OpenHelp(mPageContextID, this);
      }
   }
}

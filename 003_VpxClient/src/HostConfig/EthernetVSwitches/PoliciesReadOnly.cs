/*
 * Shows one virtual switch network policy as read-only label text inside a titled group box,
 * covering security, traffic shaping, NIC teaming, failover order and the switch's active, standby
 * and unused adapters. The two-argument constructor stores a policy and a switch, and a later call
 * to Init fills the labels. For each setting, Init takes the value from the stored policy when it
 * is set and otherwise falls back to the switch's own Spec.Policy. ParseAdapters turns adapter
 * name lists into the comma-separated text the adapter labels show.
 */
namespace VpxClient.HostConfig.EthernetVSwitches
{
   using System;
   using System.Collections;
   using System.Windows.Forms;
   using VirtualInfrastructure = global::VirtualInfrastructure;
   using VpxClient.Common.Localization;

   ///<summary>
   ///PoliciesReadOnly usercontrol displays all the policies of a switch of the host.
   ///</summary>
   ///
   public class PoliciesReadOnly : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Group box whose caption is set through Title; every other label is placed inside it.
      /// </summary>
      private System.Windows.Forms.GroupBox mTitleGroupBox;
      private System.Windows.Forms.Label staticForgedTransmits;
      private System.Windows.Forms.Label staticMACAddressChanges;
      private System.Windows.Forms.Label staticPromiscuousMode;
      private System.Windows.Forms.Label staticSecurity;
      private System.Windows.Forms.Label staticFailover;
      private System.Windows.Forms.Label staticLoadBalancing;
      private System.Windows.Forms.Label staticNFD;
      private System.Windows.Forms.Label staticActiveAdapters;
      private System.Windows.Forms.Label staticStandbyAdapters;
      private System.Windows.Forms.Label mPromiscuousMode;
      private System.Windows.Forms.Label mMACAddressChanges;
      private System.Windows.Forms.Label mForgedTransmits;
      private System.Windows.Forms.Label mLoadBalancing;
      private System.Windows.Forms.Label mNetworkFailureDetection;
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Policy whose set values take priority; any section or field left null here is read from
      /// mVSwitch.Spec.Policy instead.
      /// </summary>
      private Vmomi.Host.NetworkPolicy mNetworkPolicy;
      private System.Windows.Forms.Label staticUnusedAdapters;
      private EvteTo.CustomControls.LabelEx mActiveAdapters;
      private EvteTo.CustomControls.LabelEx mStandbyAdapters;
      private EvteTo.CustomControls.LabelEx mUnusedAdapters;
      private System.Windows.Forms.Label mBurst;
      private System.Windows.Forms.Label mPeak;
      private System.Windows.Forms.Label mAverage;
      private System.Windows.Forms.Label staticBurst;
      private System.Windows.Forms.Label staticPeak;
      private System.Windows.Forms.Label staticAverage;
      private System.Windows.Forms.Label staticTraffic;
      /// <summary>
      /// This method sets the title name of the group box
      /// </summary>
      public string Title
      {
         // Write-only; the caption can be set before or after Init because Init never touches the
         // group box.
         set
         {
            mTitleGroupBox.Text = value;
         }
      }
      private EvteTo.CustomControls.LabelEx mNotify;
      private System.Windows.Forms.Label staticNotify;
      private System.Windows.Forms.Label staticRolling;
      private EvteTo.CustomControls.LabelEx mRolling;
      private System.Windows.Forms.Label mInterPgTx;
      private System.Windows.Forms.Label mLocalPackets;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      /// <summary>
      /// Constructor for the PoliciesReadOnly class.
      /// </summary>
      public PoliciesReadOnly()
      {
         // Leaves mNetworkPolicy null, so a later Init passes its first check as false and fills
         // no labels.
         InitializeComponent();
      }

      /// <summary>
      /// This is another constructor for the PoliciesReadOnly class that takes a policy object and a virtual switch
      /// </summary>
      /// <param name="policy"></param>
      /// <param name="vSwitch"></param>
      public PoliciesReadOnly(Vmomi.Host.NetworkPolicy policy, Vmomi.Host.VirtualSwitch vSwitch)
      {
         // Both references are only stored here; nothing is read from them until Init runs.
         mNetworkPolicy = policy;
         mVSwitch = vSwitch;
         InitializeComponent();
      }
      /// <summary>
      /// Switch whose Spec.Policy supplies fallback values and whose Pnic list supplies every
      /// adapter name shown.
      /// </summary>
      private Vmomi.Host.VirtualSwitch mVSwitch;

      /// <summary>
      /// This method gets called to initialize the READ_ONLY user control.
      /// It initializes all local variables by getting them from the Nics and VSwitch objects.
      /// </summary>
      public void Init()
      {
         // Any exception thrown while filling the labels is handed to the error dialog in the
         // catch, and labels not yet reached keep their earlier text.
         try
         {
            // With no stored policy or no switch-level policy nothing is filled; the check on
            // mNetworkPolicy comes first, so mVSwitch is not read when it is null.
            if (null != mNetworkPolicy
                && null != mVSwitch.Spec.Policy)
            {
               // The whole security section is taken from the stored policy if present, otherwise
               // from the switch.
               Vmomi.Host.NetworkPolicy.SecurityPolicy securityPolicy = null;
               if (null == mNetworkPolicy.Security)
               {
                  securityPolicy = mVSwitch.Spec.Policy.Security;
               }
               else
               {
                  securityPolicy = mNetworkPolicy.Security;
               }
               // Each security flag falls back on its own: a null flag in the chosen section is
               // read from the switch's security section, even when the chosen section came from
               // the stored policy.
               if (null == securityPolicy.AllowPromiscuous)
               {
                  mPromiscuousMode.Text =
                     (bool)mVSwitch.Spec.Policy.Security.AllowPromiscuous ?
                     Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Accept") : Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Reject");
               }
               else
               {
                  mPromiscuousMode.Text =
                     (bool)securityPolicy.AllowPromiscuous ?
                     Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Accept") : Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Reject");
               }

               if (null == securityPolicy.MacChanges)
               {
                  mMACAddressChanges.Text =
                     (bool)mVSwitch.Spec.Policy.Security.MacChanges ?
                     Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Accept") : Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Reject");
               }
               else
               {
                  mMACAddressChanges.Text =
                     (bool)securityPolicy.MacChanges ?
                     Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Accept") : Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Reject");
               }

               if (null == securityPolicy.ForgedTransmits)
               {
                  mForgedTransmits.Text =
                     (bool)mVSwitch.Spec.Policy.Security.ForgedTransmits ?
                     Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Accept") : Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Reject");
               }
               else
               {
                  mForgedTransmits.Text =
                     (bool)securityPolicy.ForgedTransmits ?
                     Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Accept") : Resource.GetString("EthernetVSwitches.PoliciesReadOnly.Reject");
               }

               // Traffic shaping follows the same two-level choice as security: first the section,
               // then each field.
               Vmomi.Host.NetworkPolicy.TrafficShapingPolicy shapingPolicy = null;
               if (null == mNetworkPolicy.ShapingPolicy)
               {
                  shapingPolicy = mVSwitch.Spec.Policy.ShapingPolicy;
               }
               else
               {
                  shapingPolicy = mNetworkPolicy.ShapingPolicy;
               }

               // A value is shown only when it is set and shaping is not disabled; otherwise the
               // switch's value is tried under the same test, and if that also fails the label
               // shows the not-available text. Example: stored shaping has Enabled false and the
               // switch has Enabled true with AverageBandwidth set, so the switch's bandwidth is
               // converted and shown.
               if (null == shapingPolicy.AverageBandwidth
                   || false == shapingPolicy.Enabled)
               {
                  if (null == mVSwitch.Spec.Policy.ShapingPolicy.AverageBandwidth
                      || false == mVSwitch.Spec.Policy.ShapingPolicy.Enabled)
                  {
                     mAverage.Text = Resource.GetString("vpxClient.NA");
                  }
                  else
                  {
                     mAverage.Text = string.Format(Resource.GetString(
                         "EthernetVSwitches.PoliciesReadOnly.Kbps"),
                         Util.ConvertBpsToKbps((long)
                            mVSwitch.Spec.Policy.ShapingPolicy.AverageBandwidth).ToString());
                  }
               }
               else
               {
                  mAverage.Text = string.Format(Resource.GetString(
                      "EthernetVSwitches.PoliciesReadOnly.Kbps"),
                      Util.ConvertBpsToKbps((long)shapingPolicy.AverageBandwidth).ToString());
               }


               // Peak bandwidth uses the same set-and-not-disabled test and fallback as the
               // average.
               if (null == shapingPolicy.PeakBandwidth
                   || false == shapingPolicy.Enabled)
               {
                  if (null == mVSwitch.Spec.Policy.ShapingPolicy.PeakBandwidth
                      || false == mVSwitch.Spec.Policy.ShapingPolicy.Enabled)
                  {
                     mPeak.Text = Resource.GetString("vpxClient.NA");
                  }
                  else
                  {
                     mPeak.Text = string.Format(Resource.GetString(
                         "EthernetVSwitches.PoliciesReadOnly.Kbps"),
                         Util.ConvertBpsToKbps((long)mVSwitch.Spec.Policy.ShapingPolicy.PeakBandwidth).ToString());
                  }
               }
               else
               {
                  mPeak.Text = string.Format(Resource.GetString(
                      "EthernetVSwitches.PoliciesReadOnly.Kbps"),
                      Util.ConvertBpsToKbps((long)shapingPolicy.PeakBandwidth).ToString());
               }

               // Burst size uses the same test but is converted from bytes and formatted with the
               // KB string, not the Kbps one.
               if (null == shapingPolicy.BurstSize
                   || false == shapingPolicy.Enabled)
               {
                  if (null == mVSwitch.Spec.Policy.ShapingPolicy.BurstSize
                      || false == mVSwitch.Spec.Policy.ShapingPolicy.Enabled)
                  {
                     mBurst.Text = Resource.GetString("vpxClient.NA");
                  }
                  else
                  {
                     mBurst.Text = string.Format(Resource.GetString(
                         "EthernetVSwitches.PoliciesReadOnly.KB"),
                         Util.ConvertBytestoKB((long)mVSwitch.Spec.Policy.ShapingPolicy.BurstSize).ToString());
                  }
               }
               else
               {
                  mBurst.Text = string.Format(Resource.GetString(
                      "EthernetVSwitches.PoliciesReadOnly.KB"),
                      Util.ConvertBytestoKB((long)shapingPolicy.BurstSize).ToString());
               }

               // The stored teaming section is used for load balancing only when both it and its
               // Policy string are set.
               Vmomi.Host.NetworkPolicy.NicTeamingPolicy teamingPolicy = null;
               if (null == mNetworkPolicy.NicTeaming
                   || null == mNetworkPolicy.NicTeaming.Policy)
               {
                  teamingPolicy = mVSwitch.Spec.Policy.NicTeaming;
               }
               else
               {
                  teamingPolicy = mNetworkPolicy.NicTeaming;
               }
               // Only these four policy strings are mapped; any other value leaves mLoadBalancing
               // with the text it already had.
               switch (teamingPolicy.Policy)
               {
                  case "loadbalance_ip":
                     mLoadBalancing.Text = Resource.GetString("EthernetVSwitches.PortGroupPopup.IPHash");
                     break;
                  case "loadbalance_srcmac":
                     mLoadBalancing.Text = Resource.GetString("EthernetVSwitches.PortGroupPopup.MACAddressHash");
                     break;
                  case "loadbalance_srcid":
                     mLoadBalancing.Text = Resource.GetString("EthernetVSwitches.PortGroupPopup.PortID");
                     break;
                  case "failover_explicit":
                     mLoadBalancing.Text = Resource.GetString("EthernetVSwitches.PortGroupPopup.FailOverOnly");
                     break;
                  default:
                     break;
               }
               
               // Network failure detection

               mNetworkFailureDetection.Text = Resource.GetString("vpxClient.NA");
               // The teaming section is chosen again for each setting, because the stored policy
               // may set some teaming fields and leave others null.
               if (null == mNetworkPolicy.NicTeaming
                   || null == mNetworkPolicy.NicTeaming.FailureCriteria
                   || null == mNetworkPolicy.NicTeaming.FailureCriteria.CheckBeacon)
               {
                  teamingPolicy = mVSwitch.Spec.Policy.NicTeaming;
               }
               else
               {
                  teamingPolicy = mNetworkPolicy.NicTeaming;
               }

               // This always replaces the not-available text assigned just above: beacon probing
               // is shown only when CheckBeacon is set and true, and every other case shows link
               // status only.
               mNetworkFailureDetection.Text =
                  (null != teamingPolicy.FailureCriteria
                   && null != teamingPolicy.FailureCriteria.CheckBeacon
                   && true == teamingPolicy.FailureCriteria.CheckBeacon)
                   ? Resource.GetString("EthernetVSwitches.FormEditVSwitch.BeaconProbingItem")
                   : Resource.GetString("EthernetVSwitches.FormEditVSwitch.LinkStatusOnly");

               // Notify switches is read from the stored teaming section only when that section
               // and its NotifySwitches are both set.
               if (null == mNetworkPolicy.NicTeaming
                   || null == mNetworkPolicy.NicTeaming.NotifySwitches)
               {
                  teamingPolicy = mVSwitch.Spec.Policy.NicTeaming;
               }
               else
               {
                  teamingPolicy = mNetworkPolicy.NicTeaming;
               }
               // If neither the chosen section nor the switch sets NotifySwitches, mNotify is left
               // unchanged.
               if (null == teamingPolicy.NotifySwitches)
               {
                  if (null != mVSwitch.Spec.Policy.NicTeaming.NotifySwitches)
                  {
                     mNotify.Text = (bool)mVSwitch.Spec.Policy.NicTeaming.NotifySwitches ?
                        Resource.GetString("BWz.Tables.CompliantYes") : Resource.GetString("BWz.Tables.CompliantNo");
                  }
               }
               else
               {
                  mNotify.Text = (bool)teamingPolicy.NotifySwitches ?
                     Resource.GetString("BWz.Tables.CompliantYes") : Resource.GetString("BWz.Tables.CompliantNo");
               }
               // Rolling order is chosen the same way as notify switches.
               if (null == mNetworkPolicy.NicTeaming
                   || null == mNetworkPolicy.NicTeaming.RollingOrder)
               {
                  teamingPolicy = mVSwitch.Spec.Policy.NicTeaming;
               }
               else
               {
                  teamingPolicy = mNetworkPolicy.NicTeaming;
               }
               // The label shows the negation of RollingOrder: true gives the No text and false
               // gives the Yes text; if neither source sets it, mRolling is left unchanged.
               if (null == teamingPolicy.RollingOrder)
               {
                  if (null != mVSwitch.Spec.Policy.NicTeaming.RollingOrder)
                  {
                     mRolling.Text = (bool)mVSwitch.Spec.Policy.NicTeaming.RollingOrder ?
                        Resource.GetString("BWz.Tables.CompliantNo") : Resource.GetString("BWz.Tables.CompliantYes");
                  }
               }
               else
               {
                  mRolling.Text = (bool)teamingPolicy.RollingOrder ?
                     Resource.GetString("BWz.Tables.CompliantNo") : Resource.GetString("BWz.Tables.CompliantYes");
               }

               // Starts as the device name of every physical NIC on the switch; names found in the
               // active or standby lists are removed below, and whatever is left is treated as
               // unused.
               ArrayList allVirtualNics = new ArrayList(); // This will be a collection of virtual NIC names

               // Step through the physical NICs of the switch
               foreach(Vmomi.Host.PhysicalNic nic in mVSwitch.Pnic)
               {
                  allVirtualNics.Add(nic.Device);
               }

               // All three adapter labels start at the none text, so they still read none when no
               // NIC order exists.
               mActiveAdapters.Text   = Resource.GetString("EthernetVSwitches.Util.NoneAdapters");
               mStandbyAdapters.Text  = Resource.GetString("EthernetVSwitches.Util.NoneAdapters");
               mUnusedAdapters.Text   = Resource.GetString("EthernetVSwitches.Util.NoneAdapters");

               // A null stored NicOrder, or a null stored teaming section, both fall back to the
               // switch's NIC order.
               Vmomi.Host.NetworkPolicy.NicOrderPolicy nicOrderPolicy = null;
               if (null != mNetworkPolicy.NicTeaming)
               {
                  if (null == mNetworkPolicy.NicTeaming.NicOrder)
                  {
                     nicOrderPolicy = mVSwitch.Spec.Policy.NicTeaming.NicOrder;
                  }
                  else
                  {
                     nicOrderPolicy = mNetworkPolicy.NicTeaming.NicOrder;
                  }
               }
               else
               {
                  nicOrderPolicy = mVSwitch.Spec.Policy.NicTeaming.NicOrder;
               }
               // Without any NIC order, no adapter is removed from the list, so every switch NIC
               // is listed as unused while active and standby stay at none.
               if (null != nicOrderPolicy)
               {
                  //Show the active and standby nics in their labels,
                  //and delete them from the master nic list.
                  VirtualInfrastructure.StringArray activeNics = nicOrderPolicy.ActiveNic;
                  VirtualInfrastructure.StringArray standbyNics = nicOrderPolicy.StandbyNic;

                  mActiveAdapters.Text = ParseAdapters(activeNics);
                  mStandbyAdapters.Text = ParseAdapters(standbyNics);

                  // ArrayList.Remove takes out only the first matching name and ignores names not
                  // in the list. Example: switch NICs vmnic0, vmnic1, vmnic2 with active vmnic0
                  // and standby vmnic2 leave only vmnic1.
                  foreach (string nic in activeNics)
                  {
                     allVirtualNics.Remove(nic);
                  }
                  foreach (string nic in standbyNics)
                  {
                     allVirtualNics.Remove(nic);
                  }
               }

               // Populate unutilized nics
               VirtualInfrastructure.StringArray unusedNics = new global::VirtualInfrastructure.StringArray();
               // Copies the remaining names into a StringArray so they can be formatted by
               // ParseAdapters.
               for (int i = 0; i < allVirtualNics.Count; i++)
               {
                  unusedNics.Append((string)allVirtualNics[i]);
               }
               // An empty remainder makes ParseAdapters return the none text.
               mUnusedAdapters.Text     = ParseAdapters(unusedNics);
            }
         }
         catch (System.Exception e)
         {
            // Errors are reported in a dialog instead of being passed to the caller, so Init does
            // not throw.
            VpxClientCommon.Util.Dialogs.ShowException(e);
         }
      }

      /// <summary>
      /// This method gets called to convert a list of nics into a a comma-separated-list to be used as the text label value.
      /// </summary>
      /// <param name="nics"></param>
      private string ParseAdapters(VirtualInfrastructure.StringArray nics)
      {
         // An empty list yields the localized none text instead of an empty string.
         if (0 == nics.Count)
         {
            return Resource.GetString("EthernetVSwitches.Util.NoneAdapters");
         }

         // Starts as null; string concatenation treats null as empty, so the first name is
         // appended without a leading separator.
         string adapters = null;
         // concatenate strings
         for (int count = 0; count < nics.Count; count++)
         {
            adapters += nics[count];
            // The separator is added after every name except the last. Example: vmnic0, vmnic1 and
            // vmnic2 produce "vmnic0, vmnic1, vmnic2".
            if (count < (nics.Count - 1))
            {
               adapters += ", ";
            }
         }
         return adapters;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // The components container is disposed only on an explicit Dispose call, not during
         // finalization, and only when it was created.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      /// <summary>
      /// Builds every label and the group box, adds them to the group box and applies their text,
      /// position and size from the control's resource file by name. Layout is suspended while
      /// controls are added and resumed at the end, so positions are computed once. It leaves all
      /// value labels at their resource text; Init replaces that text later.
      /// </summary>
      private void InitializeComponent()
      {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PoliciesReadOnly));
          this.mTitleGroupBox = new System.Windows.Forms.GroupBox();
          this.mInterPgTx = new System.Windows.Forms.Label();
          this.mLocalPackets = new System.Windows.Forms.Label();
          this.label3 = new System.Windows.Forms.Label();
          this.label4 = new System.Windows.Forms.Label();
          this.mRolling = new EvteTo.CustomControls.LabelEx();
          this.staticRolling = new System.Windows.Forms.Label();
          this.mNotify = new EvteTo.CustomControls.LabelEx();
          this.staticNotify = new System.Windows.Forms.Label();
          this.mUnusedAdapters = new EvteTo.CustomControls.LabelEx();
          this.mStandbyAdapters = new EvteTo.CustomControls.LabelEx();
          this.mActiveAdapters = new EvteTo.CustomControls.LabelEx();
          this.staticUnusedAdapters = new System.Windows.Forms.Label();
          this.mNetworkFailureDetection = new System.Windows.Forms.Label();
          this.mLoadBalancing = new System.Windows.Forms.Label();
          this.mBurst = new System.Windows.Forms.Label();
          this.mPeak = new System.Windows.Forms.Label();
          this.mAverage = new System.Windows.Forms.Label();
          this.mForgedTransmits = new System.Windows.Forms.Label();
          this.mMACAddressChanges = new System.Windows.Forms.Label();
          this.mPromiscuousMode = new System.Windows.Forms.Label();
          this.staticStandbyAdapters = new System.Windows.Forms.Label();
          this.staticActiveAdapters = new System.Windows.Forms.Label();
          this.staticNFD = new System.Windows.Forms.Label();
          this.staticLoadBalancing = new System.Windows.Forms.Label();
          this.staticFailover = new System.Windows.Forms.Label();
          this.staticBurst = new System.Windows.Forms.Label();
          this.staticPeak = new System.Windows.Forms.Label();
          this.staticAverage = new System.Windows.Forms.Label();
          this.staticTraffic = new System.Windows.Forms.Label();
          this.staticForgedTransmits = new System.Windows.Forms.Label();
          this.staticMACAddressChanges = new System.Windows.Forms.Label();
          this.staticPromiscuousMode = new System.Windows.Forms.Label();
          this.staticSecurity = new System.Windows.Forms.Label();
          this.mTitleGroupBox.SuspendLayout();
          this.SuspendLayout();
          // 
          // mTitleGroupBox
          // 
          this.mTitleGroupBox.Controls.Add(this.mInterPgTx);
          this.mTitleGroupBox.Controls.Add(this.mLocalPackets);
          this.mTitleGroupBox.Controls.Add(this.label3);
          this.mTitleGroupBox.Controls.Add(this.label4);
          this.mTitleGroupBox.Controls.Add(this.mRolling);
          this.mTitleGroupBox.Controls.Add(this.staticRolling);
          this.mTitleGroupBox.Controls.Add(this.mNotify);
          this.mTitleGroupBox.Controls.Add(this.staticNotify);
          this.mTitleGroupBox.Controls.Add(this.mUnusedAdapters);
          this.mTitleGroupBox.Controls.Add(this.mStandbyAdapters);
          this.mTitleGroupBox.Controls.Add(this.mActiveAdapters);
          this.mTitleGroupBox.Controls.Add(this.staticUnusedAdapters);
          this.mTitleGroupBox.Controls.Add(this.mNetworkFailureDetection);
          this.mTitleGroupBox.Controls.Add(this.mLoadBalancing);
          this.mTitleGroupBox.Controls.Add(this.mBurst);
          this.mTitleGroupBox.Controls.Add(this.mPeak);
          this.mTitleGroupBox.Controls.Add(this.mAverage);
          this.mTitleGroupBox.Controls.Add(this.mForgedTransmits);
          this.mTitleGroupBox.Controls.Add(this.mMACAddressChanges);
          this.mTitleGroupBox.Controls.Add(this.mPromiscuousMode);
          this.mTitleGroupBox.Controls.Add(this.staticStandbyAdapters);
          this.mTitleGroupBox.Controls.Add(this.staticActiveAdapters);
          this.mTitleGroupBox.Controls.Add(this.staticNFD);
          this.mTitleGroupBox.Controls.Add(this.staticLoadBalancing);
          this.mTitleGroupBox.Controls.Add(this.staticFailover);
          this.mTitleGroupBox.Controls.Add(this.staticBurst);
          this.mTitleGroupBox.Controls.Add(this.staticPeak);
          this.mTitleGroupBox.Controls.Add(this.staticAverage);
          this.mTitleGroupBox.Controls.Add(this.staticTraffic);
          this.mTitleGroupBox.Controls.Add(this.staticForgedTransmits);
          this.mTitleGroupBox.Controls.Add(this.staticMACAddressChanges);
          this.mTitleGroupBox.Controls.Add(this.staticPromiscuousMode);
          this.mTitleGroupBox.Controls.Add(this.staticSecurity);
          resources.ApplyResources(this.mTitleGroupBox, "mTitleGroupBox");
          this.mTitleGroupBox.Name = "mTitleGroupBox";
          this.mTitleGroupBox.TabStop = false;
          // 
          // mInterPgTx
          // 
          resources.ApplyResources(this.mInterPgTx, "mInterPgTx");
          this.mInterPgTx.Name = "mInterPgTx";
          // 
          // mLocalPackets
          // 
          resources.ApplyResources(this.mLocalPackets, "mLocalPackets");
          this.mLocalPackets.Name = "mLocalPackets";
          // 
          // label3
          // 
          resources.ApplyResources(this.label3, "label3");
          this.label3.Name = "label3";
          // 
          // label4
          // 
          resources.ApplyResources(this.label4, "label4");
          this.label4.Name = "label4";
          // 
          // mRolling
          // 
          this.mRolling.AntiAliasedText = false;
          resources.ApplyResources(this.mRolling, "mRolling");
          this.mRolling.Name = "mRolling";
          // 
          // staticRolling
          // 
          resources.ApplyResources(this.staticRolling, "staticRolling");
          this.staticRolling.Name = "staticRolling";
          // 
          // mNotify
          // 
          this.mNotify.AntiAliasedText = false;
          resources.ApplyResources(this.mNotify, "mNotify");
          this.mNotify.Name = "mNotify";
          // 
          // staticNotify
          // 
          resources.ApplyResources(this.staticNotify, "staticNotify");
          this.staticNotify.Name = "staticNotify";
          // 
          // mUnusedAdapters
          // 
          this.mUnusedAdapters.AntiAliasedText = false;
          resources.ApplyResources(this.mUnusedAdapters, "mUnusedAdapters");
          this.mUnusedAdapters.Name = "mUnusedAdapters";
          // 
          // mStandbyAdapters
          // 
          this.mStandbyAdapters.AntiAliasedText = false;
          resources.ApplyResources(this.mStandbyAdapters, "mStandbyAdapters");
          this.mStandbyAdapters.Name = "mStandbyAdapters";
          // 
          // mActiveAdapters
          // 
          this.mActiveAdapters.AntiAliasedText = false;
          resources.ApplyResources(this.mActiveAdapters, "mActiveAdapters");
          this.mActiveAdapters.Name = "mActiveAdapters";
          // 
          // staticUnusedAdapters
          // 
          resources.ApplyResources(this.staticUnusedAdapters, "staticUnusedAdapters");
          this.staticUnusedAdapters.Name = "staticUnusedAdapters";
          // 
          // mNetworkFailureDetection
          // 
          resources.ApplyResources(this.mNetworkFailureDetection, "mNetworkFailureDetection");
          this.mNetworkFailureDetection.Name = "mNetworkFailureDetection";
          // 
          // mLoadBalancing
          // 
          resources.ApplyResources(this.mLoadBalancing, "mLoadBalancing");
          this.mLoadBalancing.Name = "mLoadBalancing";
          // 
          // mBurst
          // 
          resources.ApplyResources(this.mBurst, "mBurst");
          this.mBurst.Name = "mBurst";
          // 
          // mPeak
          // 
          resources.ApplyResources(this.mPeak, "mPeak");
          this.mPeak.Name = "mPeak";
          // 
          // mAverage
          // 
          resources.ApplyResources(this.mAverage, "mAverage");
          this.mAverage.Name = "mAverage";
          // 
          // mForgedTransmits
          // 
          resources.ApplyResources(this.mForgedTransmits, "mForgedTransmits");
          this.mForgedTransmits.Name = "mForgedTransmits";
          // 
          // mMACAddressChanges
          // 
          resources.ApplyResources(this.mMACAddressChanges, "mMACAddressChanges");
          this.mMACAddressChanges.Name = "mMACAddressChanges";
          // 
          // mPromiscuousMode
          // 
          resources.ApplyResources(this.mPromiscuousMode, "mPromiscuousMode");
          this.mPromiscuousMode.Name = "mPromiscuousMode";
          // 
          // staticStandbyAdapters
          // 
          resources.ApplyResources(this.staticStandbyAdapters, "staticStandbyAdapters");
          this.staticStandbyAdapters.Name = "staticStandbyAdapters";
          // 
          // staticActiveAdapters
          // 
          resources.ApplyResources(this.staticActiveAdapters, "staticActiveAdapters");
          this.staticActiveAdapters.Name = "staticActiveAdapters";
          // 
          // staticNFD
          // 
          resources.ApplyResources(this.staticNFD, "staticNFD");
          this.staticNFD.Name = "staticNFD";
          // 
          // staticLoadBalancing
          // 
          resources.ApplyResources(this.staticLoadBalancing, "staticLoadBalancing");
          this.staticLoadBalancing.Name = "staticLoadBalancing";
          // 
          // staticFailover
          // 
          resources.ApplyResources(this.staticFailover, "staticFailover");
          this.staticFailover.Name = "staticFailover";
          // 
          // staticBurst
          // 
          resources.ApplyResources(this.staticBurst, "staticBurst");
          this.staticBurst.Name = "staticBurst";
          // 
          // staticPeak
          // 
          resources.ApplyResources(this.staticPeak, "staticPeak");
          this.staticPeak.Name = "staticPeak";
          // 
          // staticAverage
          // 
          resources.ApplyResources(this.staticAverage, "staticAverage");
          this.staticAverage.Name = "staticAverage";
          // 
          // staticTraffic
          // 
          resources.ApplyResources(this.staticTraffic, "staticTraffic");
          this.staticTraffic.Name = "staticTraffic";
          // 
          // staticForgedTransmits
          // 
          resources.ApplyResources(this.staticForgedTransmits, "staticForgedTransmits");
          this.staticForgedTransmits.Name = "staticForgedTransmits";
          // 
          // staticMACAddressChanges
          // 
          resources.ApplyResources(this.staticMACAddressChanges, "staticMACAddressChanges");
          this.staticMACAddressChanges.Name = "staticMACAddressChanges";
          // 
          // staticPromiscuousMode
          // 
          resources.ApplyResources(this.staticPromiscuousMode, "staticPromiscuousMode");
          this.staticPromiscuousMode.Name = "staticPromiscuousMode";
          // 
          // staticSecurity
          // 
          resources.ApplyResources(this.staticSecurity, "staticSecurity");
          this.staticSecurity.Name = "staticSecurity";
          // 
          // PoliciesReadOnly
          // 
          this.Controls.Add(this.mTitleGroupBox);
          resources.ApplyResources(this, "$this");
          this.Name = "PoliciesReadOnly";
          this.mTitleGroupBox.ResumeLayout(false);
          this.ResumeLayout(false);

      }
   }
}

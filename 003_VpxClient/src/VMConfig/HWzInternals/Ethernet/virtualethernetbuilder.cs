/*
 * Builds a new virtual Ethernet card device for the hardware wizard from the device options and
 * networks that VirtualContext reports. Initialize first records one option for each of the four
 * adapter kinds. It then uses the PCNet32 option to fill the named and legacy network lists and to
 * pick the network type. SetupAdapterButtons later labels and tags radio buttons for the kinds the
 * guest OS supports, and binds them to the adapter switch. BuildDevice, BuildBackingInfo and
 * BuildConnectInfo then read those switches and selections, and BuildDevice stores the chosen card
 * option that BuildConnectInfo passes on.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using VpxClient.Common.ControlBinding;
using VpxClient.Common.Localization;
using Vmomi.Vm.Device;
using Vmomi.Vm;
using Network = Vmomi.Network;

namespace VpxClient.VMConfig.HWzInternals.Ethernet
{
   internal class VirtualEthernetBuilder : VpxClient.VMConfig.HWzInternals.VirtualDeviceBuilder
   {
      /// <summary>
      /// Values are kept as ints in mAdapterTypeSwitch and as RadioButton tags; Unknown marks
      /// hidden buttons and an unset choice.
      /// </summary>
      public enum AdapterTypeEnum
         {
            Unknown = -1
            , Vlance = 2
            , Vmxnet = 4
            , E1000  = 8
            , Vmxnet2 = (int)0x10
         };
      /// <summary>
      /// Named builds NetworkBackingInfo from mNetworkConnections and Legacy builds
      /// LegacyNetworkBackingInfo from mLegacyNetworkConnections; Unknown remains when neither
      /// backing option was found.
      /// </summary>
      public enum NetworkTypeEnum
         {
            Unknown = -1
            , Named = 2
            , Legacy = 4
         };

      /// <summary>
      /// Written to AddressType of every card that BuildDevice returns.
      /// </summary>
      private static readonly string GENERATED = "generated";


      /// <summary>
      /// Found among the PCNet32 option's backings; non-null enables the Named network type.
      /// </summary>
      private VirtualEthernetCardOption.NetworkBackingOption mNetworkBackingOption = null;
      private VirtualEthernetCardOption.LegacyNetworkBackingOption mLegacyNetworkBackingOption = null;
      private VirtualPCNet32Option mVirtualPCNet32Option = null;
      private VirtualVmxnetOption mVirtualVmxnetOption = null;
      private VirtualE1000Option mVirtualE1000Option = null;
      private VirtualVmxnet2Option mVirtualVmxnet2Option = null;
      /// <summary>
      /// Option of the adapter kind last built by BuildDevice; it is null until then, and is read
      /// for wake-on-LAN and by BuildConnectInfo.
      /// </summary>
      private VirtualEthernetCardOption mVirtualEthernetCardOption = null;


      public VirtualEthernetBuilder()
      {
      }

      public override void Initialize()
      {
         base.Initialize();

         // Must run before the two Build calls below, which look up backing options in
         // mVirtualPCNet32Option; if that option is null, both network types stay disabled.
         mAdapterTypeSwitch_Initialize();
         BuildNetworkConnections();
         BuildLegacyNetworkConnections();

         // Each network type is enabled only when its backing option was found.
         mNetworkTypeSwitch.AddState( (int)NetworkTypeEnum.Named, null != mNetworkBackingOption );
         mNetworkTypeSwitch.AddState( (int)NetworkTypeEnum.Legacy, null != mLegacyNetworkBackingOption );
         // Named wins when both are enabled; if neither is, the switch keeps its initial Unknown
         // choice and BuildBackingInfo would take its assert path.
         if (mNetworkTypeSwitch.IsEnabled((int)NetworkTypeEnum.Named))
         {
            mNetworkTypeSwitch.SetChoice((int)NetworkTypeEnum.Named);
         }
         else if (mNetworkTypeSwitch.IsEnabled((int)NetworkTypeEnum.Legacy))
         {
            mNetworkTypeSwitch.SetChoice((int)NetworkTypeEnum.Legacy);
         }
      }

      private void mAdapterTypeSwitch_Initialize()
      {
         ICollection deviceOptions = VirtualContext.GetDeviceOptions( typeof(VirtualPCNet32Option));
         // The loop keeps the last option in the collection, so with several options of one kind
         // only the final one is used; with none the field stays null and that adapter kind gets
         // no button or device.
         foreach (VirtualPCNet32Option option in deviceOptions)
         {
            mVirtualPCNet32Option = option;
         }
         deviceOptions = VirtualContext.GetDeviceOptions( typeof(VirtualVmxnetOption));
         foreach (VirtualVmxnetOption option in deviceOptions)
         {
            mVirtualVmxnetOption = option;
         }

         deviceOptions = VirtualContext.GetDeviceOptions( typeof(VirtualE1000Option));
         foreach (VirtualE1000Option option in deviceOptions)
         {
            mVirtualE1000Option = option;
         }

            deviceOptions = VirtualContext.GetDeviceOptions( typeof(VirtualVmxnet2Option));
         foreach (VirtualVmxnet2Option option in deviceOptions)
         {
            mVirtualVmxnet2Option = option;
         }
         VirtualContext.GetGuestOsDescriptor();

      }
      public IEnum AdapterTypeSwitch
      {
         get { return mAdapterTypeSwitch; }
      }

      public AdapterTypeEnum AdapterType
      {
         // Casts the stored int back; a choice taken from a hidden button's tag reads as Unknown.
         get { return (AdapterTypeEnum)mAdapterTypeSwitch.GetChoice(); }
         set { mAdapterTypeSwitch.SetChoice((int)value); }
      }
      /// <summary>
      /// Fills buttons in the fixed order PCNet32, Vmxnet, E1000, Vmxnet2, one button for each kind
      /// that has an option and is in the guest OS's supported list, so the array needs an entry
      /// for every kind placed. For example, if only PCNet32 and E1000 qualify and E1000 is
      /// recommended, buttons[0] gets Vlance, buttons[1] gets E1000, the rest are hidden, and E1000
      /// becomes the choice.
      /// </summary>
      public void SetupAdapterButtons(RadioButton[] buttons, ControlBinder mediator)
      {
         Vmomi.Vm.GuestOsDescriptor guestOsDes = VirtualContext.GetGuestOsDescriptor();

         Type recommendedEthernetCard = guestOsDes.RecommendedEthernetCard;

         VpxDebug.Assert(((VirtualInfrastructure.ArrayObject)guestOsDes.SupportedEthernetCard).Contains(recommendedEthernetCard));

         int index = 0;
         AdapterTypeEnum defaultAdapterType = AdapterTypeEnum.Unknown;
         if (null != mVirtualPCNet32Option
               && ((VirtualInfrastructure.ArrayObject)guestOsDes.SupportedEthernetCard).Contains(typeof(VirtualPCNet32)))
         {
            RadioButton button = buttons[index];
            // With morphing the PCNet32 button gets a different label, and the Vmxnet block below
            // adds no button of its own.
            if (HasMorphingSupport())
            {
               button.Text = Resource.GetString("HWz.EthernetConnectionPage.TypeMorphing");
            }
            else
            {
               button.Text = Resource.GetString("HWz.EthernetConnectionPage.TypePCNet32");
            }
            button.Tag = AdapterTypeEnum.Vlance;

            if (recommendedEthernetCard == typeof(VirtualPCNet32))
            {
               defaultAdapterType = AdapterTypeEnum.Vlance;
            }
            ++index;
         }

         if (null != mVirtualVmxnetOption
            && ((VirtualInfrastructure.ArrayObject)guestOsDes.SupportedEthernetCard).Contains(typeof(VirtualVmxnet)))
         {
            // Vmxnet gets its own button only when the PCNet32 button is absent or cannot morph;
            // the three conditions are the negation of the first block's test plus the morphing
            // flag.
            if (null == mVirtualPCNet32Option || !mVirtualPCNet32Option.SupportsMorphing
               || !((VirtualInfrastructure.ArrayObject)guestOsDes.SupportedEthernetCard).Contains(typeof(VirtualPCNet32)))
            {
               RadioButton button = buttons[index];

               button.Text = Resource.GetString("HWz.EthernetConnectionPage.TypeVmxnet");
               button.Tag = AdapterTypeEnum.Vmxnet;
               button.Show();

               if (recommendedEthernetCard == typeof(VirtualVmxnet))
               {
                  defaultAdapterType = AdapterTypeEnum.Vmxnet;
               }
               ++index;
            }
         }

         if (null != mVirtualE1000Option
            && ((VirtualInfrastructure.ArrayObject)guestOsDes.SupportedEthernetCard).Contains(typeof(VirtualE1000)))
         {
            RadioButton button = buttons[index];
            button.Text = Resource.GetString("HWz.EthernetConnectionPage.TypeE1000");
            button.Tag = AdapterTypeEnum.E1000;
            button.Show();

            if (recommendedEthernetCard == typeof(VirtualE1000))
            {
               defaultAdapterType = AdapterTypeEnum.E1000;
            }
            ++index;
         }

         if (null != mVirtualVmxnet2Option
            && ((VirtualInfrastructure.ArrayObject)guestOsDes.SupportedEthernetCard).Contains(typeof(VirtualVmxnet2)))
         {
            RadioButton button = buttons[index];
            button.Text = Resource.GetString("HWz.EthernetConnectionPage.TypeVmxnet2");
            button.Tag = AdapterTypeEnum.Vmxnet2;
            button.Show();

            if (recommendedEthernetCard == typeof(VirtualVmxnet2))
            {
               defaultAdapterType = AdapterTypeEnum.Vmxnet2;
            }
            ++index;
         }

         // Every unused button is blanked, tagged Unknown and hidden.
         while (index < buttons.GetLength(0))
         {
            RadioButton button = buttons[index];
            button.Text = String.Empty;
            button.Tag = AdapterTypeEnum.Unknown;
            button.Hide();
            ++index;
         }

         // When the recommended card got no button, the first button's kind becomes the default;
         // if no kind qualified at all, that tag is Unknown.
         if (defaultAdapterType == AdapterTypeEnum.Unknown)
         {
            defaultAdapterType = (AdapterTypeEnum)buttons[0].Tag;
         }

         AdapterTypeSwitch.SetChoice((int)defaultAdapterType);
         mediator.Bind(AdapterTypeSwitch, buttons);
      }


      public IEnum NetworkTypeSwitch
      {
         get { return mNetworkTypeSwitch; }
      }

      public NetworkTypeEnum NetworkType
      {
         get { return (NetworkTypeEnum)mNetworkTypeSwitch.GetChoice(); }
         set { mNetworkTypeSwitch.SetChoice((int)value); }
      }
      public ISingleSelection GetNetworkConnections()
      {
         return mNetworkConnections;
      }
      public ISingleSelection GetLegacyNetworkConnections()
      {
         return mLegacyNetworkConnections;
      }
      private void BuildNetworkConnections()
      {
         // Always searches the PCNet32 option, whichever adapter kind is chosen later; only
         // Network.Summary items from the context are added to the list.
         mNetworkBackingOption = FindBackingOption(mVirtualPCNet32Option, typeof(VirtualEthernetCardOption.NetworkBackingOption)) as VirtualEthernetCardOption.NetworkBackingOption;
         if (null != mNetworkBackingOption)
         {
            ICollection networks = VirtualContext.GetNetworks();
            foreach (object item in networks)
            {
               if (item is Network.Summary)
               {
                  Network.Summary n = item as Network.Summary;
                  mNetworkConnections.Add(new NetworkConnection(n));
               }
            }
         }
      }
      private void BuildLegacyNetworkConnections()
      {
         mLegacyNetworkBackingOption = FindBackingOption(mVirtualPCNet32Option, typeof(VirtualEthernetCardOption.LegacyNetworkBackingOption)) as VirtualEthernetCardOption.LegacyNetworkBackingOption;
         if (null != mLegacyNetworkBackingOption)
         {
            // networkType only gates the fill as a null check; each legacy network name becomes
            // both the type and the description of its entry.
            String networkType = ((VirtualDeviceOption.BackingOption)mLegacyNetworkBackingOption).Type.FullName;
            ICollection legacyNetworks = VirtualContext.GetLegacyNetworks();
            if (null != networkType)
            {
               foreach (String name in legacyNetworks)
               {
                  LegacyNetwork network = new LegacyNetwork(name, name);
                  mLegacyNetworkConnections.Add(network);
               }
            }
         }
      }

      /// <summary>
      /// Maps AdapterType to its option and a fresh card; an unknown kind asserts and leaves spec
      /// null.
      /// </summary>
      protected override VirtualDevice BuildDevice()
      {
         VirtualEthernetCard spec = null;

         if (AdapterTypeEnum.Vlance == AdapterType)
         {
            mVirtualEthernetCardOption = mVirtualPCNet32Option;
            spec = BuildPCNet32Device();
         }
         else if (AdapterTypeEnum.Vmxnet == AdapterType)
         {
            mVirtualEthernetCardOption = mVirtualVmxnetOption;
            spec = BuildVmxnetDevice();
         }
         else if (AdapterTypeEnum.E1000 == AdapterType)
         {
            mVirtualEthernetCardOption = mVirtualE1000Option;
            spec = BuildE1000Device();
         }
         else if (AdapterTypeEnum.Vmxnet2 == AdapterType)
         {
            mVirtualEthernetCardOption = mVirtualVmxnet2Option;
            spec = BuildVmxnet2Device();
         }
         else
         {
            VpxDebug.Assert(false,"Unknown adapter type");
         }

         if( (null != spec) && (null != mVirtualEthernetCardOption))
         {
            // Wake-on-LAN is left null unless the chosen option reports it as supported, in which
            // case the option's default value is copied.
            spec.WakeOnLanEnabled = null;
            if (null != mVirtualEthernetCardOption.WakeOnLanEnabled
               && mVirtualEthernetCardOption.WakeOnLanEnabled.Supported)
            {
               spec.WakeOnLanEnabled = (VirtualInfrastructure.BoolOptional)mVirtualEthernetCardOption.WakeOnLanEnabled.DefaultValue;
            }
         }

         AssignDeviceKey(spec);
         spec.AddressType = GENERATED;

         return spec;
      }
      private VirtualEthernetCard BuildPCNet32Device()
      {
         return VirtualPCNet32.NewInstance();
      }
      private VirtualEthernetCard BuildE1000Device()
      {
         return VirtualE1000.NewInstance();
      }

      private VirtualEthernetCard BuildVmxnetDevice()
      {
         return VirtualVmxnet.NewInstance();
      }
      private VirtualEthernetCard BuildVmxnet2Device()
      {
         return VirtualVmxnet2.NewInstance();
      }
      protected override VirtualDevice.BackingInfo BuildBackingInfo()
      {
         // Chooses the backing by NetworkType; any other value asserts and returns null.
         if (NetworkTypeEnum.Named == NetworkType)
         {
            return  BuildNetworkBackingInfo();
         }
         else if (NetworkTypeEnum.Legacy == NetworkType)
         {
            return BuildLegacyNetworkBackingInfo();
         }
         else
         {
            VpxDebug.Assert(false, "Incorrect network backing type");
         }
         return null;
      }

      private VirtualEthernetCard.NetworkBackingInfo BuildNetworkBackingInfo()
      {
         // Expects a selected item; the cast matches the NetworkConnection type the list was
         // created with.
         NetworkConnection connection = (NetworkConnection)GetNetworkConnections().SelectedItem;

         String networkName = connection.GetDeviceName();
         VirtualEthernetCard.NetworkBackingInfo spec = VirtualEthernetCard.NetworkBackingInfo.NewInstance();

         spec.DeviceName = networkName;
         return spec;

      }

      private VirtualEthernetCard.LegacyNetworkBackingInfo BuildLegacyNetworkBackingInfo()
      {
         LegacyNetwork connection = (LegacyNetwork)GetLegacyNetworkConnections().SelectedItem;

         // NetworkType holds the legacy network name, since BuildLegacyNetworkConnections passes
         // the name as both constructor arguments.
         String networkType = connection.NetworkType;
         VirtualEthernetCard.LegacyNetworkBackingInfo spec = VirtualEthernetCard.LegacyNetworkBackingInfo.NewInstance();

         spec.DeviceName = networkType;
         return spec;
      }

      /// <summary>
      /// True only when the legacy backing option exists and the legacy list has a valid selection.
      /// </summary>
      public bool HasLegacyNetworkSupport()
      {
         return null != mLegacyNetworkBackingOption
            && null != mLegacyNetworkConnections
            && mLegacyNetworkConnections.HasValidSelection();
      }


      /// <summary>
      /// Morphing depends only on the PCNet32 option and is false when that option is absent.
      /// </summary>
      public bool HasMorphingSupport()
      {
         return null != mVirtualPCNet32Option
            && mVirtualPCNet32Option.SupportsMorphing;
      }

      /// <summary>
      /// Uses the option stored by BuildDevice, so BuildDevice has to run first for this to get the
      /// chosen adapter's option rather than null.
      /// </summary>
      protected override VirtualDevice.ConnectInfo BuildConnectInfo()
      {
         return BuildConnectInfo( (VirtualDeviceOption)mVirtualEthernetCardOption );
      }

      private SimpleSingleSelection mNetworkConnections = new SimpleSingleSelection(typeof(NetworkConnection));
      private SimpleSingleSelection mLegacyNetworkConnections = new SimpleSingleSelection(typeof(LegacyNetwork));
      /// <summary>
      /// Both switches start at Unknown, which is -1, until a choice is set.
      /// </summary>
      private IEnumImpl mAdapterTypeSwitch = new IEnumImpl((int)AdapterTypeEnum.Unknown);
      private IEnumImpl mNetworkTypeSwitch = new IEnumImpl((int)NetworkTypeEnum.Unknown);

      /// <summary>
      /// Wraps a network summary; GetDeviceName gives the name written to
      /// NetworkBackingInfo.DeviceName.
      /// </summary>
      private class NetworkConnection
      {
         private Vmomi.Network.Summary mSummary;
         public NetworkConnection(Network.Summary summary)
         {
            VpxDebug.Assert(null != summary);
            mSummary = summary;
         }
         public String GetDeviceName()
         {
            return mSummary.Name;
         }

         public override string ToString()
         {
            if(null != mSummary)
            {
               // Shows the name, or the summary's own string when the name is null or empty; a
               // null summary shows a localized placeholder.
               return (mSummary.Name == null || mSummary.Name == String.Empty) ? mSummary.ToString() : mSummary.Name;
            }
            return Resource.GetString("Common.Rules.NullParen");
         }
      }
      /// <summary>
      /// Legacy list entry whose type must be non-empty; the description falls back to the type
      /// when null or empty, so ToString returns the description.
      /// </summary>
      private class LegacyNetwork
      {
         public LegacyNetwork(String networkType, String description)
         {
            VpxDebug.Assert(null != networkType);
            VpxDebug.Assert(String.Empty != networkType);
            mNetworkType = networkType;
            if (null != description && String.Empty != description)
            {
               mDescription = description;
            }
            else
            {
               mDescription = networkType;
            }
         }

         public override string ToString()
         {
            return (null != mDescription && String.Empty != mDescription) ? mDescription : mNetworkType;
         }

         public String NetworkType
         {
            get { return mNetworkType; }
         }
         public String Description
         {
            get { return mDescription; }
         }

         private String mNetworkType;
         private String mDescription;
      }

   }
}

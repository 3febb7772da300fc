/*
 * Static helpers for guest customization and virtual machine provisioning. InitializeSpecification
 * fills a customization specification with a default identity, options and per-adapter DHCP
 * settings chosen by guest OS name, and NewSpecification applies it to a fresh spec. The deploy,
 * clone, template and convert methods each run a wizard and start the matching server operation
 * only when it succeeds, returning the wizard's result rather than the operation's outcome. The
 * remaining helpers check a server option, reconcile a spec's encryption key with the manager's,
 * count a VM's network adapters and load localized time zone names.
 */
using System;
using System.Collections;
using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClient.VMConfig;
using VpxClient.VMMigration;
using VpxClient.VmTemplateOps;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using VirtualInfrastructure.Utils;
using Vmomi;
using VmomiSupport;
using Vmomi.Option;
using Vmomi.Fault;
using AsyncError = VpxClient.Common.Util.AsyncError;

namespace VpxClient.ImageCustomization
{
	public class Utilities
	{
		/// <summary>
		/// Same as the four-argument overload with a single network adapter mapping.
		/// </summary>
		public static void InitializeSpecification(Vmomi.Vm.Customization.Specification spec, string guestOS, bool useCustomSysprep)
		{
			InitializeSpecification(spec, guestOS, useCustomSysprep, 1);
		}

        /// <summary>
        /// Chooses the identity by exact, case-sensitive match on guestOS. The five Windows names
        /// get sysprep text or a full Sysprep tree, "Linux" gets LinuxPrep, and any other string
        /// gets a bare IdentitySettings. Global IP settings and the adapter map are always
        /// replaced, so any earlier values in spec are lost.
        /// </summary>
        public static void InitializeSpecification(Vmomi.Vm.Customization.Specification spec, string guestOS, bool useCustomSysprep, int numOfNics)
        {
			if (spec == null)
				spec = new Vmomi.Vm.Customization.Specification();

			if (guestOS == "Windows" || guestOS == "Windows 2000 Pro" || guestOS == "Windows 2000 Server" || guestOS == "Windows 2003 Server" || guestOS == "Windows XP Pro")
			{
				if (useCustomSysprep == true)
				{
					// Custom sysprep starts out as empty text.
					Vmomi.Vm.Customization.SysprepText sysprepText = new Vmomi.Vm.Customization.SysprepText();
					sysprepText.Value = "";
					spec.Identity = sysprepText;
				}
				else
				{
					// Each sub-object is created empty so later code can assign fields such as the
					// password or computer name directly.
					Vmomi.Vm.Customization.Sysprep sysprep = new Vmomi.Vm.Customization.Sysprep();
					spec.Identity = sysprep;
					sysprep.GuiUnattended = new Vmomi.Vm.Customization.GuiUnattended();
					sysprep.GuiUnattended.Password = new Vmomi.Vm.Customization.Password();
					sysprep.UserData = new Vmomi.Vm.Customization.UserData();
					sysprep.UserData.ComputerName = new Vmomi.Vm.Customization.FixedName();
					sysprep.UserData.ProductId = "";
					sysprep.GuiRunOnce = new Vmomi.Vm.Customization.GuiRunOnce();
					sysprep.GuiRunOnce.CommandList = new StringArray();
					sysprep.Identification = new Vmomi.Vm.Customization.Identification();
					sysprep.LicenseFilePrintData = new Vmomi.Vm.Customization.LicenseFilePrintData();
				}

				// Options are set only in the Windows and Linux branches; for any other guest the
				// spec's existing Options are left in place.
				spec.Options = new Vmomi.Vm.Customization.WinOptions();
				((Vmomi.Vm.Customization.WinOptions)spec.Options).ChangeSID = true;
			}
			else if (guestOS == "Linux")
			{
				Vmomi.Vm.Customization.LinuxPrep prep = new Vmomi.Vm.Customization.LinuxPrep();
				spec.Identity = prep;
				prep.HostName = new Vmomi.Vm.Customization.FixedName();
				spec.Options = new Vmomi.Vm.Customization.LinuxOptions();
			}
			else
			{
				spec.Identity = new Vmomi.Vm.Customization.IdentitySettings();
			}

			spec.GlobalIPSettings = new Vmomi.Vm.Customization.GlobalIPSettings();
			spec.GlobalIPSettings.DnsServerList = new StringArray();
			spec.GlobalIPSettings.DnsSuffixList = new StringArray();
			spec.NicSettingMap = new Vmomi.Vm.Customization.AdapterMappingArray();

			// Adds one mapping per adapter, each using DHCP. For example, numOfNics 2 gives two
			// DHCP mappings, and 0 or less leaves the map empty.
			for (int index = 0; index < numOfNics; index++) 
			{
				Vmomi.Vm.Customization.AdapterMapping dynamicNICMapping =
					new Vmomi.Vm.Customization.AdapterMapping();
				spec.NicSettingMap.Append(dynamicNICMapping);
				// The map was created empty just above, so Append has placed the new mapping at
				// position index.
				spec.NicSettingMap[index].Adapter = new  Vmomi.Vm.Customization.IPSettings();
				spec.NicSettingMap[index].Adapter.Ip = new Vmomi.Vm.Customization.DhcpIpGenerator();
			}
		}

		/// <summary>
		/// Uses the full Sysprep form, not custom sysprep text, and one adapter.
		/// </summary>
		public static Vmomi.Vm.Customization.Specification NewSpecification(string guestOS)
		{
			Vmomi.Vm.Customization.Specification spec = new Vmomi.Vm.Customization.Specification();
			Utilities.InitializeSpecification(spec, guestOS, false);
			return spec;
		}

		/// <summary>
		/// In clone mode the wizard starts in the source VM's datacenter when one is found. On
		/// success, the clone spec the wizard produced takes its Template flag from toTemplate, and
		/// an asynchronous Clone is started with UiCommands.OnTaskCreated receiving the result; the
		/// method returns without waiting for it. The wizard is disposed in finally, even when Run
		/// or Clone throws.
		/// </summary>
		public static bool DeployOrClone(Vmomi.VirtualMachine sourceVM, bool clone, bool toTemplate)
		{
			NWz nwz;
			if (clone)
			{
				nwz = new NWz(NWzModes.Clone, sourceVM);
				Datacenter datacenter = Globals.Vmomi.Service.Inventory.DatacenterFor[sourceVM];
				if (datacenter != null)
					nwz.mInDatacenter = datacenter;              
			}
			else
			{
				nwz = new NWz(NWzModes.Deploy, sourceVM);
			}

			try 
			{
				bool success = nwz.Run(Globals.TheApp);
				if (success)
				{
					MigrationFacade.FixDiskLocators(nwz.OutCloneSpec.Location);

					nwz.OutCloneSpec.Template = toTemplate;

					nwz.OriginalVM.Clone(nwz.OutFolder, nwz.OutTargetName,
						nwz.OutCloneSpec, new MethodInvocationReturnHandler(UiCommands.OnTaskCreated));
				}
				return success; 
			}
			finally 
			{
				nwz.Dispose();
			}
		}

		public static bool Deploy(Vmomi.VirtualMachine sourceVM)
		{
			return Utilities.DeployOrClone(sourceVM, false, false);
		}

		public static bool Clone(VirtualMachine sourceVM)
		{
			return Utilities.DeployOrClone(sourceVM, true, false);
		}

		/// <summary>
		/// Builds a fresh CloneSpec instead of reusing the wizard's. Only the datastore and disk
		/// list are copied, config and customization stay null, the copy is left powered off and is
		/// marked as a template. Unlike DeployOrClone, Clone here returns a task, which is handed
		/// to TaskMonitor to watch.
		/// </summary>
		public static bool CloneVmToTemplate(Vmomi.VirtualMachine virtualMachine)
		{
			using (VmCloneToTemplateWizard nwz = new VmCloneToTemplateWizard(virtualMachine)) 
			{
				bool success = nwz.Run(Globals.TheApp);
				if (success) 
				{
					Vmomi.Vm.CloneSpec spec = Vmomi.Vm.CloneSpec.NewInstance();
					spec.Config = null;
					spec.Customization = null;
					spec.Location = Vmomi.Vm.RelocateSpec.NewInstance();
					spec.Location.Datastore = nwz.OutCloneSpec.Location.Datastore;
					spec.Location.Disk = nwz.OutCloneSpec.Location.Disk; 
              
					if (nwz.MinimizeStorageUse)
						spec.Location.Transform = Vmomi.Vm.RelocateSpec.Transformation.sparse; 
					else
						spec.Location.Transform = Vmomi.Vm.RelocateSpec.Transformation.flat; 
              
					// placement
					Vmomi.ComputeResource clusterOrHost;
					spec.Location.Host = nwz.OutCloneSpec.Location.Host;
					spec.Location.Pool = null;
					// Placement cases: a host chosen in the wizard is used as is, with no pool.
					// Without a host, a cluster supplies its resource pool and leaves Host null,
					// and any other compute resource supplies its host instead.
					if (spec.Location.Host == null) // can only be set for cluster
					{
						clusterOrHost = (ComputeResource) nwz.OutCluster;
						if (clusterOrHost is ClusterComputeResource)
							spec.Location.Pool = Globals.Vmomi.Service.Inventory.ResourcePoolFor[clusterOrHost];
						else // standalone host
						{
							Vmomi.HostSystem hostSystem = (Vmomi.HostSystem) Globals.Vmomi.Service.Inventory.HostFor[clusterOrHost];
							spec.Location.Host = hostSystem;
						}
					}
					spec.PowerOn = false;
					spec.Template = true;
					Vmomi.Folder outFolder = (Vmomi.Folder) nwz.OutFolder;
					string outName = nwz.OutTargetName;
					Vmomi.Task outTask = virtualMachine.Clone(outFolder, outName, spec);
					VpxClientCommon.TaskMonitor.Watch(outTask, Globals.Vmomi.Service.UpdatesManager);

				}
				return success;
			}
		}

		/// <summary>
		/// Starts MarkAsTemplate asynchronously and returns true at once; failures reach
		/// AsyncError.Handler, not the caller.
		/// </summary>
		public static bool Templatize(VirtualMachine vm)
		{
			vm.MarkAsTemplate(new MethodInvocationReturnHandler(AsyncError.Handler));
			return true;
		}

		/// <summary>
		/// The wizard supplies the resource pool and host. The conversion itself runs
		/// asynchronously, with errors going to AsyncError.Handler.
		/// </summary>
		public static bool ConvertToVirtualMachine(Vmomi.VirtualMachine virtualMachineTemplate)
		{
			using (NWz nWizard = new VmTemplateConvertToVmWizard(virtualMachineTemplate)) 
			{
				bool success = nWizard.Run(Globals.TheApp);
				if (success)
				{
					Vmomi.ResourcePool outPool = ((VmTemplateConvertToVmWizard)nWizard).OutResPool;
					Vmomi.HostSystem outHost = ((VmTemplateConvertToVmWizard)nWizard).OutPinHost;
					virtualMachineTemplate.MarkAsVirtualMachine(outPool, outHost, new MethodInvocationReturnHandler(AsyncError.Handler));
				}
				return success;
			}
		}

		/// <summary>
		/// Returns true when the server has at least one value under
		/// config.guestcust.name-ip-generator. A null manager, a null or empty result, or an
		/// InvalidName fault for the key all give false; any other fault propagates to the caller.
		/// </summary>
		public static bool IsNameIPGeneratorTagPresent(Vmomi.Option.OptionManager optionManager) 
		{
			if (optionManager == null) 
				return false;

			try 
			{
				OptionValueArray optionValues = optionManager.QueryView("config.guestcust.name-ip-generator");
				if (optionValues == null || optionValues.Count == 0) 
				{
					return false;
				}
				else 
				{
					return true;
				}
			} 
			catch (Vmomi.Fault.InvalidName) 
			{
				return false;
			}
		}

		private const string RESOURCE_CANNOT_DECRYPT = "ImageCustomization.CustomizationSpecificationManager.CannotDecryptPassword";
		private const string RESOURCE_CANNOT_DECRYPT_CAPTION = "ImageCustomization.CustomizationSpecificationManager.CaptionCannotDecryptPassword";
		/// <summary>
		/// Returns false when the spec holds an encryption key that differs from the manager's. In
		/// that case the admin and domain-admin passwords are cleared and marked as plain text, since
		/// they can no longer be decrypted.
		/// </summary>
		public static bool CheckPublicKey(Vmomi.CustomizationSpecManager specMgr, Vmomi.CustomizationSpecItem specItem)
		{
			bool equals = true;
			// Non-Sysprep identities return true before the manager's key is fetched, because only
			// Sysprep passwords are cleared below. A spec with no key at all also counts as
			// matching.
			if (!(specItem.Spec.Identity is Vmomi.Vm.Customization.Sysprep)) 
			{
				return true;
			}

			SbyteArray key = specMgr.GetEncryptionKey();
			if (specItem.Spec.EncryptionKey != null && !key.IsEquivalent(specItem.Spec.EncryptionKey)) 
			{
				// Assumes GuiUnattended.Password and Identification are present; only
				// DomainAdminPassword is tested for null. The spec is changed in place, so the
				// caller's item ends up holding the cleared passwords.
				Vmomi.Vm.Customization.Sysprep sysprep = (Vmomi.Vm.Customization.Sysprep)specItem.Spec.Identity;
				sysprep.GuiUnattended.Password.Value = null;
				sysprep.GuiUnattended.Password.PlainText = true;
				if (sysprep.Identification.DomainAdminPassword != null) 
				{
					sysprep.Identification.DomainAdminPassword.Value = null;
					sysprep.Identification.DomainAdminPassword.PlainText = true;
				}
				
				equals = false;
			}
			return equals;
		}

		/// <summary>
		/// Asks the localized yes/no question and returns true only for Yes; any other answer gives
		/// false.
		/// </summary>
		public static bool DisplayPublicKeyError()
		{
			System.Windows.Forms.DialogResult ret = Dialogs.ShowYesNoQs(Resource.GetString(RESOURCE_CANNOT_DECRYPT),
				Resource.GetString(RESOURCE_CANNOT_DECRYPT_CAPTION));
			return ret == System.Windows.Forms.DialogResult.Yes;
		}

		/// <summary>
		/// Counts devices that are VirtualEthernetCard or a subtype of it; for example, a disk, a
		/// CD drive and two adapters give 2. A missing config or device list gives 0.
		/// </summary>
		public static int CountNics(Vmomi.VirtualMachine vm)
		{
			int count = 0;
			Vmomi.Vm.ConfigInfo cfg = vm.GetConfig();
			if (cfg == null) 
				return 0;
			Vmomi.Vm.Device.VirtualDeviceArray devices = cfg.Hardware.Device;
			if (devices == null) 
				return 0;
			foreach(Vmomi.Vm.Device.VirtualDevice device in devices)
			{
				if (device is Vmomi.Vm.Device.VirtualEthernetCard)
				{
					++count;
				}
			}
			return count;
		}
      
		// Get timezones from resource file with array index to key mapping given in the resource file.
		public static SortedList GetTimeZones()
		{
			// Keys are time zone codes as strings and values are their localized names. SortedList
			// orders the keys by string comparison, so "10" comes before "2", and the call order
			// below has no effect on the final order.
			SortedList list = new SortedList();
			try
			{
				Utilities.AddTimeZone("175", list);
				Utilities.AddTimeZone("3", list);
				Utilities.AddTimeZone("150", list);
				Utilities.AddTimeZone("165", list);
				Utilities.AddTimeZone("158", list);
				Utilities.AddTimeZone("50", list);
				Utilities.AddTimeZone("245", list);
				Utilities.AddTimeZone("255", list);
				Utilities.AddTimeZone("80", list);
				Utilities.AddTimeZone("25", list);
				Utilities.AddTimeZone("83", list);
				Utilities.AddTimeZone("170", list);
				Utilities.AddTimeZone("250", list);
				Utilities.AddTimeZone("33", list);
				Utilities.AddTimeZone("195", list);
				Utilities.AddTimeZone("95", list);
				Utilities.AddTimeZone("100", list);
				Utilities.AddTimeZone("280", list);
				Utilities.AddTimeZone("20", list);
				Utilities.AddTimeZone("210", list);
				Utilities.AddTimeZone("0", list);
				Utilities.AddTimeZone("155", list);
				Utilities.AddTimeZone("260", list);
				Utilities.AddTimeZone("115", list);
				Utilities.AddTimeZone("65", list);
				Utilities.AddTimeZone("35", list);
				Utilities.AddTimeZone("120", list);
				Utilities.AddTimeZone("180", list);
				Utilities.AddTimeZone("285", list);
				Utilities.AddTimeZone("125", list);
				Utilities.AddTimeZone("85", list);
				Utilities.AddTimeZone("73", list);
				Utilities.AddTimeZone("90", list);
				Utilities.AddTimeZone("130", list);
				Utilities.AddTimeZone("2", list);
				Utilities.AddTimeZone("190", list);
				Utilities.AddTimeZone("160", list);
				Utilities.AddTimeZone("135", list);
				Utilities.AddTimeZone("230", list);
				Utilities.AddTimeZone("30", list);
				Utilities.AddTimeZone("13", list);
				Utilities.AddTimeZone("75", list);
				Utilities.AddTimeZone("10", list);
				Utilities.AddTimeZone("203", list);
				Utilities.AddTimeZone("201", list);
				Utilities.AddTimeZone("193", list);
				Utilities.AddTimeZone("290", list);
				Utilities.AddTimeZone("60", list);
				Utilities.AddTimeZone("207", list);
				Utilities.AddTimeZone("227", list);
				Utilities.AddTimeZone("56", list);
				Utilities.AddTimeZone("4", list);
				Utilities.AddTimeZone("105", list);
				Utilities.AddTimeZone("145", list);
				Utilities.AddTimeZone("70", list);
				Utilities.AddTimeZone("55", list);
				Utilities.AddTimeZone("45", list);
				Utilities.AddTimeZone("1", list);
				Utilities.AddTimeZone("205", list);
				Utilities.AddTimeZone("215", list);
				Utilities.AddTimeZone("140", list);
				Utilities.AddTimeZone("200", list);
				Utilities.AddTimeZone("220", list);
				Utilities.AddTimeZone("265", list);
				Utilities.AddTimeZone("235", list);
				Utilities.AddTimeZone("300", list);
				Utilities.AddTimeZone("40", list);
				Utilities.AddTimeZone("15", list);
				Utilities.AddTimeZone("270", list);
				Utilities.AddTimeZone("225", list);
				Utilities.AddTimeZone("113", list);
				Utilities.AddTimeZone("110", list);
				Utilities.AddTimeZone("185", list);
				Utilities.AddTimeZone("275", list);
				Utilities.AddTimeZone("240", list);
			}
			catch(Exception e)
			{
				// If any Add fails, for example on a repeated code, the entries added before it
				// are kept and the partial list is returned.
				Log.Trace("Error occurred while getting timezones", e);
			}
			return list;
		}	

		// Add the given tiemzone to the SortedList.
		private static void AddTimeZone(string tz, SortedList list)
		{
			// For example, code "3" is looked up as ImageCustomization.TimeZones.3. SortedList.Add
			// throws if the key is already present.
			string displayName = Resource.GetString("ImageCustomization.TimeZones." + tz);
			list.Add(tz, displayName);
		}

		public Utilities() 
		{	
		}
	}
}

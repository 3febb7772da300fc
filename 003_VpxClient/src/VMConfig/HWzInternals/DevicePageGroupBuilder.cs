/*
 * Assembles the wizard page group for one device option. A device builder and a page manager are
 * created from the option, and the same builder is attached to both the manager and the group. The
 * group then gets the option's type, display name and icon.
 */
using VpxClient.Common.Localization;
using VpxClientCommon.WizardFramework;
using Vmomi.Vm.Device;
using Vmomi.Vm;
using Vmomi.Option;

namespace VpxClient.VMConfig.HWzInternals
{
	internal class DevicePageGroupBuilder
	{
		public static DevicePageGroup CreatePageGroup(VirtualDeviceOption option, TocWizard wizard)
		{
			// Create device builder
			//
			VirtualDeviceBuilder builder = VirtualDeviceBuilders.CreateBuilder(option);
			// With no builder or no page manager the option gets no page group, and the caller
			// receives null.
			if (null == builder)
			{
				return null;
			}

			// Create page manager
			//
			HWzPageManager pageManager = HWzPageManagerFactory.CreatePageManager(wizard, option);
			if (null == pageManager)
			{
				return null;
			}
			pageManager.AttachDeviceBuilder(builder);

			// Create page group
			//
			DevicePageGroup pageGroup = new DevicePageGroup();
			pageGroup.AttachDeviceBuilder(builder);
			pageGroup.AttachPageManager(pageManager);

			// Load up with name and graphics.
			//
			pageGroup.DeviceOptionType = option.GetType();
			pageGroup.DisplayName = VirtualDevicePresentation.LookupDisplayName(option.GetType());
			pageGroup.Bitmap = VirtualDevicePresentation.GetDeviceIcon(option.GetType());

			return pageGroup;
		}
	}
}

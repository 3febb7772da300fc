/*
 * Tests guest customization, guest OS install, the datastore browser and OVF export and import
 * through the program's own classes. Some tests call static helpers such as OsMap and Utilities
 * directly. Others log in to localhost, initialize Globals.Vmomi and reset it in finally, then
 * drive wizard pages whose private controls are reached by reflection through Field. The OVF tests
 * build a machine with NewMachine and a target with NewConfigOption, export by invoking
 * OvfExport's private static Convert, round-trip the envelope through a temp file with
 * WriteAndRead, and pass it to OvfImport.Import. Tests that must answer modal windows do so from
 * Application.Idle handlers, which they remove in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using VirtualInfrastructure;
using VirtualInfrastructure.Ovf;
using Vmomi;
using Vmomi.Vm;
using Vmomi.Vm.Customization;
using Vmomi.Vm.Device;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.DatastoreBrowserUtils;
using VpxClient.GOSInstall;
using VpxClient.ImageCustomization;
using VpxClient.Ovf;
using VpxClient.Ovf.Export;
using VpxClient.Ovf.Import;
using Xunit;

namespace VpxClient.Tests
{
   /// <summary>
   /// Guest customization and OVF export and import, through the program's own classes and the
   /// server stand-in: the OS map, the customization spec the wizard starts from, the IP address
   /// dialog, the XML form of a saved spec, customizing a machine, and an OVF round trip of a
   /// machine's configuration (export conversion, the descriptor written and read back, import).
   /// </summary>
   [Collection("Controls")]
   public class CustomizationOvfTests
   {
      #region OS map

      [Fact]
      public void OsMapExportsTheFirstOvfIdAndVersionOfAGuest()
      {
         int id;
         string version;
         // For otherLinuxGuest the id is 36 and the version stays null, while RHEL4Guest also
         // yields the version 4.
         OsMap.EsxIdToOvfId("otherLinuxGuest", out id, out version);
         Assert.Equal(36, id);
         Assert.Null(version);
         OsMap.EsxIdToOvfId("RHEL4Guest", out id, out version);
         Assert.Equal(88, id);
         Assert.Equal("4", version);
         OsMap.EsxIdToOvfId("noSuchGuest", out id, out version);
         // A guest id the map does not know gets id 1.
         Assert.Equal(1, id);
      }

      [Fact]
      public void OsMapImportsOnlyGuestsTheTargetLists()
      {
         // The target lists only rhel4Guest and otherGuest. Id 88 with version 5, or id 36,
         // matches no listed guest there, so both fall back to otherGuest.
         ConfigOption options = NewConfigOption("rhel4Guest", "otherGuest");
         string guest;
         OsMap.OvfIdToEsxId(88, "4", options, out guest);
         Assert.Equal("rhel4Guest", guest);
         OsMap.OvfIdToEsxId(88, "5", options, out guest);
         Assert.Equal("otherGuest", guest);
         OsMap.OvfIdToEsxId(36, null, options, out guest);
         Assert.Equal("otherGuest", guest);
      }

      #endregion

      #region Customization specs

      [Fact]
      public void NewWindowsSpecHasEverySysprepPartAndADhcpCardEach()
      {
         Specification spec = new Specification();
         // With false, the spec gets a Sysprep identity whose parts are all filled in. The count 2
         // gives two network entries, each starting on DHCP, and the options turn ChangeSID on.
         Utilities.InitializeSpecification(spec, "Windows", false, 2);
         Sysprep sysprep = Assert.IsType<Sysprep>(spec.Identity);
         Assert.NotNull(sysprep.GuiUnattended.Password);
         Assert.IsType<FixedName>(sysprep.UserData.ComputerName);
         Assert.NotNull(sysprep.GuiRunOnce.CommandList);
         Assert.NotNull(sysprep.Identification);
         Assert.True(((WinOptions)spec.Options).ChangeSID);
         Assert.Equal(2, spec.NicSettingMap.Count);
         Assert.All(spec.NicSettingMap, m => Assert.IsType<DhcpIpGenerator>(m.Adapter.Ip));
      }

      [Fact]
      public void NewSpecForLinuxOrACustomSysprepFile()
      {
         Specification linux = Utilities.NewSpecification("Linux");
         Assert.IsType<LinuxPrep>(linux.Identity);
         Assert.IsType<LinuxOptions>(linux.Options);

         Specification custom = new Specification();
         Utilities.InitializeSpecification(custom, "Windows", true);
         // With true, the identity is a SysprepText holding an empty answer file.
         Assert.Equal("", Assert.IsType<SysprepText>(custom.Identity).Value);
      }

      [Fact]
      public void EveryTimeZoneOfTheWizardIsListed()
      {
         // The zones come as a SortedList keyed by strings. The wizard's list has 75 entries, and
         // 85 must be one of the keys.
         System.Collections.SortedList zones = Utilities.GetTimeZones();
         Assert.Equal(75, zones.Count);
         Assert.True(zones.ContainsKey("85"));
      }

      [Fact]
      public void IpAddressDialogGivesBackTheGeneratorOfTheSettings()
      {
         using (WzCustomizeIpGenerator dialog = new WzCustomizeIpGenerator(new FixedIp { IpAddress = "10.0.1.50" }, false, null))
         {
            Assert.Equal("10.0.1.50", Assert.IsType<FixedIp>(dialog.IpAddress).IpAddress);
            // Asking at deployment is offered only where the caller allows it.
            dialog.IpAddress = new UnknownIpGenerator();
            Assert.IsType<FixedIp>(dialog.IpAddress);
         }
         // With true, asking at deployment is allowed, so an UnknownIpGenerator passed in comes
         // back unchanged.
         using (WzCustomizeIpGenerator dialog = new WzCustomizeIpGenerator(new UnknownIpGenerator(), true, null))
         {
            Assert.IsType<UnknownIpGenerator>(dialog.IpAddress);
         }
      }

      /// <summary>
      /// Reads a private instance field by name through reflection and casts its value to T. A name
      /// that matches no field makes GetField return null, and the call then throws
      /// NullReferenceException.
      /// </summary>
      private static T Field<T>(object owner, string name)
      {
         return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
      }

      [Fact]
      public void WizardRefusesAnEmptyOrNumericNameAPasswordMismatchAndABadAddress()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         // The wizard pages read the globals, so a localhost session is initialized first and
         // reset in finally.
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            CustomizationSpecItem item = new CustomizationSpecItem();
            item.Info = new CustomizationSpecInfo { Name = "test", Description = "", Type = "Windows" };
            item.Spec = Utilities.NewSpecification("Windows");
            using (WzCustomize wizard = new WzCustomize(item))
            {
               using (WzCustomizeCpuName page = new WzCustomizeCpuName(wizard))
               {
                  // Choosing to enter a name makes the text box the value that gets validated. A
                  // blank name and an all-digit name are both Invalid.
                  Field<System.Windows.Forms.RadioButton>(page, "mEnterName").Checked = true;
                  System.Windows.Forms.TextBox name = Field<System.Windows.Forms.TextBox>(page, "mTxtName");
                  name.Text = "   ";
                  Assert.Equal(VpxClientCommon.WizardFramework.PageValidationResult.Invalid, page.ValidateData());
                  name.Text = "1234";
                  Assert.Equal(VpxClientCommon.WizardFramework.PageValidationResult.Invalid, page.ValidateData());
               }
               using (WzCustomizeAdminPassword page = new WzCustomizeAdminPassword(wizard))
               {
                  Field<System.Windows.Forms.TextBox>(page, "mTxtPassword").Text = "secret1";
                  Field<System.Windows.Forms.TextBox>(page, "mTxtConfirmPassword").Text = "secret2";
                  // A password and a confirmation that differ make the page Invalid.
                  Assert.Equal(VpxClientCommon.WizardFramework.PageValidationResult.Invalid, page.ValidateData());
               }
            }
            // The address check of the IP settings dialog.
            Assert.False(EvteTo.CustomControls.IPAddressEdit.CheckIp("10.0.1.300"));
            Assert.True(EvteTo.CustomControls.IPAddressEdit.CheckIp("10.0.1.30"));
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void LicenseSummaryNamesTheChosenMode()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            CustomizationSpecItem item = new CustomizationSpecItem();
            item.Info = new CustomizationSpecInfo { Name = "test", Description = "", Type = "Windows" };
            item.Spec = Utilities.NewSpecification("Windows");
            ((Sysprep)item.Spec.Identity).LicenseFilePrintData.AutoMode_ = LicenseFilePrintData.AutoMode.perServer;
            using (WzCustomize wizard = new WzCustomize(item))
            using (WzCustomizeProductLicense page = new WzCustomizeProductLicense(wizard))
            using (System.Windows.Forms.ListView summary = new System.Windows.Forms.ListView())
            {
               page.OnActivate();
               page.AddSummaryItems(summary);
               // The summary's second column is compared with the radio button's own caption, so
               // the check follows the localized text.
               Assert.Equal(Field<System.Windows.Forms.RadioButton>(page, "mRadioPerServer").Text, summary.Items[0].SubItems[1].Text);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void NetworkCardTakesTheAddressTypedAfterDhcp()
      {
         // The card starts on DHCP. Checking the manual radio and typing an address must make
         // IPAddress a FixedIp with that address, with no OK press.
         WzCustomizeAdapterData data = new WzCustomizeAdapterData { ipAddress = new DhcpIpGenerator() };
         using (WzCustomizeNetworkAdapter dialog = new WzCustomizeNetworkAdapter(data))
         {
            Field<System.Windows.Forms.RadioButton>(dialog, "mRadioIPManual").Checked = true;
            Field<EvteTo.CustomControls.IPAddressEdit>(dialog, "mIpCtrl").AddressString = "10.0.1.60";
            Assert.Equal("10.0.1.60", Assert.IsType<FixedIp>(dialog.IPAddress).IpAddress);
         }
      }

      [Fact]
      public void LinuxNetworkCardDialogShowsItsPageAndButtons()
      {
         using (WzCustomizeNetworkAdapter dialog = new WzCustomizeNetworkAdapter(new WzCustomizeAdapterData { ipAddress = new DhcpIpGenerator() }))
         {
            // After SetGuestOS(Linux), OK must lie between the tab control's bottom and the client
            // area's bottom, and groupBox1 must fit in the tab's display height.
            dialog.SetGuestOS(GuestOSType.Linux);
            System.Windows.Forms.TabControl tabs = Field<System.Windows.Forms.TabControl>(dialog, "tabControl1");
            System.Windows.Forms.Button ok = Field<System.Windows.Forms.Button>(dialog, "mButtonOK");
            Assert.InRange(ok.Top, tabs.Bottom, dialog.ClientSize.Height - ok.Height);
            Assert.True(Field<System.Windows.Forms.GroupBox>(dialog, "groupBox1").Bottom <= tabs.DisplayRectangle.Height);
         }
      }

      [Fact]
      public void SavedSpecGoesToXmlAndBack()
      {
         CustomizationSpecItem item = new CustomizationSpecItem();
         item.Info = new CustomizationSpecInfo { Name = "web", Description = "Web servers", Type = "Windows" };
         item.Spec = Utilities.NewSpecification("Windows");
         Sysprep sysprep = (Sysprep)item.Spec.Identity;
         // The fields below are set away from their defaults: a prefix name, a time zone, the
         // licence mode and user count, a fixed address, and an encryption key with a negative
         // byte. The round trip then shows each of them survives.
         sysprep.UserData.ComputerName = new PrefixNameGenerator { Base = "web" };
         sysprep.GuiUnattended.TimeZone = 110;
         sysprep.LicenseFilePrintData.AutoMode_ = LicenseFilePrintData.AutoMode.perServer;
         sysprep.LicenseFilePrintData.AutoUsers = 10;
         item.Spec.NicSettingMap[0].Adapter.Ip = new FixedIp { IpAddress = "10.0.1.50" };
         item.Spec.EncryptionKey = new SbyteArray(new sbyte[] { 1, -2, 3 });

         // A manager with a null first argument is enough here, since only its XML conversions are
         // called.
         CustomizationSpecManager manager = new CustomizationSpecManager(null, "CustomizationSpecManager");
         CustomizationSpecItem back = manager.XmlToSpecItem(manager.SpecItemToXml(item));
         Assert.True(item.Spec.IsEquivalent(back.Spec));
         Assert.Equal("web", back.Info.Name);

         // XML that is not well formed raises InvalidFormat. Well-formed XML with an unknown
         // element raises InvalidArgument, whose InvalidProperty gives the path spec.colour.
         Assert.Throws<Vmomi.Fault.InvalidFormat>(() => manager.XmlToSpecItem("<CustomizationSpecItem>"));
         Vmomi.Fault.InvalidArgument bad = Assert.Throws<Vmomi.Fault.InvalidArgument>(
            () => manager.XmlToSpecItem("<CustomizationSpecItem><info><name>x</name></info><spec><colour /></spec></CustomizationSpecItem>"));
         Assert.Equal("spec.colour", bad.InvalidProperty);
      }

      [Fact]
      public void CustomizingAMachineChangesWhatItsGuestReports()
      {
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         // Only the service is needed; the spec manager and the machine are called directly,
         // without the globals.
         CustomizationSpecManager manager = service.ServiceInstanceContent.CustomizationSpecManager;
         Assert.Contains(manager.GetInfo(), i => i.Name == "Linux DHCP");

         VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
         Task task = web02.Customize(manager.Get("Linux DHCP").Spec);
         // The task's info reads success already, and the guest then reports web02.lab.local as
         // its host name.
         Assert.Equal(TaskInfo.State.success, task.GetInfo().State_);
         Assert.Equal("web02.lab.local", web02.GetGuest().HostName);

         // A Windows identity can't customize a Linux guest.
         Assert.ThrowsAny<Vmomi.Fault.MethodFault>(() => web02.Customize(manager.Get("Windows web server").Spec));
      }

      [Fact]
      public void CloneWithASpecGivesTheNewMachineItsName()
      {
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
         Specification spec = Utilities.NewSpecification("Linux");
         LinuxPrep linux = (LinuxPrep)spec.Identity;
         // The name generator names the guest after the new machine, so a clone named web04 in
         // lab.local reports web04.lab.local.
         linux.HostName = new VirtualMachineNameGenerator();
         linux.Domain = "lab.local";
         CloneSpec clone = CloneSpec.NewInstance();
         // The location is an empty relocate spec; the only choice the clone spec carries is the
         // customization.
         clone.Location = RelocateSpec.NewInstance();
         clone.Customization = spec;

         Task task = web02.Clone((Folder)web02.GetParent(), "web04", clone);
         Assert.Equal(TaskInfo.State.success, task.GetInfo().State_);
         VirtualMachine web04 = Assert.IsType<VirtualMachine>(task.GetInfo().Result);
         Assert.Equal("web04.lab.local", web04.GetGuest().HostName);
         // Equal disk counts show that the clone carries the source machine's disks.
         Assert.Equal(web02.GetConfig().Hardware.Device.OfType<VirtualDisk>().Count(),
                      web04.GetConfig().Hardware.Device.OfType<VirtualDisk>().Count());
      }

      [Fact]
      public void CloneWithAnAnswerFileSpecAsksOnlyForTheAddressItLeavesOpen()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            VirtualMachine db01 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-33"];
            // A spec of a sysprep answer file whose one card asks for its address at deployment.
            Specification spec = new Specification();
            Utilities.InitializeSpecification(spec, "Windows", true);
            ((SysprepText)spec.Identity).Value = "[UserData]";
            spec.NicSettingMap[0].Adapter.Ip = new UnknownIpGenerator();
            using (VpxClient.VMConfig.NWz wizard = new VpxClient.VMConfig.NWz(VpxClient.VMConfig.NWzModes.Clone, db01))
            using (System.Windows.Forms.Form window = new System.Windows.Forms.Form())
            {
               wizard.OutCloneSpec.Customization = spec;
               // The input page is taken from the wizard's private field and hosted in a plain
               // form, so it is created and shown without running the whole wizard.
               VpxClient.VMConfig.NWzCustomizeInputPage page = Field<VpxClient.VMConfig.NWzCustomizeInputPage>(wizard, "mPageCustInput");
               window.Controls.Add(page);
               window.Show();
               // OnActivate reads the spec set on OutCloneSpec just before. The address typed
               // afterwards must be written into that spec's first card.
               page.OnActivate();
               Field<EvteTo.CustomControls.IPAddressEdit>(page, "ipAddressEdit1").AddressString = "10.0.2.40";

               // The answer file names the computer, so the address is all Next waits for.
               Assert.True(wizard.NextEnabled);
               Assert.Equal(VpxClientCommon.WizardFramework.PageValidationResult.Valid, page.ValidateData());
               // The local spec object itself is checked, so the page must edit the spec the
               // wizard holds and not a copy of it.
               Assert.Equal("10.0.2.40", Assert.IsType<FixedIp>(spec.NicSettingMap[0].Adapter.Ip).IpAddress);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void AnAddressEnteredAfterTheSpecIsChosenAgainGoesIntoTheClone()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            VirtualMachine db01 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-33"];
            using (VpxClient.VMConfig.NWz wizard = new VpxClient.VMConfig.NWz(VpxClient.VMConfig.NWzModes.Clone, db01))
            using (System.Windows.Forms.Form window = new System.Windows.Forms.Form())
            {
               // Each pass of the customization page hands over a new copy of the chosen spec, one
               // whose card asks for its address at deployment.
               Func<Specification> chosen = delegate
               {
                  Specification copy = Utilities.NewSpecification("Windows");
                  copy.NicSettingMap[0].Adapter.Ip = new UnknownIpGenerator();
                  return copy;
               };
               // Each call of chosen builds a new spec, so the second OnActivate sees an object
               // the first pass never touched.
               wizard.OutCloneSpec.Customization = chosen();
               VpxClient.VMConfig.NWzCustomizeInputPage page = Field<VpxClient.VMConfig.NWzCustomizeInputPage>(wizard, "mPageCustInput");
               window.Controls.Add(page);
               window.Show();
               page.OnActivate();

               // Back to the customization page and Next again with the same spec.
               wizard.OutCloneSpec.Customization = chosen();
               page.OnActivate();
               Field<EvteTo.CustomControls.IPAddressEdit>(page, "ipAddressEdit1").AddressString = "10.0.2.40";
               Assert.Equal(VpxClientCommon.WizardFramework.PageValidationResult.Valid, page.ValidateData());
               // The check goes through wizard.OutCloneSpec because that property holds the second
               // copy, the one the typed address must reach.
               Assert.Equal("10.0.2.40", Assert.IsType<FixedIp>(wizard.OutCloneSpec.Customization.NicSettingMap[0].Adapter.Ip).IpAddress);
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Guest OS install

      private static VirtualDevice.BackingInfo CdBacking(VirtualMachine vm)
      {
         // First throws if the machine has no CD drive, so the machine used must have at least
         // one.
         return vm.GetConfig().Hardware.Device.OfType<VirtualCdrom>().First().Backing;
      }

      [Fact]
      public void GuestInstallPutsTheHostCdInTheDriveAndPutsTheOldOneBack()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            // Only the backing's type is kept, enough to check later that the drive gets back its
            // kind of backing.
            Type before = CdBacking(web02).GetType();
            using (GOSInstallWizard wizard = new GOSInstallWizard(web02))
            {
               // AddPages creates the pages, so mPageMedium exists. OnActivate then picks the
               // default medium, the host's drive.
               wizard.AddPages();
               PageMedium medium = (PageMedium)typeof(GOSInstallWizard)
                  .GetField("mPageMedium", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
               medium.OnActivate();
               // The host of web02 has a CD drive, so it is the first choice.
               Assert.Equal(typeof(VirtualCdrom.AtapiBackingInfo), medium.BackingType);
               Assert.Equal("/dev/cdrom", medium.BackingParam);

               // ReconfigureForInstall puts the chosen host drive into the machine's CD, and
               // ReconfigureToNormal puts the old backing back; each returns true when it
               // succeeds.
               Assert.True(wizard.ReconfigureForInstall());
               Assert.Equal("/dev/cdrom", Assert.IsType<VirtualCdrom.AtapiBackingInfo>(CdBacking(web02)).DeviceName);
               Assert.True(wizard.ReconfigureToNormal());
               Assert.IsType(before, CdBacking(web02));
            }
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void GoingBackToTheMediaKeepsTheInstallDone()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
         using (GOSInstallWizard wizard = new GOSInstallWizard(web02))
         {
            // Once shown, the wizard goes to the media page, on to the install (whose console is
            // closed with Complete) and to the tools, then Back twice to the media, and cancels.
            string[] script = { "btnNext", "btnNext", "btnNext", "btnBack", "btnBack" };
            int step = 0;
            // pressing stops an Idle event raised inside a nested loop, such as the console's,
            // from pressing another scripted button while a press is still running.
            bool pressing = false;
            string toolsColour = null, drive = null;
            // Runs on each Idle while the modal wizard's loop spins. A visible install console is
            // closed with Complete first. Otherwise the next scripted button is pressed, and once
            // the script is spent the Tools node's colour and the chosen drive are recorded and
            // the wizard is cancelled.
            EventHandler press = delegate
            {
               FormInstallationConsole console = System.Windows.Forms.Application.OpenForms.OfType<FormInstallationConsole>().FirstOrDefault(f => f.Visible);
               if (console != null)
               {
                  Field<System.Windows.Forms.Button>(console, "mButtonComplete").PerformClick();
               }
               else if (wizard.Visible && !pressing && step < script.Length)
               {
                  // A press that shows the console waits here until the console is closed.
                  pressing = true;
                  Field<System.Windows.Forms.Button>(wizard, script[step++]).PerformClick();
                  pressing = false;
               }
               else if (wizard.Visible && !pressing)
               {
                  System.Windows.Forms.TreeView toc = Field<System.Windows.Forms.TreeView>(wizard, "tocTOC");
                  toolsColour = toc.Nodes.Cast<System.Windows.Forms.TreeNode>().First(n => n.Text == "Tools").ForeColor.Name;
                  drive = Field<PageMedium>(wizard, "mPageMedium").BackingParam;
                  wizard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
               }
            };
            System.Windows.Forms.Application.Idle += press;
            try
            {
               // Run returns only after the Idle handler sets DialogResult, so the recorded values
               // are ready for the asserts below.
               wizard.Run(null);
               // The host drive stays chosen and the install stays done, so Tools can still be
               // reached from the table of contents.
               Assert.Equal("/dev/cdrom", drive);
               Assert.NotNull(toolsColour);
               Assert.NotEqual(System.Drawing.SystemColors.GrayText.Name, toolsColour);
            }
            finally
            {
               // Removing the handler in finally keeps it from acting on the forms of later tests.
               System.Windows.Forms.Application.Idle -= press;
               Globals.Vmomi.Reset();
            }
         }
      }

      [Fact]
      public void GettingStartedInstallGuestOsLinkOpensTheWizardForTheMachine()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         // The wizard is modal: it is cancelled as soon as it shows, and the machine it opened for kept.
         VirtualMachine vmOfWizard = null;
         EventHandler closeWizard = delegate
         {
            GOSInstallWizard wizard = System.Windows.Forms.Application.OpenForms.OfType<GOSInstallWizard>().FirstOrDefault();
            if (wizard != null && wizard.Visible)
            {
               // mVM is read while the wizard is shown; setting Cancel then closes it and lets the
               // link's click return.
               vmOfWizard = wizard.mVM;
               wizard.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
         };
         System.Windows.Forms.Application.Idle += closeWizard;
         try
         {
            VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            using (VpxClient.GettingStarted.VMHtmlView view = new VpxClient.GettingStarted.VMHtmlView())
            {
               view.SetObject(web02);
               PlainBrowser.PlainPageView page = (PlainBrowser.PlainPageView)typeof(VpxClient.GettingStarted.HtmlViewBase)
                  .GetField("mPageView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
               // The view asks for its page beside the program; under the test host that is the
               // SDK's folder, so the same page is shown from beside the test's assemblies.
               Assert.EndsWith("Getting_Started/gs_what_is_vm.html", page.Url.AbsolutePath);
               // Navigate loads the copy beside the test assembly. The page view then shows the
               // page as controls, its title first and its links as LinkLabels.
               page.Navigate(new Uri(Path.Combine(Path.GetDirectoryName(typeof(CustomizationOvfTests).Assembly.Location), "Getting_Started", "gs_what_is_vm.html")));
               Assert.Equal("What is a virtual machine?", page.Controls[0].Text);
               System.Windows.Forms.LinkLabel install = page.Controls.OfType<System.Windows.Forms.LinkLabel>()
                  .Single(l => l.Text == "Install a guest operating system");
               // OnLinkClicked is protected, so it is invoked by reflection to raise LinkClicked
               // with the label's first link, as a real click would.
               typeof(System.Windows.Forms.LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                  .Invoke(install, new object[] { new System.Windows.Forms.LinkLabelLinkClickedEventArgs(install.Links[0]) });
               Assert.Same(web02, vmOfWizard);
            }
         }
         finally
         {
            System.Windows.Forms.Application.Idle -= closeWizard;
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region Datastore browser

      [Fact]
      public void MachineOnADatastoreIsRegisteredOnce()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            using (RegisterVmWizard wizard = new RegisterVmWizard("[storage2] legacy01/legacy01.vmx", false))
            {
               // Building the wizard and its pages for this path must not throw; the registration
               // itself is made directly below.
               wizard.AddPages();
            }
            // What the wizard's finish calls with the choices of its pages.
            VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            Folder folder = (Folder)web02.GetParent();
            HostSystem host = (HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-23"];
            // The name is left null, so the machine takes the name legacy01, as the assert below
            // checks.
            Task task = folder.RegisterVm("[storage2] legacy01/legacy01.vmx", null, false, null, host);
            VirtualMachine legacy = Assert.IsType<VirtualMachine>(task.GetInfo().Result);
            Assert.Equal("legacy01", legacy.GetName());
            Assert.Contains(legacy.GetConfig().Hardware.Device, d => d is VirtualDisk);

            // Registering the same file a second time must fail. GetInfo sits inside the lambda,
            // so the fault is caught whether it comes from the call or from the task's info.
            Assert.ThrowsAny<Vmomi.Fault.MethodFault>(
               () => folder.RegisterVm("[storage2] legacy01/legacy01.vmx", null, false, null, host).GetInfo());
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      /// <summary>
      /// Opens the folder in the explorer and returns the texts of the file list's rows. OpenFolder
      /// must fill mFileList before it returns, or the list read here is incomplete.
      /// </summary>
      private static List<string> Listed(VpxClientCommon.DatastoreBrowserClient.DatastoreExplorerControl explorer, string folder)
      {
         explorer.OpenFolder(folder);
         System.Windows.Forms.ListView list = Field<System.Windows.Forms.ListView>(explorer, "mFileList");
         return list.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text).ToList();
      }

      [Fact]
      public void MachineRemovedFromTheInventoryIsBrowsedAndRegisteredAgain()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            VirtualMachine web02 = (VirtualMachine)service.ManagedObjectIdentifiedBy["VirtualMachine:vm-32"];
            Folder folder = (Folder)web02.GetParent();
            Datastore storage1 = web02.GetDatastore()[0];
            // Unregistering removes web02 from its folder but leaves its files on storage1, which
            // the browser then lists.
            web02.Unregister(delegate { });
            Assert.DoesNotContain(web02, folder.GetChildEntity());

            using (System.Windows.Forms.Form window = new System.Windows.Forms.Form())
            {
               // As the datastore's Browse command shows it.
               var explorer = new VpxClientCommon.DatastoreBrowserClient.DatastoreExplorerControl();
               window.Controls.Add(explorer);
               window.Show();
               // SetDatastores takes a map from each datastore to its browser; only storage1 is
               // given here.
               var browsers = new Dictionary<Datastore, Vmomi.Host.DatastoreBrowser>();
               browsers[storage1] = storage1.GetBrowser();
               explorer.SetDatastores(browsers);
               // The folder of the machine left on the datastore shows beside those of the inventory's machines.
               Assert.Contains("web02", Listed(explorer, "[storage1]"));
               Assert.Contains("db01", Listed(explorer, "[storage1]"));
               Assert.Contains("web02.vmx", Listed(explorer, "[storage1] web02"));
            }
            HostSystem host = (HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-22"];
            // Registering the .vmx that was left behind brings back a machine named web02.
            Task task = folder.RegisterVm("[storage1] web02/web02.vmx", null, false, null, host);
            Assert.Equal("web02", Assert.IsType<VirtualMachine>(task.GetInfo().Result).GetName());
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      #endregion

      #region OVF

      /// <summary>
      /// Builds the import target's options. It lists the given guests, fixed CPU and memory
      /// limits, and per-controller device counts. It sets backing choices for a disk, a network
      /// card and a floppy drive, and adds default controllers that the video card, keyboard and
      /// pointing device refer to by ControllerKey.
      /// </summary>
      private static ConfigOption NewConfigOption(params string[] guests)
      {
         ConfigOption options = new ConfigOption();
         options.GuestOSDescriptor = new GuestOsDescriptorArray();
         foreach (string g in guests)
         {
            options.GuestOSDescriptor.Append(new GuestOsDescriptor { Id = g, FullName = g });
         }
         options.HardwareOptions = new VirtualHardwareOption();
         options.HardwareOptions.NumCPU = new IntArray(new[] { 1, 2, 4 });
         options.HardwareOptions.MemoryMB = new Vmomi.Option.LongOption { Min = 4, Max = 65532 };
         VirtualDeviceOptionArray devices = new VirtualDeviceOptionArray();
         devices.Append(new VirtualPCIControllerOption
         {
            Devices = Max(32), NumEthernetCards = Max(4), NumSCSIControllers = Max(4), NumSoundCards = Max(1), NumVideoCards = Max(1),
         });
         devices.Append(new VirtualSIOControllerOption { Devices = Max(4), NumFloppyDrives = Max(2) });
         devices.Append(new VirtualIDEControllerOption { Devices = Max(2), NumIDECdroms = Max(2), NumIDEDisks = Max(2) });
         devices.Append(new VirtualLsiLogicControllerOption { Devices = Max(15), NumSCSIDisks = Max(15), NumSCSICdroms = Max(15), ScsiCtlrUnitNumber = 7 });
         devices.Append(new VirtualDiskOption { BackingOption_ = Backings(new VirtualDiskOption.FlatVer2BackingOption()) });
         devices.Append(new VirtualPCNet32Option
         {
            BackingOption_ = Backings(new VirtualEthernetCardOption.NetworkBackingOption()),
            WakeOnLanEnabled = new Vmomi.Option.BoolOption { Supported = true, DefaultValue = false },
         });
         devices.Append(new VirtualFloppyOption { BackingOption_ = Backings(new VirtualFloppyOption.RemoteDeviceBackingOption()) });
         options.HardwareOptions.VirtualDeviceOption = devices;

         options.DefaultDevice = new VirtualDeviceArray();
         options.DefaultDevice.Append(new VirtualPCIController { Key = 100, BusNumber = 0 });
         options.DefaultDevice.Append(new VirtualIDEController { Key = 200, BusNumber = 0 });
         options.DefaultDevice.Append(new VirtualIDEController { Key = 201, BusNumber = 1 });
         options.DefaultDevice.Append(new VirtualPS2Controller { Key = 300, BusNumber = 0 });
         options.DefaultDevice.Append(new VirtualSIOController { Key = 400, BusNumber = 0 });
         options.DefaultDevice.Append(new VirtualVideoCard { Key = 500, ControllerKey = 100 });
         options.DefaultDevice.Append(new VirtualKeyboard { Key = 600, ControllerKey = 300 });
         options.DefaultDevice.Append(new VirtualPointingDevice { Key = 700, ControllerKey = 300 });
         return options;
      }

      /// <summary>
      /// A device count of 0 up to max.
      /// </summary>
      private static Vmomi.Option.IntOption Max(int max)
      {
         return new Vmomi.Option.IntOption { Min = 0, Max = max };
      }

      /// <summary>
      /// Wraps the given backing options in the array type that the device options take; no
      /// arguments give an empty array.
      /// </summary>
      private static VirtualDeviceOption.BackingOptionArray Backings(params VirtualDeviceOption.BackingOption[] backings)
      {
         VirtualDeviceOption.BackingOptionArray array = new VirtualDeviceOption.BackingOptionArray();
         foreach (VirtualDeviceOption.BackingOption b in backings) array.Append(b);
         return array;
      }

      /// <summary>A Linux machine with a SCSI disk of 4 GB, a network card and a remote floppy drive.</summary>
      private static ConfigInfo NewMachine()
      {
         ConfigInfo info = new ConfigInfo();
         info.Name = "web03";
         info.GuestId = "otherLinuxGuest";
         info.GuestFullName = "Linux (32-bit)";
         // The annotation has a newline, so the round trip shows that a two-line note survives the
         // XML.
         info.Annotation = "Web server\nsecond line";
         info.Version = "vmx-04";
         info.Hardware = new VirtualHardware { NumCPU = 2, MemoryMB = 512 };
         info.Hardware.Device.Append(new VirtualLsiLogicController
         {
            Key = 1000, BusNumber = 0, DeviceInfo = new Description { Label = "SCSI Controller 0" },
         });
         info.Hardware.Device.Append(new VirtualDisk
         {
            Key = 2000, ControllerKey = 1000, UnitNumber = 0, CapacityInKB = 4 * 1024 * 1024,
            DeviceInfo = new Description { Label = "Hard Disk 1" },
            Backing = new VirtualDisk.FlatVer2BackingInfo { FileName = "[storage1] web03/web03.vmdk", DiskMode = "persistent" },
         });
         info.Hardware.Device.Append(new VirtualPCNet32
         {
            Key = 4000, UnitNumber = 7, DeviceInfo = new Description { Label = "Network Adapter 1" },
            Backing = new VirtualEthernetCard.NetworkBackingInfo { DeviceName = "VM Network" },
            Connectable = new VirtualDevice.ConnectInfo { StartConnected = true },
         });
         info.Hardware.Device.Append(new VirtualFloppy
         {
            Key = 8000, UnitNumber = 0, DeviceInfo = new Description { Label = "Floppy Drive 1" },
            Backing = new VirtualFloppy.RemoteDeviceBackingInfo { DeviceName = "" },
         });
         return info;
      }

      /// <summary>The envelope the export builds of a configuration, as ExportVm builds it.</summary>
      private static OvfEnvelope Convert(ConfigInfo info, List<DeviceError> errors)
      {
         // Convert is private, so it is fetched by reflection and called with errors, which
         // collects the devices it could not convert. A changed signature would leave convert
         // null.
         MethodInfo convert = typeof(OvfExport).GetMethod("Convert", BindingFlags.NonPublic | BindingFlags.Static);
         return (OvfEnvelope)convert.Invoke(null, new object[] { info, errors });
      }

      private static OvfEnvelope WriteAndRead(OvfEnvelope envelope)
      {
         // A new GUID file name in the temp folder keeps runs apart, and finally deletes the file
         // even when reading fails.
         string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ovf");
         try
         {
            envelope.ToFile(path);
            using (FileStream stream = File.OpenRead(path))
            {
               // The envelope is parsed again from the written file, so the XML on disk is tested
               // and not only the envelope in memory.
               return OvfEnvelope.FromStream(stream);
            }
         }
         finally
         {
            File.Delete(path);
         }
      }

      [Fact]
      public void ExportedMachineIsImportedWithItsConfiguration()
      {
         List<DeviceError> errors = new List<DeviceError>();
         OvfEnvelope exported = Convert(NewMachine(), errors);
         Assert.Empty(errors);

         OvfEnvelope read = WriteAndRead(exported);
         Assert.Equal("0.9", read.Version);
         OvfVm vm = Assert.IsType<OvfVm>(read.Entity);
         Assert.Equal("web03", vm.ID);
         Assert.Equal("Web server\nsecond line", vm.AnnotationSection.Annotation);
         // The OS section carries 36, the id OsMap gives for otherLinuxGuest in the first test.
         Assert.Equal(36, vm.OperatingSystemSection.ID);
         OvfVirtualDisk disk = Assert.Single(read.DiskSection.Disks);
         Assert.Equal(4L * 1024 * 1024 * 1024, disk.Capacity);
         // The disk's file reference resolves to the machine's original datastore path.
         Assert.Equal("[storage1] web03/web03.vmdk", read.References.FindFile(disk.FileRef).Href);
         Assert.Equal("VM Network", Assert.Single(read.NetworkSection.Networks).Name);

         ConfigSpec spec;
         List<ImportError> importErrors;
         ConfigTarget target = new ConfigTarget { Network = new NetworkInfoArray(), CdRom = new CdromInfoArray(), Floppy = new FloppyInfoArray() };
         // The mapping maps the OVF's VM Network onto the target's Backup Network.
         Dictionary<string, string> mapping = new Dictionary<string, string> { { "VM Network", "Backup Network" } };
         // Import fills spec and importErrors and returns the hardware section it used. It returns
         // null when it refuses the envelope, as the unsupported-format test shows.
         OvfVirtualHardwareSection hw = OvfImport.Import(read, NewConfigOption("otherLinuxGuest"), target, "web03-copy",
                                                         "storage2", mapping, out spec, out importErrors);
         Assert.Empty(importErrors.Select(e => e.Description));
         Assert.NotNull(hw);
         Assert.Equal("web03-copy", spec.Name);
         // Only a datastore name is passed, so the path is the bare [storage2].
         Assert.Equal("[storage2]", spec.Files.VmPathName);
         Assert.Equal("otherLinuxGuest", spec.GuestId);
         Assert.Equal(2, (int)spec.NumCPUs);
         Assert.Equal(512L, (long)spec.MemoryMB);
         VirtualDisk importedDisk = spec.DeviceChange.Select(c => c.Device).OfType<VirtualDisk>().Single();
         Assert.Equal(4L * 1024 * 1024, importedDisk.CapacityInKB);
         VirtualSCSIController scsi = spec.DeviceChange.Select(c => c.Device).OfType<VirtualSCSIController>().Single();
         // The imported disk is attached to the imported SCSI controller by that controller's key.
         Assert.Equal(scsi.Key, importedDisk.ControllerKey);
         VirtualEthernetCard card = spec.DeviceChange.Select(c => c.Device).OfType<VirtualEthernetCard>().Single();
         Assert.Equal("Backup Network", ((VirtualEthernetCard.NetworkBackingInfo)card.Backing).DeviceName);
      }

      [Fact]
      public void DiskOfAnUnsupportedFormatIsRefused()
      {
         List<DeviceError> errors = new List<DeviceError>();
         OvfEnvelope exported = Convert(NewMachine(), errors);
         // The disk format is changed to one the import does not support; Import then returns null
         // and reports the localized DiskformatNotSupported message.
         exported.DiskSection.Disks[0].Format = "http://example.com/specifications/other.html#flat";
         OvfEnvelope read = WriteAndRead(exported);

         ConfigSpec spec;
         List<ImportError> importErrors;
         OvfVirtualHardwareSection hw = OvfImport.Import(read, NewConfigOption("otherLinuxGuest"), new ConfigTarget(),
                                                         "x", "storage1", null, out spec, out importErrors);
         Assert.Null(hw);
         Assert.Contains(importErrors, e => e.Description == VpxClient.Common.Localization.Resource.GetString("vpxClient.ImportVM.DiskformatNotSupported"));
      }

      [Fact]
      public void NetworkCardWithoutASubtypeIsImportedAsPCNet32()
      {
         List<DeviceError> errors = new List<DeviceError>();
         OvfEnvelope exported = Convert(NewMachine(), errors);
         OvfVirtualHardwareSection exportedHw = ((OvfVm)exported.Entity).GetVirtualHardwareSections()[0];
         foreach (CimResourceAllocationSettingData item in exportedHw.Items)
         {
            // An empty subtype removes the card's model, and the import must fall back to PCNet32.
            if (item.ResourceType == CimResourceType.EthernetAdapter) item.ResourceSubType = new CimString();
         }
         OvfEnvelope read = WriteAndRead(exported);

         ConfigSpec spec;
         List<ImportError> importErrors;
         ConfigTarget target = new ConfigTarget { Network = new NetworkInfoArray(), CdRom = new CdromInfoArray(), Floppy = new FloppyInfoArray() };
         OvfVirtualHardwareSection hw = OvfImport.Import(read, NewConfigOption("otherLinuxGuest"), target, "web03-copy",
                                                         "storage2", null, out spec, out importErrors);
         Assert.Empty(importErrors.Select(e => e.Description));
         Assert.NotNull(hw);
         Assert.IsType<VirtualPCNet32>(spec.DeviceChange.Select(c => c.Device).OfType<VirtualEthernetCard>().Single());
      }

      [Fact]
      public void MachineWithoutDisksIsImported()
      {
         ConfigInfo machine = NewMachine();
         // The disk device and the envelope's DiskSection are both removed. The read-back envelope
         // has no DiskSection, and the import must still succeed.
         machine.Hardware.Device.Remove(machine.Hardware.Device.OfType<VirtualDisk>().Single());
         List<DeviceError> errors = new List<DeviceError>();
         OvfEnvelope exported = Convert(machine, errors);
         exported.Sections.Remove(exported.DiskSection);
         OvfEnvelope read = WriteAndRead(exported);
         Assert.Null(read.DiskSection);

         ConfigSpec spec;
         List<ImportError> importErrors;
         ConfigTarget target = new ConfigTarget { Network = new NetworkInfoArray(), CdRom = new CdromInfoArray(), Floppy = new FloppyInfoArray() };
         OvfVirtualHardwareSection hw = OvfImport.Import(read, NewConfigOption("otherLinuxGuest"), target, "web03-copy",
                                                         "storage2", null, out spec, out importErrors);
         Assert.Empty(importErrors.Select(e => e.Description));
         Assert.NotNull(hw);
         Assert.Empty(spec.DeviceChange.Select(c => c.Device).OfType<VirtualDisk>());
      }

      [Fact]
      public void DeviceThatCantBeExportedIsReported()
      {
         ConfigInfo info = NewMachine();
         // The ISO-backed CD drive must be the one device Convert reports. Its IDE controller, key
         // 200, is appended after it, and the error carries the drive's label and an ImageIndex of
         // 3.
         info.Hardware.Device.Append(new VirtualCdrom
         {
            Key = 3000, ControllerKey = 200, UnitNumber = 0, DeviceInfo = new Description { Label = "CD/DVD Drive 1" },
            Backing = new VirtualCdrom.IsoBackingInfo { FileName = "[nfs-iso] os.iso" },
         });
         info.Hardware.Device.Append(new VirtualIDEController { Key = 200, BusNumber = 0, DeviceInfo = new Description { Label = "IDE 0" } });
         List<DeviceError> errors = new List<DeviceError>();
         Convert(info, errors);
         DeviceError error = Assert.Single(errors);
         Assert.Equal("CD/DVD Drive 1", error.DeviceName);
         Assert.Equal(3, error.ImageIndex);
      }

      #endregion
   }
}

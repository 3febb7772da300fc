/*
 * Tests cover page navigation and validation in a three-page wizard, the release of a settings
 * page's bindings when its form closes, a property poller whose reply arrives late, and the layout
 * of a long message in an information box. The wizard tests drive the wizard from its OnShown
 * override: it records the current page, runs each scripted button press and records the page
 * again. The other tests log a service in, pass it to Globals.Vmomi.Initialize and call
 * Globals.Vmomi.Reset in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Controls;
using VpxClientCommon.WizardFramework;
using Xunit;

namespace VpxClient.Tests
{
   public class WizardFrameworkTests
   {
      /// <summary>A page whose validation answers what the test sets.</summary>
      private class Page : TocWzPage
      {
         /// <summary>
         /// True by default, so every page passes validation until a test clears this flag.
         /// </summary>
         public bool Valid = true;

         public Page(TocWizard wizard, string title) : base(wizard)
         {
            mTitle = title;
         }

         public override PageValidationResult ValidateData()
         {
            // KeepPage is the answer the tests expect to leave the wizard on the same page.
            return Valid ? PageValidationResult.Success : PageValidationResult.KeepPage;
         }
      }

      /// <summary>
      /// A wizard of three pages that, once shown, presses the buttons of a script and records
      /// the current page after each press, then closes.
      /// </summary>
      private class Wizard : TocWizard
      {
         public Page First, Second, Third;
         /// <summary>
         /// Steps run in list order, each with the wizard as its argument.
         /// </summary>
         public List<Action<Wizard>> Script = new List<Action<Wizard>>();
         /// <summary>
         /// Ends with one entry more than Script has: the first page shown, then one entry per
         /// step.
         /// </summary>
         public List<TocWzPage> Visited = new List<TocWzPage>();

         public Wizard()
         {
            First = new Page(this, "first");
            Second = new Page(this, "second");
            Third = new Page(this, "third");
         }

         public override void AddPages()
         {
            mPages.AddPage(First);
            mPages.AddPage(Second);
            mPages.AddPage(Third);
            mPages.Initialize();
         }

         /// <summary>
         /// PerformClick goes through the button's click handling, as a user's press would.
         /// </summary>
         public void Next() { btnNext.PerformClick(); }
         public void Back() { btnBack.PerformClick(); }

         protected override void OnShown(EventArgs e)
         {
            base.OnShown(e);
            // Recorded before any step runs, so Visited[0] is the page the wizard opened on.
            Visited.Add(mPages.CurrentPage);
            foreach (Action<Wizard> step in Script)
            {
               step(this);
               Visited.Add(mPages.CurrentPage);
            }
            // Closes the wizard once every step has run and its page has been recorded.
            Close();
         }
      }

      [Fact]
      public void NextMovesToTheNextPageAndBackReturns()
      {
         using (Wizard wizard = new Wizard())
         {
            wizard.Script.Add(w => w.Next());
            wizard.Script.Add(w => w.Back());
            wizard.Run(null);
            // Trace: the wizard opens on First, Next moves to Second, and Back returns to First.
            Assert.Equal(new TocWzPage[] { wizard.First, wizard.Second, wizard.First }, wizard.Visited);
         }
      }

      [Fact]
      public void APageThatFailsValidationKeepsTheUserOnIt()
      {
         using (Wizard wizard = new Wizard())
         {
            wizard.First.Valid = false;
            wizard.Script.Add(w => w.Next());
            wizard.Script.Add(w => { w.First.Valid = true; w.Next(); });
            wizard.Run(null);
            // Trace: First fails validation, so Next leaves the wizard on First; once First
            // passes, Next reaches Second.
            Assert.Equal(new TocWzPage[] { wizard.First, wizard.First, wizard.Second }, wizard.Visited);
         }
      }

      [Fact]
      public void ASettingsPagesDigitsBoxLetsGoOfItsSettingWhenThePageCloses()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new VirtualInfrastructure.LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         try
         {
            VpxClient.VCConfig.IVirtualCenterSettingsImpl settings = new VpxClient.VCConfig.IVirtualCenterSettingsImpl();
            settings.Load();
            VpxClient.VCConfig.IRuntimeSettings runtime = settings;
            TextBox port;
            using (Form form = new Form())
            {
               VpxClient.VCConfig.VCRuntimePage page = new VpxClient.VCConfig.VCRuntimePage();
               page.AttachSettings(runtime);
               form.Controls.Add(page);
               form.Show();
               // Searching with true also looks inside nested controls, and [0] takes the first
               // match.
               port = (TextBox)page.Controls.Find("mTextBoxPort", true)[0];
               // 902 is the port the loaded settings put in the box when the page attached them.
               Assert.Equal("902", port.Text);
            }

            // Closing the form disposes the page, which releases its bindings.
            runtime.VirtualCenterTcpPort.Value = 903;
            // The box was disposed with its form, so changing the setting to 903 leaves its text
            // at 902, as the bindings are gone.
            Assert.Equal("902", port.Text);
         }
         finally
         {
            Globals.Vmomi.Reset();
         }
      }

      /// <summary>Delivers the server's replies at once, or keeps them back while Hold is set.</summary>
      private class SlowReplies : SynchronizationContext
      {
         public bool Hold;
         public List<Action> Held = new List<Action>();

         public override void Post(SendOrPostCallback d, object state)
         {
            // While Hold is set, each callback is wrapped and kept in Held; otherwise it runs at
            // once on the posting thread.
            if (Hold) Held.Add(delegate { d(state); });
            else d(state);
         }
      }

      [Fact]
      public void APollerWhoseReplyIsSlowerThanItsIntervalKeepsOneRetrievalInFlight()
      {
         SlowReplies replies = new SlowReplies();
         // This context is current only during Initialize, yet the test expects the server's
         // replies to reach it later.
         SynchronizationContext.SetSynchronizationContext(replies);
         VcService service = new VcService("localhost");
         service.Login(new VirtualInfrastructure.LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         SynchronizationContext.SetSynchronizationContext(null);

         Vmomi.Core.PropertyCollector.ObjectSpec objectSpec = Vmomi.Core.PropertyCollector.ObjectSpec.NewInstance();
         objectSpec.Obj = service.ManagedObjectIdentifiedBy["VirtualMachine:vm-31"];
         Vmomi.Core.PropertyCollector.PropertySpec vmSpec = Vmomi.Core.PropertyCollector.PropertySpec.NewInstance();
         vmSpec.Type = typeof(Vmomi.VirtualMachine);
         vmSpec.PathSet.Append(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.PropertyPath.Summary.QuickStats_.OverallCpuUsage);
         Vmomi.Core.PropertyCollector.FilterSpec filter = Vmomi.Core.PropertyCollector.FilterSpec.NewInstance();
         filter.ObjectSet.Append(objectSpec);
         filter.PropSet.Append(vmSpec);

         int polls = 0;
         // The interval is 100 ms, and the callback counts the replies the poller has received.
         PropertyPoller poller = new PropertyPoller(100, filter, delegate { polls++; }, true);
         try
         {
            // Hold is set before the poller starts, so its first reply is held back.
            replies.Hold = true;
            poller.Enabled = true;
            // Several of the poller's intervals pass before the reply comes.
            for (DateTime end = DateTime.Now.AddMilliseconds(600); DateTime.Now < end; Thread.Sleep(20))
            {
               Application.DoEvents();
            }
            replies.Hold = false;
            // Held replies are delivered in the order they were posted.
            foreach (Action reply in replies.Held) reply();

            // About six 100 ms intervals passed, but only one retrieval was in flight, so there is
            // exactly one reply.
            Assert.Equal(1, polls);

            // With the reply in, the poller polls again.
            for (DateTime end = DateTime.Now.AddMilliseconds(600); DateTime.Now < end && polls == 1; Thread.Sleep(20))
            {
               Application.DoEvents();
            }
            Assert.True(polls > 1);
         }
         finally
         {
            // Stops the poller before the global service state is reset.
            poller.Destroy();
            Globals.Vmomi.Reset();
         }
      }

      [Fact]
      public void InformationBoxShowsTheWholeLongMessage()
      {
         SynchronizationContext.SetSynchronizationContext(null);
         VcService service = new VcService("localhost");
         service.Login(new VirtualInfrastructure.LoginSpec("admin", "secret"));
         Globals.Vmomi.Initialize(service, delegate { });
         // The box is modal: its message label is measured once it shows, then the box is closed.
         Label label = null;
         // All three values are set by the measure handler while the box is visible.
         int labelHeight = 0, wrappedHeight = 0, buttonsTop = 0;
         EventHandler measure = delegate
         {
            DialogBox box = Application.OpenForms.OfType<DialogBox>().FirstOrDefault();
            if (box != null && box.Visible)
            {
               label = (Label)box.Controls["mTextLabel"];
               labelHeight = label.Height;
               // The width is capped at the label's maximum width, and a height of 0 leaves the
               // height open, so WordBreak yields the height of the fully wrapped text.
               wrappedHeight = TextRenderer.MeasureText(label.Text, label.Font, new System.Drawing.Size(label.MaximumSize.Width, 0),
                                                        TextFormatFlags.WordBreak).Height;
               buttonsTop = box.Controls["mButtonPanel"].Top;
               // Setting DialogResult on a modal form closes it, which lets the warning call
               // return.
               box.DialogResult = DialogResult.OK;
            }
         };
         // Idle fires while the modal box waits for input, so measure runs while the box is
         // visible.
         Application.Idle += measure;
         try
         {
            // Entering maintenance mode tells first what DRS does with the host's machines.
            UiCommands.HostSystem.CheckForPoweredOnVMsAndWarn(
               (Vmomi.HostSystem)service.ManagedObjectIdentifiedBy["HostSystem:host-21"]);
            Assert.StartsWith("esx01.lab.local is in a DRS cluster", label.Text);
            // The message is taller than one line of the font, so it must wrap.
            Assert.True(wrappedHeight > label.Font.Height);
            // The label is at least as tall as the wrapped text, so no line is cut off, and the
            // buttons sit below the label.
            Assert.True(labelHeight >= wrappedHeight);
            Assert.True(buttonsTop >= label.Bottom);
         }
         finally
         {
            // Unhooked so that later idle events do not close other dialog boxes.
            Application.Idle -= measure;
            Globals.Vmomi.Reset();
         }
      }
   }
}

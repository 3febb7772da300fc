using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VpxClientCommon.WizardFramework;
using Xunit;

namespace VpxClient.Tests
{
   public class WizardFrameworkTests
   {
      /// <summary>A page whose validation answers what the test sets.</summary>
      private class Page : TocWzPage
      {
         public bool Valid = true;

         public Page(TocWizard wizard, string title) : base(wizard)
         {
            mTitle = title;
         }

         public override PageValidationResult ValidateData()
         {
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
         public List<Action<Wizard>> Script = new List<Action<Wizard>>();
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

         public void Next() { btnNext.PerformClick(); }
         public void Back() { btnBack.PerformClick(); }

         protected override void OnShown(EventArgs e)
         {
            base.OnShown(e);
            Visited.Add(mPages.CurrentPage);
            foreach (Action<Wizard> step in Script)
            {
               step(this);
               Visited.Add(mPages.CurrentPage);
            }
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
            Assert.Equal(new TocWzPage[] { wizard.First, wizard.First, wizard.Second }, wizard.Visited);
         }
      }
   }
}

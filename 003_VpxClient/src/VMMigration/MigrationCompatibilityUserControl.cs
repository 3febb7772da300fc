using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using EvteTo.CustomControls;
using VpxClient.Common;
using Localization = VpxClient.Common.Localization;
using Vmomi;
using VirtualInfrastructure;
using VpxClient.VMMigration;

namespace VpxClient.VMMigration
{
   /// <summary>
   ///  This class simply provides a UI to display a list of VMs and their compatibility issues
   /// </summary>
   /// <remarks>
   ///  This class displays VMCompatibilityIssue objects contained in a list that can be cleared easily.
   /// </remarks>
   public partial class MigrationCompatibilityUserControl : System.Windows.Forms.UserControl
   {
      public MigrationCompatibilityUserControl()
      {
         InitializeComponent();

         // This lets a long list of issue entries scroll inside the panel instead of being cut
         // off.
         mPanelIssues.AutoScroll = true;
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      /// <summary>
      /// Clears all the controls in mPanelIssues
      /// </summary>
      public void Clear()
      {
         mPanelIssues.Controls.Clear();
      }

      /// <summary>
      /// Appends each string of the array to the user control.
      /// </summary>
      public void AppendText(StringArray stringArray)
      {
         // Layout is suspended once around the whole batch so the docked labels are arranged a
         // single time rather than after every append.
         mPanelIssues.SuspendLayout();
         foreach (string errorMessage in stringArray)
         {
            AppendText(errorMessage);
         }
         mPanelIssues.ResumeLayout();
      }

      /// <summary>
      /// Appends a text message to the user control.
      /// </summary>
      public void AppendText(string text)
      {
         ShowText(text,false);
      }

      /// <summary>
      /// Clears the user control AND puts text in.
      /// </summary>
      public void ShowText(string text)
      {
         ShowText(text, true);
      }

      public void ShowText(string text, bool clear)
      {
         if (clear)
         {
            Clear();
         }
         Label l = new Label();
         // The label is added and docked before measuring so that its Width is the panel's width.
         // The wrapped text height is then computed for that width.
         mPanelIssues.Controls.Add(l);
         l.Dock = DockStyle.Top;
         l.Text = text;
         using (Graphics g = l.CreateGraphics())
         {   // find the first rect that's bounded on the width and unbounded
             // on the height so that we know how much the text takes
            SizeF s = g.MeasureString(text, l.Font, l.Width);
            // The measured height is a float and the cast truncates it, so 31.7 becomes 31 pixels.
            l.Size = new Size(l.Width, (int)s.Height);
         }         
      }

      /// <summary>
      /// Appends the exception message to the user control.
      /// </summary>
      public void ShowException(System.Exception e)
      {
         ShowException(e,false);
      }
      public void ShowException(System.Exception e, bool clear)
      {
         string text = Localization.Resource.GetString("VMMigration.MigrationCompatibilityUserControl.ValidateMigrationException");
         
         // This produces "<localized prefix> - <exception message>".
         text = text + " - " + e.Message;

         ShowText(text, clear);
      }


      #region Methods for an Array of events

      /// <summary>
      /// Append an event array of errors.
      /// </summary>
      /// <param name="results">Array of events.</param>
      public void AppendEventArray(Vmomi.Event.EventArray results)
      {
         ShowEventArray(results, false);
      }

      /// <summary>
      /// Clear the user control and show an event array of errors.
      /// </summary>
      /// <param name="results">Array of events.</param>
      public void ShowEventArray(Vmomi.Event.EventArray results)
      {
         ShowEventArray(results, true);
      }

      /// <summary>
      /// Show an event array of errors.
      /// </summary>
      /// <param name="results">Array of events.</param>
      /// <param name="clear">clear the user control.</param>
      public void ShowEventArray(Vmomi.Event.EventArray results, bool clear)
      {
         // each item of the array represents meaningful information for the
         // user; a given event may refer to more than one null, so we map
         // each one to a user control so we don't create multiple items in
         // the UI

         // create a temporary object here to avoid accessing the mEventArray.
         Hashtable hashTable = new Hashtable();

         // The map is created fresh on every call. When appending after an earlier call, events
         // for a VM already shown get a second entry rather than joining the first one.
         if (clear)
         {
            Clear();
         }
         // Events whose category is not exactly "error" (including a null category) are held back
         // for a second pass. This way, VM entries are created in the order of the error events,
         // and the other events join an existing entry or start a new one afterwards.
         Vmomi.Event.EventArray others = new Vmomi.Event.EventArray(); // empty initialized.

         // A null array shows nothing, and the panel has still been cleared if clear was set.
         if (results != null)
         {
            mPanelIssues.SuspendLayout();
            foreach (Vmomi.Event.Event issue in results)
            {
               // for all "error" events, add it to the vm issue
               Vmomi.Event.EventDescription.EventDetail detail = Globals.Vmomi.GetEventDescription(issue);
               string category = Globals.Vmomi.GetEventCategory(detail.Category);
               if (category == "error")
               {
                  AddCompatibilityIssue(issue, ref hashTable);
               }
               else
               {
                  others.Append(issue);
               }
            }

            // try adding other events; if the VM doesn't exist, add it as a separate
            // item in the list
            foreach (Vmomi.Event.Event issue in others)
            {
               AddCompatibilityIssue(issue, ref hashTable);
            }
            mPanelIssues.ResumeLayout();
         }
      }

      /// <summary>
      /// Handle the event, determine if it were added.
      /// </summary>
      /// <param name="issue">Issue object.</param>
      /// <param name="vmMap">Hashtable.</param>
      private void AddCompatibilityIssue(Vmomi.Event.Event issue, ref Hashtable vmMap)
      {
         // An event with no Vm argument is dropped and never shown.
         Vmomi.Event.VmEventArgument entity = issue.Vm;
         if (null != entity)
         {
            // Entries are keyed by the Vm reference, not the name. All events for one VM go into
            // one entry, and two VMs with the same name stay separate.
            VMCompatibilityIssue vmIssue = vmMap[entity.Vm] as VMCompatibilityIssue;
            if (vmIssue == null)
            {
               vmIssue = new VMCompatibilityIssue();
               vmIssue.SetVMName(entity.Name);
               vmIssue.Size = new Size(mPanelIssues.Width, 1);
               vmIssue.Dock = DockStyle.Top;
               mPanelIssues.Controls.Add(vmIssue);
               vmMap[entity.Vm] = vmIssue;
            }
            vmIssue.AddIssue(issue);
         }
      }

      #endregion
   }//end class
}//end namespace

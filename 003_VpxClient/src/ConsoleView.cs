/*
 * Hosts a virtual machine's console in an MKS view and follows the machine's pending question.
 * When the managed object is refreshed, the view subscribes to the question property, and
 * OnUpdates opens or closes a question dialog for each change. The MKS grab event swaps the
 * console status bar text between a release hint and the text it replaced.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi;
using static Vmomi.Core.PropertyCollector;
using Vmomi.Vm;

using VirtualInfrastructure.Utils;
using VpxClient.Common;

using VpxClient.VM;

using VpxClientCommon;

using VpxClient.Common.Localization;

namespace VpxClient {
   public class ConsoleView : ViewData {
      
      private MKSview m_MKS;
      private string GRAB_EVENT_MSG = Resource.GetString("vpxClient.ConsoleView.ReleaseCTRLALT");
      private string m_oldStatusbarText = "";
      private VirtualMachine mVirtualMachine;
      private FormQuestion mQuestionDlg;

      public ConsoleView()
      {
          InitializeComponent();

          m_MKS.GrabEvent += new MKSview.EventHandlerGrab(m_MKS_GrabEvent);
          m_MKS.Init(this.TopLevelControl as Form, this, 0);

      }

      #region Designer generated code
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConsoleView));
         this.m_MKS = new MKSview();
         this.SuspendLayout();
         // 
         // m_MKS
         // 
         this.m_MKS.AccessibleDescription = resources.GetString("m_MKS.AccessibleDescription");
         this.m_MKS.AccessibleName = resources.GetString("m_MKS.AccessibleName");
         this.m_MKS.Active = false;
         this.m_MKS.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_MKS.Anchor")));
         this.m_MKS.AutoArrangeButtons = true;
         this.m_MKS.AutoScroll = ((bool)(resources.GetObject("m_MKS.AutoScroll")));
         this.m_MKS.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_MKS.AutoScrollMargin")));
         this.m_MKS.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_MKS.AutoScrollMinSize")));
         this.m_MKS.BackColor = System.Drawing.Color.White;
         this.m_MKS.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_MKS.BackgroundImage")));
         this.m_MKS.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.m_MKS.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_MKS.BottomSeparator = false;
         this.m_MKS.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.m_MKS.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.None;
         this.m_MKS.CanHideToolbar = true;
         this.m_MKS.CanShowButtonsTextOptions = true;
         this.m_MKS.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_MKS.Dock")));
         this.m_MKS.Enabled = ((bool)(resources.GetObject("m_MKS.Enabled")));
         this.m_MKS.Font = ((System.Drawing.Font)(resources.GetObject("m_MKS.Font")));
         this.m_MKS.GapBetweenButtons = 4;
         this.m_MKS.HasBorder = false;
         this.m_MKS.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_MKS.ImeMode")));
         this.m_MKS.Location = ((System.Drawing.Point)(resources.GetObject("m_MKS.Location")));
         this.m_MKS.Name = "m_MKS";
         this.m_MKS.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_MKS.RightToLeft")));
         this.m_MKS.Size = ((System.Drawing.Size)(resources.GetObject("m_MKS.Size")));
         this.m_MKS.SlidingBtnText = "";
         this.m_MKS.StyleEx = 0;
         this.m_MKS.TabIndex = ((int)(resources.GetObject("m_MKS.TabIndex")));
         this.m_MKS.TabStyleButtons = false;
         this.m_MKS.TopSeparator = false;
         this.m_MKS.ViewID = EvteTo.CustomControls.ViewID.Console;
         this.m_MKS.ViewType = EvteTo.CustomControls.ViewType.Normal;
         this.m_MKS.Visible = ((bool)(resources.GetObject("m_MKS.Visible")));
         // 
         // ConsoleView
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackColor = System.Drawing.Color.White;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.m_MKS);
         this.DockPadding.All = 4;
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "ConsoleView";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.ViewID = EvteTo.CustomControls.ViewID.Console;
         this.Views.Add(this.m_MKS);
         this.ViewType = EvteTo.CustomControls.ViewType.Normal;
         this.ResumeLayout(false);
      }
      #endregion

      protected override void OnUpdates(FilterUpdateArray fUpdates)
      {
          // Only the single filter created in RefreshManagedObjectRelatedData is expected, so only
          // the first filter's object set is read.
          VpxDebug.Assert(fUpdates.Count == 1, "FormConsole: assuming only one filter is created");
          ObjectUpdateArray oUpdates = fUpdates[0].ObjectSet;
          foreach (ObjectUpdate oUpdate in oUpdates) {
             foreach (Change change in oUpdate.ChangeSet) {
                if (change.Name == VirtualMachine.PropertyPath.Summary.Runtime.Question) {
                   // A null value closes any open dialog, while a new question replaces it.
                   if (change.Val != null) {
                       ShowQuestion((QuestionInfo)change.Val);
                   } else {
                       RemoveQuestionIfAny();
                   }
                }
             }
          }
      }

      /// <summary>
      /// Disposes any earlier dialog first, so at most one question dialog is open at a time.
      /// </summary>
      private void ShowQuestion(QuestionInfo questionInfo) {
          RemoveQuestionIfAny();
          mQuestionDlg = new VpxClient.VM.FormQuestion();
          mQuestionDlg.Init(mVirtualMachine, questionInfo);
          mQuestionDlg.Show();
      }

      private void RemoveQuestionIfAny() {
          if (mQuestionDlg != null) {
             mQuestionDlg.Dispose();
             mQuestionDlg = null;
          }
      }

       /// <summary>
       /// when this view active, let Main window handle the hotkey to its consoleView
       /// </summary>
      public void ConsoleSendCAD()
       {
           m_MKS.SendCADtoMKS();
       }


       protected override void RefreshManagedObjectRelatedData()
       {
            base.RefreshManagedObjectRelatedData();
            // The cast throws InvalidCastException if the managed object is not a virtual machine.
            mVirtualMachine = (VirtualMachine)ManagedObject;

            PropertyPathArray filterProps = new PropertyPathArray();
            filterProps.Append(VirtualMachine.PropertyPath.Summary.Runtime.Question);
            CreateFilter(mVirtualMachine, filterProps);

            // Resets the grab state, restoring the saved status text, before the console switches
            // to the new object.
            m_MKS_GrabEvent(false);
            m_MKS.SetObject(ManagedObject);
       }

      private void m_MKS_GrabEvent(bool isGrabbed)
      {
         if (isGrabbed)
         {
             // Saves the current text so that releasing the grab puts it back.
             m_oldStatusbarText = Globals.TheApp.StatusBarText;
             Globals.TheApp.SetStatusBarText(GRAB_EVENT_MSG, StatusBarSpace.Console);
         }
         else
         {
             Globals.TheApp.SetStatusBarText(m_oldStatusbarText, StatusBarSpace.Console);
         }
      }

      protected override void Dispose(bool disposing)
      {
         base.Dispose(disposing);
      }
   }

}

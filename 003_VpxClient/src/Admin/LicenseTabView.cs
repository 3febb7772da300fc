/*
 * Hosts license sub-views in a tab view: a HostLicenseView docked to fill the area, plus a
 * PerformanceView. The tab view passes each non-null managed object to the host view. It removes
 * the bottom separator when either sub-view hides its filter control. When a tab button is clicked
 * or filtering is shown, it shows the separator for the matching sub-view.
 */
using VmomiSupport;
using System.Windows.Forms;

using VpxClientCommon;
using VpxClient.Common;


namespace VpxClient.Admin
{
   public class LicenseTabView : PropViewBase
   {
      private HostLicenseView m_hostView;

      VpxClient.Performance.PerformanceView m_perfView;
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// The host view is docked to fill and added between SuspendLayout and ResumeLayout, so
      /// layout runs once.
      /// </summary>
      public LicenseTabView(bool hasHeaderLabel, bool tabStyleButtons, bool hasAlarmCounter)
          : base(hasHeaderLabel, tabStyleButtons, hasAlarmCounter)
      {
         m_hostView = new HostLicenseView();

         m_perfView = new VpxClient.Performance.PerformanceView();
         this.SuspendLayout();

         // 
         // m_hostView
         // 
         this.m_hostView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.Controls.Add(this.m_hostView);
         this.ResumeLayout();
      }

      /// <summary>
      /// A null object is ignored, so both the base and the host view keep their previous object.
      /// </summary>
      public override void SetObject(VirtualInfrastructure.ManagedObject obj)
      {
         if (obj != null)
         {
            base.SetObject(obj);
            m_hostView.SetObject(obj);
         }
      }


      /// <summary>
      /// After base initialization it subscribes to both sub-views' filter-control hide events.
      /// Either event removes the bottom separator and repaints the view.
      /// </summary>
      public override void Init(Form main,
                           Control parent,
                           long styleEx)
      {
         base.Init(main, parent, styleEx);

         m_hostView.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);
         m_perfView.FilterControl.HideControl += new FilterControlHide(OnHideFilterControl);

      }

      private void OnHideFilterControl()
      {
         BottomSeparator = false;
         Invalidate();
      }

      public override void OnButtonClicked(EvteTo.CustomControls.ButtonEx b)
      {
         //
         // Default action
         //
         base.OnButtonClicked(b);

         // Button IDs "Hosts" and "Performance" pick the sub-view whose separator is shown. Any
         // other ID gets only the default handling.
         if (b.ID == "Hosts")
         {
            ShowFilteringSeparator(m_hostView);
         }
         else if (b.ID == "Performance")
         {
            ShowFilteringSeparator(m_perfView);
         }
      }

      public override void ShowFiltering()
      {
         // Default show filtering takes care to show the
         // filter control for the current sub-view
         base.ShowFiltering();

         // Determine the current view
         // (back to the poor-man's polymorphism)
         VpxClientCommon.ViewData view = (VpxClientCommon.ViewData)GetActiveView();
         // The active view must be a ViewData, because the explicit cast throws otherwise.
         ShowFilteringSeparator(view);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      }
   #endregion
   }
}

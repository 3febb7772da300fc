using System;
using System.Drawing;
using System.Windows.Forms;
using VirtualInfrastructure;
using VpxClient.Common.Localization;

namespace VpxClient.Performance
{
   /// <summary>
   /// The performance charts of an entity in a window of their own, popped out of the entity's
   /// performance view: a performance view that reuses the counters the view already read.
   /// </summary>
   public class FormPerfCharts : Form
   {
      #region Fields

      private PerformanceView mPerformanceView;
      private ManagedObject mManagedObject;

      #endregion

      public FormPerfCharts(PerfCounterData counterData, string name, ManagedObject managedObject)
      {
         mManagedObject = managedObject;
         InitializeComponent();
         Text = String.Format(Resource.GetString("Performance.FormPerfCharts.Title"), name);
         mPerformanceView.InitPopUp(counterData);
      }

      #region Properties

      /// <summary>The entity whose charts the window shows.</summary>
      public ManagedObject ManagedObject
      {
         get { return mManagedObject; }
      }

      #endregion

      #region Component code

      private void InitializeComponent()
      {
         this.mPerformanceView = new PerformanceView();
         this.SuspendLayout();
         //
         // mPerformanceView
         //
         this.mPerformanceView.Dock = DockStyle.Fill;
         this.mPerformanceView.Name = "mPerformanceView";
         //
         // FormPerfCharts
         //
         this.ClientSize = new Size(800, 600);
         this.Controls.Add(this.mPerformanceView);
         this.Name = "FormPerfCharts";
         this.StartPosition = FormStartPosition.WindowsDefaultLocation;
         this.ResumeLayout(false);
      }

      #endregion

      /// <summary>Shows the entity's charts in the window.</summary>
      public void ShowCharts()
      {
         mPerformanceView.SetObject(mManagedObject);
         mPerformanceView.ShowPopUp();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            mPerformanceView.SetObject(null);
         }
         base.Dispose(disposing);
      }
   }
}

/*
 * A sizable tool window with one tab page that hosts a RequestView, with the layout and texts
 * taken from the form's resources.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace VpxClient.DevTools
{
	/// <summary>
	/// Tool window showing client information such as the command log.
	/// </summary>
	public class FormClientInfo : Form
	{
		#region Member Variables ///////////////////////////////////////////////////////

		/// <summary>
		/// Designer-created controls: the tab control, its single page and the view on it.
		/// </summary>
		private System.Windows.Forms.TabControl mTabControl;
		private System.Windows.Forms.TabPage staticTabCommandLog;
		private RequestView mRequestView;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion /////////////////////////////////////////////////////////////////////

		//*********************************************************************************
		#region Constructor & Initializers /////////////////////////////////////////////

		public FormClientInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the components container. Nothing assigns it here,
			// so the null check skips it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion /////////////////////////////////////////////////////////////////////

		#region Form Initializer ///////////////////////////////////////////////////////

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormClientInfo));
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.staticTabCommandLog = new System.Windows.Forms.TabPage();
            this.mRequestView = new VpxClient.DevTools.RequestView();
            this.mTabControl.SuspendLayout();
            this.staticTabCommandLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.Add(this.staticTabCommandLog);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // staticTabCommandLog
            // 
            this.staticTabCommandLog.Controls.Add(this.mRequestView);
            resources.ApplyResources(this.staticTabCommandLog, "staticTabCommandLog");
            this.staticTabCommandLog.Name = "staticTabCommandLog";
            // 
            // mRequestView
            // 
            resources.ApplyResources(this.mRequestView, "mRequestView");
            this.mRequestView.Name = "mRequestView";
            // 
            // FormClientInfo
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FormClientInfo";
            this.mTabControl.ResumeLayout(false);
            this.staticTabCommandLog.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion /////////////////////////////////////////////////////////////////////
	}
}

using System.Windows.Forms;

using VpxClientCommon;
using VpxClient.Common.Localization;

namespace VpxClient
{
	/////////////////////////////////////////////////////////////////////////////
	///
	/// <summary>
	///    Property view shown when the user has no permissions.
	/// </summary>
	///
	/////////////////////////////////////////////////////////////////////////////
	public class NoPermissionPropView : PropViewBase
	{
		private System.ComponentModel.IContainer components;
		private Label mNoPermissionsLabel;
	    
		/// <summary>
		/// The label is built in code, not in InitializeComponent. Docked Fill, it covers the whole
		/// view with a centred message on white.
		/// </summary>
		public NoPermissionPropView()
		{
			InitializeComponent();

		    mNoPermissionsLabel = new Label();
            mNoPermissionsLabel.Text = Resource.GetString("VpxClient.NoPermissionPropView.NoPermissionsHeader");
		    mNoPermissionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    mNoPermissionsLabel.BackColor = System.Drawing.Color.White;
		    mNoPermissionsLabel.Font = new System.Drawing.Font("Tahoma", 12.0f);
		    Controls.Add(mNoPermissionsLabel);		    
		    mNoPermissionsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
		}
		/// <summary>
		/// The label sits in Controls, so base.Dispose disposes it along with the other child
		/// controls.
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
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

		}
		#endregion
	}
}

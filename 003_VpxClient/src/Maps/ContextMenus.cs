using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.Maps
{
	/// <summary>
	/// User control that holds the node context menu and raises DeleteEvent when its remove item is
	/// clicked.
	/// </summary>
	public class ContextMenus : System.Windows.Forms.UserControl
    {
        #region Private Variables
        private System.Windows.Forms.ContextMenu mNodeMenu;
		private System.Windows.Forms.MenuItem mNodeMenu1;
		private System.Windows.Forms.MenuItem mNodeMenu2;
		private System.ComponentModel.Container components = null;

        // Event which is fired when the delete is requested
		public delegate void EventHandlerDelete();
        private EventHandlerDelete mDeleteVM;

        #endregion

        public event EventHandlerDelete DeleteEvent
        {
            add 
            {
                mDeleteVM += value;
            }
            remove 
            {
                mDeleteVM -= value;
            }
        }
        
		public ContextMenus()
        {
			InitializeComponent();
		}

        #region functions
        /// <summary>
        /// shows context menu for a node
        /// </summary>
        /// Displays the node context menu
        /// <pre>none</pre>
        /// <post>none</post>
        /// <param name="pt">the point that defines the position for the
        /// the top left corner of the context menu</param>
        public void ShowNodeMenu( Point pt ) 
        {
            // pt is in screen coordinates and is converted to this control's client coordinates
            // before showing.
            mNodeMenu.Show( this, this.PointToClient( pt ) );
        }
   
		
		#endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    // Handlers are dropped here so subscribers are no longer referenced after
                    // disposal.
                    mDeleteVM = null;
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			//
			// mNodeMenu - the DC/scale/host node context menu
			//
			this.mNodeMenu = new System.Windows.Forms.ContextMenu();
			this.mNodeMenu1 = new System.Windows.Forms.MenuItem();
			this.mNodeMenu2 = new System.Windows.Forms.MenuItem();
			this.mNodeMenu.MenuItems.AddRange(
												  new System.Windows.Forms.MenuItem[] {
																						  this.mNodeMenu1,
																						  this.mNodeMenu2});
			//
			// mNodeMenu1
			//												
			this.mNodeMenu1.Index = 0;
			this.mNodeMenu1.Text = "RemoveNode";
			this.mNodeMenu1.Click += new System.EventHandler(this.mNodeMenu1_Click);
			//
			// mNodeMenu2
			//
			this.mNodeMenu2.Index = 1;
			this.mNodeMenu2.Text = "DoStuff2";
			//
			// ContextMenus
			//
			this.Name = "ContextMenus";
			this.Size = new System.Drawing.Size(144, -11);

		}		
		#endregion
		#endregion

		/// <summary>
		/// Raised with no arguments; subscribers must know on their own which node the menu was
		/// shown for.
		/// </summary>
		private void mNodeMenu1_Click(object sender, System.EventArgs e)
		{
			if(mDeleteVM != null)
				mDeleteVM();
		
		}

	}
}
